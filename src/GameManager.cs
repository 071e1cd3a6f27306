using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

[Serializable]
public class GameManager : MonoBehaviour {
/*
	Player Stats
	----------------------
*/
	public int Score;
	/// <summary>
	/// Reset to 0 at the end of GameOver, so this only counts orbs collected in the current game.
	/// </summary>
	public int doubleOrbsCollected;
	public int coinOrbsCollected;
	/// <summary>
	/// Reloaded from PlayerPrefs "coins" in GameOver before the earnings are added, so the saved
	/// value wins over this field.
	/// </summary>
	public int Coins; // used for unlocks
	/// <summary>
	/// Holds coin orb awards (2 each) until GameOver adds the score-based share and saves the
	/// total.
	/// </summary>
	public int CoinsEarned; // earned during current game

	public int timer; 
	/// <summary>
	/// Update switches the screens on this value every frame; any other value leaves every screen
	/// in the state it was last set to.
	/// </summary>
	public int gamestate; // 0 = game menu, 1 = ingame, 2 = gameover, 3 = customise, 4 = shop
	public int bestscore;

	/// <summary>
	/// Only ever 1 or 2; Update puts it back to 1 as soon as scoreMultiplierTimer runs out.
	/// </summary>
	public int scoreMultiplier = 1;
	/// <summary>
	/// Seconds left of double score; Update divides it by 10 for the fill bar, so 10 shows full and
	/// 5 shows half.
	/// </summary>
	public float scoreMultiplierTimer;
	public bool currentlyspawning;

/*
	GameObjects
	----------------------
*/
	public GameObject playerObject; // used to keep the player reference, so it can be edited during gameplay

	public GameObject mainmenu;
	public GameObject titleGraphics;
	public GameObject ingame;
	public GameObject gameover;
	public GameObject customise;
	public GameObject shop;

	public GameObject Player; 
	public GameObject Spawner;

	public AudioClip startgamesound; // assigned via inspector, not code
	AudioSource playref;
	public AudioClip deathsound; // assigned via inspector, not code
	public GameObject menuaudioref; // assigned via inspector, not code always has playing (lowered volume)

	public GameObject ball; // assigned via inspector, not code
	public GameObject coinorb; // assigned via inspector, not code
	public GameObject doublescoreorb; // assigned via inspector, not code

	// game spawner logic
	public string spawndir;
	public GameObject spawnerup; // assigned via inspector, not code
	public GameObject spawnerdown; // assigned via inspector, not code
	public GameObject spawnerleft; // assigned via inspector, not code
	public GameObject spawnerright; // assigned via inspector, not code

	/// <summary>
	/// One tap adds this same amount, so after 100 catches the speed is 0.015 + 100 * 0.015 =
	/// 1.515.
	/// </summary>
	public float defaultballspeed = 0.015f; // default game movement speed, used when inc/decrementing speed
	public float ballspeed; // current game movement speed of the ball

	public bool retryad;

	// UI elements
	public GameObject bestscoreui; // assigned via inspector, not code - displays the best score in the endgame mode
	public GameObject mainmenucoinsui; // assigned via inspector, not code - displays the coins in the main menu
	public GameObject mainmenubestscoreui; // assigned via inspector, not code - displays the bestscore in the main menu
	public GameObject endcoinsui; // assigned via inspector, not code - displays the coins earned in the endgame mode
	public GameObject retrybutton; // assigned via inspector, not code - used to lock the buttons until the background animation has completed (to keep performance smooth)
	public GameObject mainmenureturnbutton; // assigned via inspector, not code - used to lock the buttons until the background animation has completed (to keep performance smooth)
	public GameObject doublescoreUI; // assigned via inspector, not code - displays the current duration of the double score orb effect
	public GameObject leftsprite; // assigned via inspector, not code - warning to indicate to the player where the ball will spawn
	public GameObject rightsprite; // assigned via inspector, not code - warning to indicate to the player where the ball will spawn
	public GameObject ingameScoreUI;
	Button retrybuttonscript;
	Button mainmenureturnbuttonscript;

	public GameObject randomBackground; // used to call the method to update the background colours randomly

