/*
 * Runs a shop of catcher skins laid out as children of content, each with a preview Image as its
 * first child and a Text holding a price such as "150 Coins" or a status as its second. Unlock
 * flags are stored as 1 or 0 under "CatcherUnlock" plus the index, coins under "coins" and the
 * chosen index under "custom". Choosing an unlocked item applies it to the player's
 * SpriteRenderer; choosing a locked one opens the purchase confirmation or an alert, and
 * PurchaseCatcher later completes that pending choice.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.UI;

public class CustomiseManager : MonoBehaviour 
{
	public GameObject content;

	int coins, sizeUnlockables;
	bool[] unlocks;
	int catcherChoice, potentialChoice;
	public int purchaseCost;

	public GameObject player;
	public Sprite defaultSprite;

	public GameObject purchaseConfirmiation;
	public GameObject alertInterface;
	public GameObject coinCounter;

	// Use this for initialization
	void Start ()
	{
		coins = PlayerPrefs.GetInt("coins");
		purchaseConfirmiation.SetActive(false);
		alertInterface.SetActive(false);

		sizeUnlockables = content.transform.childCount;
		unlocks = new bool[sizeUnlockables];

		LoadUnlocks();
		// Index 0 counts as unlocked whatever the saved flags say.
		unlocks[0] = true;

		// With no best score saved, item 0 is applied first; the saved "custom" index, 0 when
		// missing, is applied right after.
		if (PlayerPrefs.GetInt("bestscore") == 0)
		{
			ChangeCustomCharacter(0);
		}

		catcherChoice = PlayerPrefs.GetInt("custom");
		ChangeCustomCharacter(catcherChoice);
		RefreshUnlockList();

	}
	

	public void ChangeCustomCharacter(int choice)
	{
		potentialChoice = choice;

		if (unlocks[choice])
		{
			catcherChoice = choice; 
			RefreshUnlockList();

			var currentcatcher = content.transform.GetChild(catcherChoice).GetChild(0).GetComponent<Image>();

			var temp = currentcatcher.color;

			// A preview sprite named "Icon" marks a plain colour entry, so its Image colour tints
			// the default sprite; any other sprite is copied to the player unchanged.
			if (content.transform.GetChild(catcherChoice).GetChild(0).GetComponent<Image>().sprite.name != "Icon") 
			{ 
				SetSprite(content.transform.GetChild(catcherChoice).GetChild(0).GetComponent<Image>().sprite); 
			}
			else { SetSpriteColor(temp.r, temp.g, temp.b); }
		}

		else
		{
			// "150 Coins" becomes "150 " once "Coins" is removed, and int.Parse accepts the
			// trailing space.
			purchaseCost = int.Parse(content.transform.GetChild(potentialChoice).GetChild(1).GetComponent<Text>().text.Replace("Coins" ,string.Empty));

			// Example: 200 coins and cost 150 leave 50, so the confirmation opens; with 100 coins
			// the result is -50 and the alert opens.
			if (coins - (purchaseCost) >= 0)
			{
				purchaseConfirmiation.transform.GetChild(4).GetComponent<Text>().text = "Cost: " + purchaseCost + " Coins";
				purchaseConfirmiation.SetActive(true);
			}
			else { alertInterface.SetActive(true);	}
		}
		
	}

	/// <summary>
	/// Uses potentialChoice and purchaseCost from the last ChangeCustomCharacter call on a locked
	/// item; it unlocks that item but does not select it.
	/// </summary>
	public void PurchaseCatcher()
	{
		unlocks[potentialChoice] = true;
		coins = coins - purchaseCost;

		PlayerPrefs.SetInt("coins", coins);
		coinCounter.GetComponent<Text>().text = coins.ToString() + " Coins";
		purchaseConfirmiation.SetActive(false);


		SaveUnlocks();
		RefreshUnlockList();
	}

	void SaveUnlocks()
	{
		for (int i = 0; i < content.transform.childCount; i++)
		{
			PlayerPrefs.SetInt("CatcherUnlock"+i, boolToInt(unlocks[i]));
		}
	}

	void LoadUnlocks()
	{
		for (int i = 0; i < content.transform.childCount; i++)
		{
			unlocks[i] = intToBool(PlayerPrefs.GetInt("CatcherUnlock" + i));
		}
	}

    void SetSpriteColor(float r, float g, float b)
    {
        player.GetComponent<SpriteRenderer>().sprite = defaultSprite;
        player.GetComponent<SpriteRenderer>().color = new Color(r, g, b, 255.0f);
        PlayerPrefs.SetInt("custom", catcherChoice); 
    }

    void SetSprite(Sprite pattern)
    {
        player.GetComponent<SpriteRenderer>().color = new Color(255.0f, 255.0f, 255.0f, 255.0f);
        player.GetComponent<SpriteRenderer>().sprite = pattern;
        PlayerPrefs.SetInt("custom", catcherChoice); 
    }

	void RefreshUnlockList()
	{
		for (int i = 0; i < sizeUnlockables; i++)
		{
			Transform currentChild = content.transform.GetChild(i);

			if (unlocks[i] == true && currentChild.transform.childCount > 1)
			{
				if (i == catcherChoice)
				{ currentChild.GetChild(1).GetComponent<Text>().text = "Selected"; }
				else { currentChild.GetChild(1).GetComponent<Text>().text = string.Empty; }

				// A third child on an unlocked entry is destroyed here.
				if (currentChild.transform.childCount > 2)
				{ Destroy(currentChild.GetChild(2).gameObject); }
			}
		}
	}

	int boolToInt(bool input)
	{
		if (input) { return 1; }
		return 0;
	}

	bool intToBool(int input)
	{
		if (input == 1) {return true; }
		return false;
	}
}
