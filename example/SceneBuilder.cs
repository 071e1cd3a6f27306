/*
 * Assembles the whole game scene in code and returns its GameManager: the camera, the screens, the
 * catcher and ball prefabs, and the links between scripts that an inspector would hold. Each
 * screen is a root object with its widgets as children, so changing the root's activity hides or
 * shows all of them through activeInHierarchy. Prefabs leave the scene as soon as they are made,
 * so they get no Start or Update and Find cannot see them; only their Instantiate copies take
 * part.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that Unity would load, with the scripts' inspector links; art and
/// sounds are blank placeholders with names.
/// </summary>
public static class SceneBuilder
{
	// the customise list: the pattern or "Icon" sprite, its tint and price (0 = free)
	static readonly (string sprite, Color color, int price)[] catchers = {
		("Icon", Color.white, 0), ("Icon", new Color(1, 0, 0, 1), 50), ("Icon", new Color(0, 0, 1, 1), 100),
		("Stripes", Color.white, 150), ("Icon", new Color(0, 1, 0, 1), 200), ("Dots", Color.white, 300),
	};

	public static GameManager Build()
	{
		// Camera.main searches the active objects for the MainCamera tag, so this tag is what
		// makes this object the main camera.
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		gm.randomBackground = new GameObject("Background", typeof(RandomBackground));
		new GameObject("Audio", typeof(AudioSource));
		gm.menuaudioref = new GameObject("MainMenuAudio", typeof(AudioSource));
		new GameObject("GPService", typeof(GPServiceEnable));
		gm.startgamesound = Clip("StartGame");
		gm.deathsound = Clip("Death");

		gm.mainmenu = new GameObject("MainMenu");
		gm.mainmenucoinsui = Child(gm.mainmenu, "MenuCoins", typeof(Text));
		gm.mainmenubestscoreui = Child(gm.mainmenu, "MenuBest", typeof(Text));
		AudioToggle toggle = Child(gm.mainmenu, "SoundToggle", typeof(Image), typeof(AudioToggle)).GetComponent<AudioToggle>();
		// The toggle's soundtoggle field points at its own object, which carries the Image whose
		// sprite is set to one of the two named here.
		toggle.soundtoggle = toggle.gameObject;
		toggle.on = new Sprite { name = "SoundOn" };
		toggle.off = new Sprite { name = "SoundOff" };
		toggle.clicksound = Clip("Click");
		gm.titleGraphics = new GameObject("TitleGraphics");

		gm.ingame = new GameObject("InGame");
		gm.ingameScoreUI = Child(gm.ingame, "Score", typeof(Text), typeof(BindScoreToText));
		gm.ingameScoreUI.GetComponent<BindScoreToText>().selfname = "Score";
		gm.doublescoreUI = Child(gm.ingame, "DoubleScore", typeof(Image));
		gm.leftsprite = Child(gm.ingame, "LeftWarning", typeof(Image));
		gm.rightsprite = Child(gm.ingame, "RightWarning", typeof(Image));
		// Child is called twice on this line: the inner call makes PauseAlert under InGame, and
		// its result becomes the pause script's alertBox.
		Child(gm.ingame, "Pause", typeof(PauseGame)).GetComponent<PauseGame>().alertBox = Child(gm.ingame, "PauseAlert");
		Child(gm.ingame, "PauseTimer", typeof(Text));

		gm.gameover = new GameObject("GameOver");
		Child(gm.gameover, "BestScore", typeof(Text), typeof(BindBestScoreToText)).GetComponent<BindBestScoreToText>().selfname = "BestScore";
		gm.bestscoreui = Child(gm.gameover, "BestLabel", typeof(Text));
		gm.endcoinsui = Child(gm.gameover, "CoinsEarned", typeof(Text));
		gm.retrybutton = Child(gm.gameover, "Retry", typeof(Button));
		gm.mainmenureturnbutton = Child(gm.gameover, "MainMenuButton", typeof(Button));

		gm.customise = new GameObject("Customise");
		CustomiseManager customiser = gm.customise.AddComponent<CustomiseManager>();
		customiser.content = Child(gm.customise, "Content", typeof(RectTransform), typeof(CustomiserContentSizer));
		// Entries follow the array order and each gets its children in a fixed order (Image at 0,
		// Price at 1, Lock at 2), so entry 1 is the red catcher priced at 50.
		foreach (var catcher in catchers)
		{
			GameObject entry = Child(customiser.content, "Catcher");
			Image icon = Child(entry, "Image", typeof(Image)).GetComponent<Image>();
			icon.sprite = new Sprite { name = catcher.sprite };
			icon.color = catcher.color;
			// A price of 0 leaves the label empty; a price of 50 gives "50 Coins".
			Child(entry, "Price", typeof(Text)).GetComponent<Text>().text = catcher.price > 0 ? catcher.price + " Coins" : "";
			Child(entry, "Lock", typeof(Image));
		}
		customiser.purchaseConfirmiation = Child(gm.customise, "PurchaseConfirm");
		foreach (string part in new[] { "Title", "Yes", "No", "Icon" }) Child(customiser.purchaseConfirmiation, part);
		Child(customiser.purchaseConfirmiation, "Cost", typeof(Text));
		customiser.alertInterface = Child(gm.customise, "NotEnoughCoins");
		customiser.coinCounter = Child(gm.customise, "CustomiseCoins", typeof(Text));
		customiser.defaultSprite = new Sprite { name = "Catcher" };

		gm.shop = new GameObject("Shop");
		Child(gm.shop, "ShopCoins", typeof(Text), typeof(BindCoinsToText));

		// The Player's children are the catch, fail, advert-fail and spawn-zone triggers that the
		// hit command names.
		gm.Player = new GameObject("Player", typeof(PlayerMovement), typeof(SpriteRenderer));
		BallCollectSuccess collector = Child(gm.Player, "Catch", typeof(Collider2D), typeof(BallCollectSuccess)).GetComponent<BallCollectSuccess>();
		collector.collectsound = Clip("Collect");
		collector.collectcoinsound = Clip("CollectCoin");
		collector.collect2xsound = Clip("Collect2x");
		Child(gm.Player, "Fail", typeof(Collider2D), typeof(BallFailCollision));
		Child(gm.Player, "AdFail", typeof(Collider2D), typeof(AdvertScript));
		Child(gm.Player, "SpawnZone", typeof(Collider2D), typeof(SpawnOrbTrigger));
		customiser.player = gm.Player;
		// KeepAsPrefab takes the Player and all its children out of the scene, so the triggers act
		// only in copies. The customiser edits this original, and each copy takes its field values
		// at the moment it is made.
		EngineHost.KeepAsPrefab(gm.Player);

		gm.ball = Prefab("Ball", typeof(BallMovement), typeof(Collider2D));
		// These three tags are the ones Program's hit command looks for when no tag is given.
		gm.ball.tag = "ball";
		gm.coinorb = Prefab("CoinOrb", typeof(BallMovement), typeof(Collider2D));
		gm.coinorb.tag = "coinball";
		gm.coinorb.GetComponent<BallMovement>().doesRotate = true;
		gm.doublescoreorb = Prefab("DoubleOrb", typeof(BallMovement), typeof(Collider2D));
		gm.doublescoreorb.tag = "2xball";
		gm.Spawner = Prefab("Spawner", typeof(SpawnerScript));
		gm.Spawner.tag = "spawner";
		// Copying a component copies its fields, so every spawner copy still points at this ball
		// prefab rather than at a copy.
		gm.Spawner.GetComponent<SpawnerScript>().ball = gm.ball;
		return gm;
	}

	/// <summary>
	/// The new object joins the scene before it is parented, and children keep the order in which
	/// they were made.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject child = new GameObject(name, components);
		child.transform.SetParent(parent.transform);
		return child;
	}

	static GameObject Prefab(string name, params Type[] components)
	{
		GameObject prefab = new GameObject(name, components);
		EngineHost.KeepAsPrefab(prefab);
		return prefab;
	}

	/// <summary>
	/// A clip holds only a name, which the AudioSource stub logs when the clip is played.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };
}