	void Start () {
		// init starting stats
		timer = 0; 
		ballspeed = defaultballspeed;
		// GetInt gives 0 when the key has never been saved, so a first run starts with best 0.
		bestscore = PlayerPrefs.GetInt("bestscore");
		Coins = PlayerPrefs.GetInt("coins");

		// init UI
		mainmenucoinsui.GetComponent<Text>().text = (Coins + " Coins");
		mainmenubestscoreui.GetComponent<Text>().text = ("Best: " + bestscore);

		// init buttons
		retrybuttonscript = retrybutton.GetComponent<Button>();
		mainmenureturnbuttonscript = mainmenureturnbutton.GetComponent<Button>();

		// disable warning orb
		leftsprite.SetActive(false);
		rightsprite.SetActive(false);
	}
		
	void Update () {
		// update the double score indicator, then set the menu UI according to the game state
		if(scoreMultiplierTimer > 0){
			doublescoreUI.SetActive(true);
			// Counts down by frame time and can dip a little below 0 before the else branch resets
			// the multiplier.
			doublescoreUI.GetComponent<Image>().fillAmount = scoreMultiplierTimer / 10;
			scoreMultiplierTimer -= Time.deltaTime;
		}
		else{
			doublescoreUI.SetActive(false);
			scoreMultiplier = 1;
		}

		// All screens are set each frame, so a screen switched on elsewhere is switched off again
		// on the next frame unless gamestate matches it.
		if(gamestate == 0){
			mainmenu.SetActive(true); 
			titleGraphics.SetActive(true); 
			ingame.SetActive(false); 
			gameover.SetActive(false); 
			customise.SetActive(false);
			shop.SetActive(false);
		}
		if(gamestate == 1){ 
			mainmenu.SetActive(false); 
			titleGraphics.SetActive(false);
			ingame.SetActive(true); 
			gameover.SetActive(false); 
			customise.SetActive(false);
			shop.SetActive(false);
		}
		if(gamestate == 2){ 
			mainmenu.SetActive(false); 
			titleGraphics.SetActive(false);
			ingame.SetActive(false); 
			gameover.SetActive(true); 
			customise.SetActive(false);
			shop.SetActive(false);
		}
		if(gamestate == 3) {
			mainmenu.SetActive(false);
			titleGraphics.SetActive(true);
			ingame.SetActive(false);
			gameover.SetActive(false);
			customise.SetActive(true);
			shop.SetActive(false);
		}
		if (gamestate == 4) {
			mainmenu.SetActive(false);
			titleGraphics.SetActive(true);
			ingame.SetActive(false);
			gameover.SetActive(false);
			customise.SetActive(false);
			shop.SetActive(true);
		}
	}

	public void StartGame()
	{
		// set state to in game
		gamestate = 1;

		// disable buttons
		retrybuttonscript.interactable = false;
		// Kept off until EnableButtons runs after a game over, so retry and menu can't be pressed
		// during the background shift.
		mainmenureturnbuttonscript.interactable = false;

		// set score value back to a clean state
		Score = 0;
		timer = 0;
		CoinsEarned = 0;
		scoreMultiplier = 1;
		scoreMultiplierTimer = 0;

		// play start sound
		GameObject playerAudio = GameObject.Find ("Audio");
		// An object named "Audio" with an AudioSource must be in the scene, or this call throws.
		playref = playerAudio.GetComponent<AudioSource> ();
		playref.PlayOneShot (startgamesound, 0.7F);

		// spawn player in starting position
		playerObject = Instantiate(Player, new Vector3(0, 0, 5), Quaternion.identity) as GameObject;

		// spawn ball spawners at fixed locations and keep the references for reuse
		spawnerup = Instantiate (Spawner, new Vector3 (0,4,5), Quaternion.identity) as GameObject;
		spawnerdown = Instantiate (Spawner, new Vector3 (0,-4,5), Quaternion.identity) as GameObject;
		spawnerleft = Instantiate (Spawner, new Vector3 (-3,0,5), Quaternion.identity) as GameObject;
		spawnerright = Instantiate (Spawner, new Vector3 (3,0,5), Quaternion.identity) as GameObject;

		// set data for each spawner so we know the direction
		SpawnerScript spawnerscriptup = spawnerup.GetComponent(typeof(SpawnerScript)) as SpawnerScript;
		// BallMovement and this manager compare these exact strings; a different spelling leaves a
		// spawned ball standing still.
		spawnerscriptup.spawndir = "up";

		SpawnerScript spawnerscriptdown = spawnerdown.GetComponent(typeof(SpawnerScript)) as SpawnerScript;
		spawnerscriptdown.spawndir = "down";

		SpawnerScript spawnerscriptleft = spawnerleft.GetComponent(typeof(SpawnerScript)) as SpawnerScript;
		spawnerscriptleft.spawndir = "left";

		SpawnerScript spawnerscriptright = spawnerright.GetComponent(typeof(SpawnerScript)) as SpawnerScript;
		spawnerscriptright.spawndir = "right";

		// return to game loop to spawn balls
		StartCoroutine(ReturnToGameLoop());
	}

	/// <summary>
	/// A 2 second grace period before the first ball; after that the next ball spawns only on a
	/// catch, through IncreaseBallSpeed.
	/// </summary>
	public IEnumerator ReturnToGameLoop(){ // waits before the first ball is spawned
		yield return new WaitForSeconds(2);
		GameSpawnerLoop();
	}

	public void GameSpawnerLoop(){ // spawns a ball in a random direction if fewer than 2 balls are currently spawned
		// Range with ints leaves out the maximum, so Rand is 1 to 4, one for each side.
		int Rand = UnityEngine.Random.Range(1,5); // get random value for direction to spawn ball
		GameObject balltospawn; // holds which ball to instantiate (sometimes we want special balls to spawn)
		balltospawn = ball; // default

		// Range(1,25) gives 24 values, so a coin orb comes 1 time in 24.
		if(UnityEngine.Random.Range(1,25) == 1){ // higher chance of coinorb being choosen
			balltospawn = coinorb;
		}
		else{
			// Checked only when no coin orb was picked: (23/24) * (1/39), about 1 in 41 balls.
			if(UnityEngine.Random.Range(1,40) == 1){ // low chance double score orb
				balltospawn = doublescoreorb;
			}
		}
			
		// checks direction the ball should spawn, up/down/left/right
		if(Rand == 1)
		{
			// Counts every ball type together, so no more than 2 balls are ever on screen, and a
			// roll that hits the cap spawns nothing.
			if (GameObject.FindGameObjectsWithTag("ball").Length + 
				GameObject.FindGameObjectsWithTag("coinball").Length +
				GameObject.FindGameObjectsWithTag("2xball").Length < 2) {
				// spawn ball at position of spawner reference on y-axis - currently up
				GameObject ref1 = Instantiate (balltospawn, new Vector3(spawnerup.transform.position.x, spawnerup.transform.position.y, 5), Quaternion.identity) as GameObject;
				BallMovement ballmove1 = ref1.GetComponent(typeof(BallMovement)) as BallMovement;
				ballmove1.spawndir = "up";
			}
		}

		else if(Rand == 2)
		{
			if (GameObject.FindGameObjectsWithTag("ball").Length + 
				GameObject.FindGameObjectsWithTag("coinball").Length +
				GameObject.FindGameObjectsWithTag("2xball").Length< 2) {
				// spawn ball at position of spawner reference on y-axis - currently down
				GameObject ref2 = Instantiate (balltospawn, new Vector3(spawnerdown.transform.position.x, spawnerdown.transform.position.y, 5), Quaternion.identity) as GameObject;
				BallMovement ballmove2 = ref2.GetComponent(typeof(BallMovement)) as BallMovement;
				ballmove2.spawndir = "down";
			}
		}

		else if(Rand == 3)
		{
			if (GameObject.FindGameObjectsWithTag("ball").Length + 
				GameObject.FindGameObjectsWithTag("coinball").Length +
				GameObject.FindGameObjectsWithTag("2xball").Length < 2) {
				// spawn ball at position of spawner reference on x-axis - currently left
				GameObject ref3 = Instantiate (balltospawn, new Vector3(spawnerleft.transform.position.x ,spawnerleft.transform.position.y, 5), Quaternion.identity) as GameObject;
				BallMovement ballmove3 = ref3.GetComponent(typeof(BallMovement)) as BallMovement;
				ballmove3.spawndir = "left";
				// Only the side spawns flash a warning; the up and down spawns have none.
				StartCoroutine (FlashSideSprites ("left"));
			}
		}
			
		else if(GameObject.FindGameObjectsWithTag("ball").Length + 
			GameObject.FindGameObjectsWithTag("coinball").Length +
			GameObject.FindGameObjectsWithTag("2xball").Length < 2) {
			// spawn ball at position of spawner reference on x-axis - currently right
			GameObject ref4 = Instantiate (balltospawn, new Vector3(spawnerright.transform.position.x, spawnerright.transform.position.y, 5), Quaternion.identity) as GameObject;
			BallMovement ballmove4 = ref4.GetComponent(typeof(BallMovement)) as BallMovement;
			ballmove4.spawndir = "right";
			StartCoroutine (FlashSideSprites ("right"));
		}
	}

	// flashes a warning sprite to the player for a period of time, to indicate where the ball will spawn next
	public IEnumerator FlashSideSprites(string direction){ 
		if (direction == "left") {
			leftsprite.SetActive (true);
			yield return new WaitForSeconds (0.7f);
			leftsprite.SetActive (false);
		}
		if (direction == "right") {
			rightsprite.SetActive (true);
			yield return new WaitForSeconds (0.7f);
			rightsprite.SetActive (false);
		}
	}

	/// <summary>
	/// Every catch also calls GameSpawnerLoop, so the pace of new balls follows how fast the player
	/// catches.
	/// </summary>
	public void IncreaseBallSpeed(){ // this is called after a successful tap, to increase the difficulty over time
		// Stops adding once ballspeed reaches 3.2 or more, so the speed tops out at about 3.2.
		if (ballspeed < 3.2f) {
			ballspeed = ballspeed+defaultballspeed;
		}
		GameSpawnerLoop ();
	}

	public void ReturnToMenu(){ // called via button press or game over
		gamestate = 0;
	}

	public void CustomiseEnable(){ // called via button press
		gamestate = 3;
	}

	public void ShopEnable(){ // called via button press
		gamestate = 4;
	}

	public void GameOver(){ // ends the current game, awards coins and reports achievements

		CancelInvoke (); // stop spawning

		Coins = PlayerPrefs.GetInt("coins");
		// Floor of Score / 3.2, so a score of 10 adds 3 coins and a score under 4 adds none.
		CoinsEarned += (int)Mathf.Floor (Score / 3.2f); // award some coins based on the score, incase games are exceptionally short

		Coins += CoinsEarned; // add to existing coins

		endcoinsui.GetComponent<Text> ().text = CoinsEarned.ToString(); // update end game coins text
		mainmenucoinsui.GetComponent<Text>().text = (Coins + " Coins"); // update main menu coins text so it's accurate

		// Coins are saved on every game over, so unlocks use a total that carries across sessions.
		PlayerPrefs.SetInt("coins", Coins); // store coins

		// googleplay achievement enabler 
		// achievements handled by gpservicesscript
		Component gpenableref = GameObject.Find ("GPService").GetComponent ("GPServiceEnable");
		gpenableref.SendMessage ("AchievementPlays50");
		gpenableref.SendMessage ("AchievementPlays100");
		gpenableref.SendMessage ("AchievementPlays150");
		gpenableref.SendMessage ("AchievementPlays250");
		gpenableref.SendMessage ("AchievementPlays500");
		gpenableref.SendMessage ("AchievementPlays1000");

		// get all spawners
		GameObject[] spawnerarray = GameObject.FindGameObjectsWithTag ("spawner");
		// start coroutine to enable buttons once background animation has completed
		StartCoroutine (EnableButtons ());

		// destroy references to spawners, reference to player and balls
		int i = 0;
		// The player and ball copies are destroyed below as well; when a ball reaches a fail
		// trigger it leads back here.
		while (i < spawnerarray.Length) {
			Destroy(spawnerarray[i]);
			i++;
		}

		// reset menu music pitch
		AudioSource menuaudioscript = menuaudioref.GetComponent<AudioSource> ();
		// Undoes the +0.1 pitch steps that addscore adds every 15 points.
		menuaudioscript.pitch = 1;

		// destroy player one last time, if there's more than one
		Destroy(GameObject.Find("Player(Clone)"));
		// destroy player one last time
		Destroy(playerObject);

		// destroy all balls
		GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
		int x = 0;
		while (x < balls.Length) {
			Destroy(balls[x]);
			x++;
		}
		GameObject[] coinballs = GameObject.FindGameObjectsWithTag("coinball");
		int y = 0;
		while (y < coinballs.Length) {
			Destroy(coinballs[y]);
			y++;
		}
		GameObject[] doublescoreballs = GameObject.FindGameObjectsWithTag("2xball");
		int z = 0;
		while (z < doublescoreballs.Length) {
			Destroy(doublescoreballs[z]);
			z++;
		}

		// check if the user new their best score, and update UI if so
		if (Score > bestscore) {
			// sets new best
			bestscore = Score;

			// update bestscoreui to say new best
			bestscoreui.GetComponent<Text>().text = "New Best";

			// store bestscore
			PlayerPrefs.SetInt ("bestscore", bestscore);

			mainmenubestscoreui.GetComponent<Text> ().text = "Best: " + bestscore; // update menu screen
			gpenableref.SendMessage ("OnAddScoreToLeaderBoard"); // GPService message - sends score to leaderboard
			Debug.Log ("Sent Score");

			// achievements (actual achievement check (unlocked or not), done in the GPService)
			if(bestscore > 9){
				gpenableref.SendMessage("AchievementOrb10");
			}
			if(bestscore > 24){
				gpenableref.SendMessage("AchievementOrb25");
			}
			if(bestscore > 49){
				gpenableref.SendMessage("AchievementOrb50");
			}
			if(bestscore > 99){
				gpenableref.SendMessage("AchievementOrb100");
			}
			if(bestscore > 249){
				gpenableref.SendMessage("AchievementOrb250");
			}
			if(bestscore > 499){
				gpenableref.SendMessage("AchievementOrb500");
			}
			if(bestscore > 999){
				gpenableref.SendMessage("AchievementOrb1000");
			}
			if(bestscore > 1999){
				gpenableref.SendMessage("AchievementOrb2000");
			} 
		}
		else // else if you didnt new your best - still include achievement checks
		{
			// update bestscoreui label
			bestscoreui.GetComponent<Text>().text = "Best";
			// achievements
			if(Score > 9){
				gpenableref.SendMessage("AchievementOrb10");
			}
			if(Score > 24){
				gpenableref.SendMessage("AchievementOrb25");
			}
			if(Score > 49){
				gpenableref.SendMessage("AchievementOrb50");
			}
			if(Score > 99){
				gpenableref.SendMessage("AchievementOrb100");
			}
			if(Score > 249){
				gpenableref.SendMessage("AchievementOrb250");
			}
			if(Score > 499){
				gpenableref.SendMessage("AchievementOrb500");
			}
			if(Score > 999){
				gpenableref.SendMessage("AchievementOrb1000");
			}
			if(Score > 1999){
				gpenableref.SendMessage("AchievementOrb2000");
			} 
		}

		// achievements that are based on the orbs collected this game
		if (coinOrbsCollected > 9) {
			gpenableref.SendMessage ("AchievementCoinOrb10");
		}
		if (coinOrbsCollected > 24) {
			gpenableref.SendMessage ("AchievementCoinOrb25");
		}
		if (coinOrbsCollected > 49) {
			gpenableref.SendMessage ("AchievementCoinOrb50");
		}
		if (coinOrbsCollected > 99) {
			gpenableref.SendMessage ("AchievementCoinOrb100");
		}
		if (coinOrbsCollected > 149) {
			gpenableref.SendMessage ("AchievementCoinOrb150");
		}

		if (doubleOrbsCollected > 9) {
			gpenableref.SendMessage ("Achievement2XOrb10");
		}
		if (doubleOrbsCollected > 24) {
			gpenableref.SendMessage ("Achievement2XOrb25");
		}
		if (doubleOrbsCollected > 49) {
			gpenableref.SendMessage ("Achievement2XOrb50");
		}
		if (doubleOrbsCollected > 99) {
			gpenableref.SendMessage ("Achievement2XOrb100");
		}
		if (doubleOrbsCollected > 149) {
			gpenableref.SendMessage ("Achievement2XOrb150");
		}
			

		// play sound
		GameObject playerAudio = GameObject.Find ("Audio");
		playref = playerAudio.GetComponent<AudioSource> ();
		playref.PlayOneShot (deathsound, 0.7F);

		// reset base game movement speed
		ballspeed = defaultballspeed;

		// move to game over UI
		gamestate = 2;

		// reset orb counters
		coinOrbsCollected = 0;
		doubleOrbsCollected = 0;

		// shift background
		StartCoroutine(randomBackground.GetComponent<RandomBackground>().bgColorShifter());
	}

	public IEnumerator EnableButtons(){ // enable buttons after a delay - prevents spam and performance issues from shift button
		yield return new WaitForSeconds(0.5f);
		retrybuttonscript.interactable = true;
		mainmenureturnbuttonscript.interactable = true;
	}

	public IEnumerator addscore(){ // adds score, speeds up the music and pulses the score UI

		// Uses the multiplier at the moment of the catch, so a double orb's own catch scores 1,
		// since doublescore is called after this.
		Score += 1*scoreMultiplier; // increment score by 1, or by 2 if the multiplier is in effect

		// powerup game music based on score
		AudioSource menuaudioscript = menuaudioref.GetComponent<AudioSource> ();
		// The pitch and background shift happen only when the score lands exactly on a multiple of
		// 15; with double score an odd total can jump over one.
		if(Score % 15 == 0 && Score > 0){ // every 15 points
			menuaudioscript.pitch = menuaudioscript.pitch+0.1f;

			StartCoroutine(randomBackground.GetComponent<RandomBackground>().ForceColorShift());
		}

		//show score animation (little pulse)
		ingameScoreUI.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		// The score shrinks back after 0.05 seconds, so fast catches restart the pulse from 1.1
		// each time.
		yield return new WaitForSeconds(0.05f);
		ingameScoreUI.transform.localScale = new Vector3(1, 1, 1);

	}

	// setSpriteColor, set colour/theme of player sprite
	public void SetSpriteColor(int r, int g, int b){
		SpriteRenderer spriteRen;
		spriteRen = playerObject.GetComponent<SpriteRenderer>();
		// Each value is cast to byte, so it should be within 0 to 255; larger values wrap around.
		spriteRen.color = new Color32((byte)r, (byte)g, (byte)b, 255);
	}

	/// <summary>
	/// The 2 coins go into CoinsEarned and are only saved at game over.
	/// </summary>
	public void addcoins(){ // called by the ball script when a coin orb is collected - counts the orb and awards 2 coins
		coinOrbsCollected += 1;
		CoinsEarned += 2;
	}

	// awards a score multiplier in game, and also keeps track of them for the achievements
	public void doublescore(){ 
		doubleOrbsCollected += 1;
		scoreMultiplier = 2;
		// Catching another double orb starts the 10 seconds again instead of adding to the time
		// left.
		scoreMultiplierTimer = 10;
	}
		
	public void rategame(){
		Application.OpenURL("market://details?id=com.renvavio.catchgame");
	}

	public void privacypolicy(){
		Application.OpenURL("https://unity3d.com/legal/privacy-policy");
	}

	public void retrybuttonpressed(){
		// AdvertComplete reads this flag to decide between restarting and going back to the menu.
		retryad = true;
		StartGame();
	}

	public void mainmenubuttonpressed(){
		retryad = false;
	}

	/// <summary>
	/// With retryad true this starts a game; since retrybuttonpressed already calls StartGame,
	/// calling this after a retry starts another one.
	/// </summary>
	public void AdvertComplete () {
		if (retryad == true) {
		StartGame();
		}
		else {
			ReturnToMenu();
		}
	}

}
