/*
 * Runs a Unity store screen with four tabs (mystery boxes, upgradable simple powers, characters
 * and special powers) that share one detail panel made of selectedItem, selectedItemText, the cost
 * label and the coin or gem cost icons. Tab methods toggle the panels and select that tab's first
 * item. Left and Right step currentCounter through the active tab and call the matching item
 * method, which writes the price into cost.text. Buy and UpdatePowers branch on currentCounter and
 * parse cost.text back into an int, so a purchase charges whatever price the last item method
 * displayed. Balances, upgrade levels, inventory counts, character unlocks and the chosen
 * character are all stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Store : MonoBehaviour {

	/// <summary>
	/// The four tab content roots. The tab methods activate exactly one of them, and Buy, Left and
	/// Right decide which tab is open by testing which one is activeSelf.
	/// </summary>
	public GameObject 		chest;
	public GameObject 		simplePower;
	public GameObject 		character;
	public GameObject 		specialPower;
	/// <summary>
	/// Panel for the upgrade level display and the Now/Upgrade texts; only SimplePower turns it on.
	/// </summary>
	public GameObject 		Upgrade;
	/// <summary>
	/// Level pips for the selected simple power. UpdateUpgradeValue shows the first level-1 of them
	/// and hides the rest.
	/// </summary>
	public GameObject[] 	upgradeValue;
	public GameObject 		chestBar;
	public GameObject 		SimplePowerBar;
	public GameObject 		CharacterGO;
	public GameObject 		SpecialPowerBar;
	/// <summary>
	/// Preview of the currently chosen character, shown at half alpha by NotChar on every tab
	/// except the character tab.
	/// </summary>
	public Image 			chara;

	public Image 			selectedItem;
	public Image 			selectedChar;
	public Text 			selectedItemText;

	/// <summary>
	/// Sprites for each tab. The item methods index these with fixed counters (chest 0..2, simple
	/// power 0..3, character 0..1, special power 0..3), and Left/Right wrap at each array's length,
	/// so each length must equal the number of items its tab handles.
	/// </summary>
	public Sprite[] 		chestSprite;
	public Sprite[]  		simplePowerSprite;
	public Sprite[] 		charSprite;
	public Sprite[]  		specialPowerSprite;

	/// <summary>
	/// Displays the price and also serves as the price source: every purchase path reads it back
	/// with int.Parse, so those paths rely on it holding a plain number when they run.
	/// </summary>
	public Text 			cost;
	public GameObject 		coinCost;
	public GameObject 		gemCost; 
	public GameObject 		jailBars;
	
	/// <summary>
	/// Index of the selected item within the active tab. The item methods (Bronze, Power1,
	/// Character1, SPower1 and the rest) overwrite it, and Left/Right, Buy, BuyChest, BuyChar,
	/// BuySpecial and UpdatePowers all read it.
	/// </summary>
	int currentCounter;

	public Text 			coinText;
	public Text 			gemText;

	public GameObject 		BuyGoldPanel;
	public GameObject 		BuyGemsPanel;
	public GameObject 		BuyButton;
	public GameObject 		QuesMark;
	public GameObject 		MysteryBoxItemsWon;
	public Text 			SP1Text;
	public Text 			SP2Text;
	public Text 			SP3Text;
	public Text 			SP4Text;
	public Text 			NowText;
	public Text 			UpgradeText;

	/// <summary>
	/// Shows the description of the selected box's contents, copied from one of the three strings
	/// below.
	/// </summary>
	public InputField 		MysteryBoxText;
	/// <summary>
	/// Localized box descriptions built by ChangeToLocalText and copied into MysteryBoxText by
	/// Bronze, Silver and Gold.
	/// </summary>
	string					BronzeBoxContents;
	string 					SilverBoxContents;
	string 					GoldBoxContents;
	public GameObject		mysteryBoxListCan;
	/// <summary>
	/// Awake reassigns this from MysteryBoxItemsWon's own InputField, and the Give methods append
	/// one line per reward to it.
	/// </summary>
	public InputField 		MysteryBoxItemsWonText;
	/// <summary>
	/// Localized heading that BuyChest writes first, before any reward lines.
	/// </summary>
	string 					congText;
	/// <summary>
	/// Per-level description tables with seven entries each; the entry for level n is at index n-1,
	/// since levels run from 1 to 7.
	/// </summary>
	string[] 				magnetUpgrades = new string[7];
	string[]				multiplierUpgrades = new string[7];
	string[] 				powerFreqUpgrades  = new string[7]; 
	string[] 				coinValueUpdates  = new string[7];
	/// <summary>
	/// Localized label that UpdateCostSpecialPowers puts in cost once an upgrade reaches level 7.
	/// </summary>
	string 					topLevelCostText;

	void Awake()
	{
		// Must run before ChestBox below, because Bronze copies BronzeBoxContents into
		// MysteryBoxText and the localized strings are only filled in here.
		ChangeToLocalText ();
		QuesMark.SetActive (false);
		// The reference is taken here so the Give methods can append to the won-items text even
		// while its object is hidden.
		MysteryBoxItemsWonText = MysteryBoxItemsWon.GetComponent<InputField> ();
		MysteryBoxItemsWon.SetActive (false);
		// Opens the mystery box tab with Bronze selected as the initial view; this also switches
		// QuesMark back on after it was hidden above.
		ChestBox ();
		BuyGemsPanel.SetActive (false);
		BuyGoldPanel.SetActive (false);

		// The labels start from the stored balances; a key that has never been written reads as 0.
		coinText.text = ""+ PlayerPrefs.GetInt ("Coins");
		gemText.text = ""+ PlayerPrefs.GetInt ("Gems");

		// A stored Magnet level of 0 marks a first run. All four upgrade levels start at 1
		// together because the Power methods read table entry level-1 and price the next step from
		// the current level.
		if (PlayerPrefs.GetInt ("Magnet") == 0) 
		{
			PlayerPrefs.SetInt ("Magnet", 1);
			PlayerPrefs.SetInt ("Multiplier", 1);
			PlayerPrefs.SetInt ("PowerUpFreq", 1);
			PlayerPrefs.SetInt ("CoinValue", 1);
		}


		NotChar ();
		// Fills the four special power counter labels from the stored inventory.
		UpdateSPText ();
	}

	void Update()
	{
		// GetKey stays true on every frame the key is held, so GoBackToStore can run repeatedly;
		// it only hides the two purchase panels and re-reads the balances.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			GoBackToStore();
		}
	}

	public void Home()
	{
		// Leaves the store by loading the scene named MainMenu.
		Application.LoadLevel ("MainMenu");
	}

	public void GetMoreCoins()
	{
		// The coin and gem purchase panels are kept mutually exclusive: opening one hides the
		// other.
		BuyGemsPanel.SetActive (false);
		BuyGoldPanel.SetActive (true);
	}

	public void GetMoreGems()
	{
		BuyGemsPanel.SetActive (true);
		BuyGoldPanel.SetActive (false);
	}

	public void Buy()
	{
		// Routes the Buy button to the open tab's purchase method. The simple power tab has no
		// branch here; upgrades on that tab go through UpdatePowers instead.
		if(this.chest.activeSelf)
		{
			BuyChest();
		}

		else if(this.character.activeSelf)
		{
			BuyChar();
		}

		else if(this.specialPower.activeSelf)
		{
			BuySpecial();
		}
	}

	public void UpdatePowers()
	{
		// Maps the selected simple power (0 Magnet, 1 Multiplier, 2 PowerUpFreq, 3 CoinValue) to
		// its upgrade method, in the same order as Power1..Power4.
		switch(currentCounter)
		{
			case 0:
			UpdateMagnet();
				break;
			case 1:
			UpdateMultiplier();
				break;
			case 2:
			UpdatePowerUpFreq();
			break;
			case 3:
			UpdateCoinValues();
				break;
		}
	}

	/// <summary>
	/// Levels 1 to 5 advance for coins and level 6 advances to 7 for gems; at level 7 neither
	/// branch runs. For example, at level 3 the cost shows 2000, so with 2500 coins the balance
	/// drops to 500, the level becomes 4, three pips show and the cost changes to 5000.
	/// </summary>
	void UpdateMagnet()
	{
		int magLev = PlayerPrefs.GetInt ("Magnet");

		if (magLev < 6) 
		{
			int userTotalCoins = PlayerPrefs.GetInt("Coins");
			// The price is read from the label that UpdateCostSpecialPowers set for the current
			// level, not recomputed.
			int askedCost = int.Parse(cost.text);

			if(userTotalCoins >= askedCost)
			{
				UpdateCoins (userTotalCoins - askedCost);
				// The level is written before the display calls below, so they show the new level
				// and the price of the step after it.
				PlayerPrefs.SetInt("Magnet", PlayerPrefs.GetInt("Magnet")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("Magnet"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("Magnet"));
			}
			else
			{
			}
		}
		else if (magLev == 6) 
		{
			int userTotalGems = PlayerPrefs.GetInt("Gems");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalGems >= askedCost)
			{
				UpdateGems (userTotalGems - askedCost);
				PlayerPrefs.SetInt("Magnet", PlayerPrefs.GetInt("Magnet")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("Magnet"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("Magnet"));
			}
			else
			{
			}
		}
		
		// Redraws the descriptions and price from stored state, whether or not a purchase went
		// through.
		Power1 ();
	}

	void UpdateMultiplier()
	{

		// Same coin/gem flow as UpdateMagnet, applied to the Multiplier level.
		int mulLev = PlayerPrefs.GetInt ("Multiplier");

		if (mulLev < 6) 
		{

			int userTotalCoins = PlayerPrefs.GetInt("Coins");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalCoins >= askedCost)
			{
				UpdateCoins (userTotalCoins - askedCost);
				PlayerPrefs.SetInt("Multiplier", PlayerPrefs.GetInt("Multiplier")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("Multiplier"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("Multiplier"));
			}
			else
			{
			}
		}
		else if (mulLev == 6) 
		{
			int userTotalGems = PlayerPrefs.GetInt("Gems");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalGems >= askedCost)
			{
				UpdateGems (userTotalGems - askedCost);
				PlayerPrefs.SetInt("Multiplier", PlayerPrefs.GetInt("Multiplier")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("Multiplier"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("Multiplier"));
			}
			else
			{
			}
		}
		Power2 ();
	}

	void UpdatePowerUpFreq()
	{

		// Same coin/gem flow as UpdateMagnet, applied to the PowerUpFreq level.
		int frqLev = PlayerPrefs.GetInt ("PowerUpFreq");

		if (frqLev < 6) 
		{

			int userTotalCoins = PlayerPrefs.GetInt("Coins");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalCoins >= askedCost)
			{
				UpdateCoins (userTotalCoins - askedCost);
				PlayerPrefs.SetInt("PowerUpFreq", PlayerPrefs.GetInt("PowerUpFreq")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("PowerUpFreq"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("PowerUpFreq"));
			}
			else
			{
			}
		}
		else if (frqLev == 6) 
		{
			int userTotalGems = PlayerPrefs.GetInt("Gems");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalGems >= askedCost)
			{
				UpdateGems (userTotalGems - askedCost);
				PlayerPrefs.SetInt("PowerUpFreq", PlayerPrefs.GetInt("PowerUpFreq")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("PowerUpFreq"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("PowerUpFreq"));
			}
			else
			{
			}
		}
		Power3 ();
	}

	void UpdateCoinValues()
	{

		// Same coin/gem flow as UpdateMagnet, applied to the CoinValue level.
		int cvLev = PlayerPrefs.GetInt ("CoinValue");

		if (cvLev < 6) 
		{
			int userTotalCoins = PlayerPrefs.GetInt("Coins");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalCoins >= askedCost)
			{
				UpdateCoins (userTotalCoins - askedCost);
				PlayerPrefs.SetInt("CoinValue", PlayerPrefs.GetInt("CoinValue")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("CoinValue"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("CoinValue"));
			}
			else
			{
			}
		}
		else if (cvLev == 6) 
		{
			int userTotalGems = PlayerPrefs.GetInt("Gems");
			int askedCost = int.Parse(cost.text);
			
			if(userTotalGems >= askedCost)
			{
				UpdateGems (userTotalGems - askedCost);
				PlayerPrefs.SetInt("CoinValue", PlayerPrefs.GetInt("CoinValue")+1);
				UpdateUpgradeValue(PlayerPrefs.GetInt("CoinValue"));
				UpdateCostSpecialPowers(PlayerPrefs.GetInt("CoinValue"));
			}
			else
			{
			}
		}
		Power4 ();
	}

	void NotChar()
	{
		// Restores the layout that every tab except the character tab uses, undoing what Character
		// hides.
		selectedItem.gameObject.SetActive (true);
		chara.enabled = true;
		// BoyGirl (0 or 1) selects the preview sprite, so charSprite needs an entry for each
		// stored value.
		chara.sprite = charSprite[PlayerPrefs.GetInt("BoyGirl")];
		// Color is a struct, so the alpha is changed on a copy that is then assigned back to the
		// image.
		Color tempcolor = chara.color;
		tempcolor.a = 0.5f;
		BuyButton.SetActive (true);
		chara.color = tempcolor;
		CharacterGO.SetActive (false);
	}

	public void ChestBox()
	{
		// NotChar runs first to restore selectedItem and the preview, which the character tab
		// hides.
		NotChar ();
		this.chest.SetActive (true);
		this.simplePower.SetActive (false);
		this.character.SetActive (false);
		this.specialPower.SetActive (false);
		this.QuesMark.SetActive (true);
		this.chestBar.SetActive (true);
		this.MysteryBoxItemsWon.SetActive (false);
		// Bronze selects the first box and sets currentCounter to 0 for this tab.
		Bronze ();
		this.Upgrade.SetActive (false);
		this.SimplePowerBar.SetActive (false);
		this.SpecialPowerBar.SetActive (false);
	}

	public void SimplePower()
	{
		NotChar ();
		this.chest.SetActive (false);
		this.simplePower.SetActive (true);
		this.character.SetActive (false);
		this.specialPower.SetActive (false);
		this.chestBar.SetActive (false);
		QuesMark.SetActive (false);
		this.MysteryBoxItemsWon.SetActive (false);
		this.Upgrade.SetActive (true);
		this.SimplePowerBar.SetActive (true);
		Power1 ();
		// The Buy button is hidden on this tab after NotChar enabled it, because upgrades are
		// bought through UpdatePowers.
		BuyButton.SetActive (false);
		this.SpecialPowerBar.SetActive (false);
	}

	public void Character()
	{
		// Unlike the other tabs, this one does not call NotChar. It hides the shared item image
		// and preview and shows the character view instead.
		this.chest.SetActive (false);
		this.simplePower.SetActive (false);
		this.character.SetActive (true);
		this.specialPower.SetActive (false);
		this.chestBar.SetActive (false);
		QuesMark.SetActive (false);
		this.MysteryBoxItemsWon.SetActive (false);
		this.Upgrade.SetActive (false);
		this.SimplePowerBar.SetActive (false);
		this.selectedItem.gameObject.SetActive (false);
		this.chara.enabled = false;
		CharacterGO.SetActive (true);
		// Character1 sets currentCounter to 0 and shows the Boy entry.
		Character1 ();
		this.SpecialPowerBar.SetActive (false);
	}

	public void SpecialPower()
	{
		NotChar ();
		this.chest.SetActive (false);
		this.simplePower.SetActive (false);
		this.character.SetActive (false);
		this.specialPower.SetActive (true);
		this.chestBar.SetActive (false);
		QuesMark.SetActive (false);
		this.MysteryBoxItemsWon.SetActive (false);
		this.Upgrade.SetActive (false);
		this.SimplePowerBar.SetActive (false);
		this.SpecialPowerBar.SetActive (true);
		// SPower1 selects High Jump and sets currentCounter to 0.
		SPower1 ();
	}

	public void Right()
	{
		// Any navigation hides the previous box's reward list.
		this.MysteryBoxItemsWon.SetActive (false);
		if (this.chest.activeSelf)
		{
			// Moves to the next item and wraps at the sprite array length. For example, from Gold
			// (2) with three chest sprites, the counter becomes 3, wraps to 0 and Bronze is shown.
			currentCounter++;

			if(currentCounter == chestSprite.Length)
			{
				currentCounter = 0;
			}

			if(currentCounter == 0)
			{
				Bronze();
			}
			else if(currentCounter == 1)
			{
				Silver();
			}
			else if(currentCounter == 2)
			{
				Gold();
			}
		}
		else if (this.simplePower.activeSelf) 
		{
			currentCounter++;
			
			if(currentCounter == simplePowerSprite.Length)
			{
				currentCounter = 0;
			}
			
			// The sprite is set here before the switch; each Power method assigns the same sprite
			// again.
			selectedItem.sprite = simplePowerSprite[currentCounter];

			// Each Power method also resets currentCounter to its own index and redraws the level,
			// descriptions and price.
			switch (currentCounter) 
			{
				case 0: Power1 ();
						break;
				case 1: Power2 ();
						break;
				case 2: Power3 ();
						break;
				case 3: Power4 ();
						break;
			}

		}
		else if (this.character.activeSelf) 
		{
			// With two character sprites, the counter alternates between Character1 and
			// Character2.
			currentCounter++;
			
			if(currentCounter == charSprite.Length)
			{
				currentCounter = 0;
			}

			if(currentCounter == 0)
			{
				Character1 ();
			}
			else if(currentCounter == 1)
			{
				Character2 ();
			}
		}
		
		else if (this.specialPower.activeSelf) 
		{
			currentCounter++;
			
			if(currentCounter == specialPowerSprite.Length)
			{
				currentCounter = 0;
			}
			
			if(currentCounter == 0)
			{
				SPower1 ();
			}
			else if(currentCounter == 1)
			{
				SPower2 ();
			}
			else if(currentCounter == 2)
			{
				SPower3 ();
			}
			else if(currentCounter == 3)
			{
				SPower4 ();
			}
			// Sets the sprite again after the SPower method, using the same index.
			selectedItem.sprite = specialPowerSprite[currentCounter];
		}
	}

	public void Left()
	{
		this.MysteryBoxItemsWon.SetActive (false);
		if (this.chest.activeSelf)
		{
			// Moves to the previous item; stepping below 0 wraps to the last index. For example,
			// from Bronze (0) the counter becomes -1, then 2, and Gold is shown.
			currentCounter--;
			
			if(currentCounter < 0)
			{
				currentCounter = chestSprite.Length - 1;
			}
			
			if(currentCounter == 0)
			{
				Bronze();
			}
			else if(currentCounter == 1)
			{
				Silver();
			}
			else if(currentCounter == 2)
			{
				Gold();
			}
		}
		else if (this.simplePower.activeSelf) 
		{
			// For example, from Coin Magnet (0) the counter wraps to 3 and Power4 is shown.
			currentCounter--;
			
			if(currentCounter < 0)
			{
				currentCounter = simplePowerSprite.Length - 1;
			}
			
			selectedItem.sprite = simplePowerSprite[currentCounter];

			switch (currentCounter) 
			{
				case 0: Power1 ();
				break;
				case 1: Power2 ();
				break;
				case 2: Power3 ();
				break;
				case 3: Power4 ();
				break;
			}
		}
		else if (this.character.activeSelf) 
		{
			currentCounter--;
			
			if(currentCounter < 0)
			{
				currentCounter = charSprite.Length - 1;
			}

			if(currentCounter == 0)
			{
				Character1 ();
			}
			else if(currentCounter == 1)
			{
				Character2 ();
			}
		}
		
		else if (this.specialPower.activeSelf) 
		{
			currentCounter--;
			
			if(currentCounter < 0)
			{
				currentCounter = specialPowerSprite.Length - 1;
			}
			
			if(currentCounter == 0)
			{
				SPower1 ();
			}
			else if(currentCounter == 1)
			{
				SPower2 ();
			}
			else if(currentCounter == 2)
			{
				SPower3 ();
			}
			else if(currentCounter == 3)
			{
				SPower4 ();
			}

			selectedItem.sprite = specialPowerSprite[currentCounter];
		}
	}
	/// <summary>
	/// The three box methods set a fixed gem price (5, 15 or 40) and the counter value (0, 1 or 2)
	/// that BuyChest branches on to decide how many rewards to draw.
	/// </summary>
	public void Bronze()
	{
		this.MysteryBoxItemsWon.SetActive (false);
		currentCounter = 0;
		selectedItem.sprite = chestSprite[currentCounter];
		coinCost.SetActive (false);
		gemCost.SetActive (true);
		cost.text = ""+ 5;
		selectedItemText.text = "Bronze Mystery Box";
		MysteryBoxText.text = BronzeBoxContents;
	}
	public void Silver()
	{
		this.MysteryBoxItemsWon.SetActive (false);
		currentCounter = 1;
		selectedItem.sprite = chestSprite[currentCounter];
		coinCost.SetActive (false);
		gemCost.SetActive (true);
		cost.text = ""+ 15;
		selectedItemText.text = "Silver Mystery Box";
		MysteryBoxText.text = SilverBoxContents;
	}

	public void Gold()
	{
		this.MysteryBoxItemsWon.SetActive (false);
		currentCounter = 2;
		selectedItem.sprite = chestSprite[currentCounter];
		coinCost.SetActive (false);
		gemCost.SetActive (true);
		cost.text = ""+ 40;
		selectedItemText.text = "Gold Mystery Box";
		MysteryBoxText.text = GoldBoxContents;
	}

	/// <summary>
	/// Shows the Magnet upgrade at its stored level, from 1 to 7. At level 3, for example, NowText
	/// gets magnetUpgrades[2] (9 seconds) and UpgradeText gets magnetUpgrades[3] (11 seconds).
	/// </summary>
	public void Power1()
	{
		int LevCoinMag = PlayerPrefs.GetInt("Magnet");
		currentCounter = 0; 
		selectedItem.sprite = simplePowerSprite[currentCounter]; 
		UpdateUpgradeValue (LevCoinMag);
		UpdateCostSpecialPowers (LevCoinMag);
		selectedItemText.text = "Coin Magnet";

		// At level 7 there is no next entry in the seven-entry table, so a fixed label replaces
		// the preview.
		if (LevCoinMag == 7) 
		{
			NowText.text = magnetUpgrades[LevCoinMag-1];
			UpgradeText.text = "Fully Updated";
		} 
		else 
		{
			NowText.text = magnetUpgrades[LevCoinMag-1];
			UpgradeText.text = magnetUpgrades[LevCoinMag];
		}
	}

	/// <summary>
	/// Same layout as Power1 for the Multiplier level; at level 1, for example, the value shown is
	/// 2 and the next value is 3.
	/// </summary>
	public void Power2()
	{
		int LevCoinMul = PlayerPrefs.GetInt("Multiplier");
		currentCounter = 1; 
		selectedItem.sprite = simplePowerSprite[currentCounter]; 
		UpdateUpgradeValue (LevCoinMul);
		UpdateCostSpecialPowers (LevCoinMul);
		selectedItemText.text = "Score Multiplier";
		
		if (LevCoinMul == 7) 
		{
			NowText.text = multiplierUpgrades[LevCoinMul-1];
			UpgradeText.text = "Fully Updated";
		} 
		else 
		{
			NowText.text = multiplierUpgrades[LevCoinMul-1];
			UpgradeText.text = multiplierUpgrades[LevCoinMul];
		}
	}

	/// <summary>
	/// Same layout as Power1 for the PowerUpFreq level, read from powerFreqUpgrades.
	/// </summary>
	public void Power3()
	{
		int LevCoinPFq = PlayerPrefs.GetInt("PowerUpFreq");
		currentCounter = 2; 
		selectedItem.sprite = simplePowerSprite[currentCounter]; 
		UpdateUpgradeValue (LevCoinPFq);
		UpdateCostSpecialPowers (LevCoinPFq);
		selectedItemText.text = "Powers Frequency";
		
		if (LevCoinPFq == 7) 
		{
			NowText.text = powerFreqUpgrades[LevCoinPFq-1];
			UpgradeText.text = "Fully Updated";
		} 
		else 
		{
			NowText.text = powerFreqUpgrades[LevCoinPFq-1];
			UpgradeText.text = powerFreqUpgrades[LevCoinPFq];
		}
	}

	/// <summary>
	/// Same layout as Power1 for the CoinValue level, using the hand-written coinValueUpdates
	/// entries.
	/// </summary>
	public void Power4()
	{
		int LevCoinCDV = PlayerPrefs.GetInt("CoinValue");
		currentCounter = 3; 
		selectedItem.sprite = simplePowerSprite[currentCounter]; 
		UpdateUpgradeValue (LevCoinCDV);
		UpdateCostSpecialPowers (LevCoinCDV);
		selectedItemText.text = "Coins' Values";
		
		if (LevCoinCDV == 7) 
		{
			NowText.text = coinValueUpdates[LevCoinCDV-1];
			UpgradeText.text = "Fully Updated";
		} 
		else 
		{
			NowText.text = coinValueUpdates[LevCoinCDV-1];
			UpgradeText.text = coinValueUpdates[LevCoinCDV];
		}
	}

	/// <summary>
	/// Sets the price of the next simple power upgrade from the current level: levels 1 to 5 cost
	/// 200, 500, 2000, 5000 and 10000 coins, level 6 costs 40 gems, and level 7 shows the top-level
	/// label with no currency icon.
	/// </summary>
	void UpdateCostSpecialPowers(int lev)
	{
		if (lev == 6) 
		{
			coinCost.SetActive (false);
			gemCost.SetActive (true);
			cost.text = ""+ 40;
		}
		else if (lev == 7)
		{
			coinCost.SetActive (false);
			gemCost.SetActive (false);
			cost.text = topLevelCostText;
		}
		else {
			coinCost.SetActive (true);
			gemCost.SetActive (false);
			
			if(lev == 1)
			{
				cost.text = ""+ 200;
			}
			else if(lev == 2)
			{
				cost.text = ""+ 500;
			}
			else if(lev == 3)
			{
				cost.text = ""+ 2000;
			}
			else if(lev == 4)
			{
				cost.text = ""+ 5000;
			}
			else if(lev == 5)
			{
				cost.text = ""+ 10000;
			}
		}
	}

	/// <summary>
	/// Shows pips 0 to val-2 and hides the rest, from the last pip down to val-1. With six pips and
	/// val 4, pips 0 to 2 show and 3 to 5 hide; with val 7, all six show and the second loop does
	/// nothing. upgradeValue needs at least val-1 entries.
	/// </summary>
	void UpdateUpgradeValue(int val)
	{
		for(int i = 0; i < val-1; i++)
		{
			upgradeValue[i].SetActive(true);
		}

		for(int i = upgradeValue.Length-1; i > val-2; i--)
		{
			upgradeValue[i].SetActive(false);
		}
	}

	/// <summary>
	/// Boy is the free character. Selecting it immediately stores BoyGirl as 0, which makes it the
	/// chosen character, and no price or Buy button is shown.
	/// </summary>
	void Character1()
	{
		currentCounter = 0;
		selectedChar.sprite = charSprite[currentCounter];
		PlayerPrefs.SetInt ("BoyGirl", 0);

		if(PlayerPrefs.GetInt("Boy") == 0)
		{
			coinCost.SetActive (false);
			gemCost.SetActive (false);
			cost.text = ""; 
			jailBars.SetActive(false);
			BuyButton.SetActive(false);
		}
		else
		{
			coinCost.SetActive (false);
			gemCost.SetActive (false);
			jailBars.SetActive(false);
			cost.text = ""; 
			BuyButton.SetActive(false);
		}
		selectedItemText.text = "Boy";
	}

	/// <summary>
	/// An unowned Girl (Girl key 0) shows a 20000 coin price, jail bars and the Buy button. An
	/// owned one is selected on the spot by storing BoyGirl as 1.
	/// </summary>
	void Character2()
	{
		currentCounter = 1;
		selectedChar.sprite = charSprite[currentCounter];
		
		if(PlayerPrefs.GetInt("Girl") == 0)
		{
			BuyButton.SetActive(true);
			coinCost.SetActive (true);
			gemCost.SetActive (false);
			cost.text = "" + 20000; 
			jailBars.SetActive(true);
		}
		else
		{
			coinCost.SetActive (false);
			gemCost.SetActive (false);
			jailBars.SetActive(false);
			BuyButton.SetActive(false);
			cost.text = ""; 
			PlayerPrefs.SetInt ("BoyGirl", 1);
		}
		selectedItemText.text = "Girl";
	}

	/// <summary>
	/// The four special powers have fixed coin prices. Their counter values (0 to 3) map in
	/// BuySpecial to the Sneakers, Shield, HeadStart and DoubleCoins keys.
	/// </summary>
	public void SPower1()
	{
		currentCounter = 0;
		coinCost.SetActive (true);
		gemCost.SetActive (false);
		cost.text = "" + 500; 
		selectedItem.sprite = specialPowerSprite [currentCounter];
		selectedItemText.text = "High Jump";
	}

	public void SPower2()
	{
		currentCounter = 1;
		coinCost.SetActive (true);
		gemCost.SetActive (false);
		cost.text = "" + 5000; 
		selectedItem.sprite = specialPowerSprite [currentCounter];
		selectedItemText.text = "Shield";
	}

	public void SPower3()
	{
		currentCounter = 2;
		coinCost.SetActive (true);
		gemCost.SetActive (false);
		cost.text = "" + 500; 
		selectedItem.sprite = specialPowerSprite [currentCounter];
		selectedItemText.text = "Head Start";
	}

	public void SPower4()
	{
		currentCounter = 3;
		coinCost.SetActive (true);
		gemCost.SetActive (false);
		cost.text = "" + 3000; 
		selectedItem.sprite = specialPowerSprite [currentCounter];
		selectedItemText.text = "Double Coins";
	}

	/// <summary>
	/// Stores the gem balance and updates its label in one step, so the two stay in step after each
	/// purchase.
	/// </summary>
	void UpdateGems(int val)
	{
		PlayerPrefs.SetInt ("Gems", val);
		gemText.text = ""+ val;
	}

	/// <summary>
	/// Stores the coin balance and updates its label in one step.
	/// </summary>
	void UpdateCoins(int val)
	{
		PlayerPrefs.SetInt ("Coins", val);
		coinText.text = ""+ val;
	}

	void BuyChest()
	{
		// The reward text is reset to the heading on every attempt, but the panel that shows it
		// only opens when the gems cover the price.
		MysteryBoxItemsWonText.text = ""+congText + "\n";
		if (currentCounter == 0)
		{
			int askedCost = int.Parse (cost.text);
			int userTotalGems = PlayerPrefs.GetInt ("Gems");
			if (userTotalGems >= askedCost) 
			{
				UpdateGems(userTotalGems - askedCost);
				MysteryBoxItemsWon.SetActive(true);
				// Holds the reward kinds already drawn for this box, so a single box never grants
				// the same kind twice.
				List<int> iNum = new List<int>();
				for(int i = 0; i < 1; i++)
				{
					int iTempBoxContNum = 0;
				
					do
					{
						// The int overload of Random.Range excludes its maximum, so this yields 0
						// to 6, matching the seven cases in GiveThisItem.
						iTempBoxContNum = Random.Range(0,7);
					}
					while(iNum.Contains(iTempBoxContNum));

					iNum.Add (iTempBoxContNum);
					// The second argument is the box tier (1 to 3), which each Give method uses to
					// choose the reward amount.
					GiveThisItem(iTempBoxContNum,1);
				}
			} 
			else 
			{
			}		
		}

		else if (currentCounter == 1)
		{
			int askedCost = int.Parse (cost.text);
			int userTotalGems = PlayerPrefs.GetInt ("Gems");
			
			if (userTotalGems >= askedCost) 
			{
				UpdateGems(userTotalGems - askedCost);
				MysteryBoxItemsWon.SetActive(true);
				List<int> iNum = new List<int>();
				// Silver draws two distinct kinds. For example, with 20 gems the price of 15
				// leaves 5, and kinds 0 and 4 would call GiveCoins(2) and GiveExtraLife(2).
				for(int i = 0; i < 2; i++)
				{
					int iTempBoxContNum = 0;
					
					do
					{
						iTempBoxContNum = Random.Range(0,7);
					}
					while(iNum.Contains(iTempBoxContNum));
					
					iNum.Add (iTempBoxContNum);
					GiveThisItem(iTempBoxContNum,2);
				}
			} 
			else 
			{
			}
		}

		else if (currentCounter == 2)
		{
			int askedCost = int.Parse (cost.text);
			int userTotalGems = PlayerPrefs.GetInt ("Gems");
			
			if (userTotalGems >= askedCost) 
			{
				UpdateGems(userTotalGems - askedCost);
				MysteryBoxItemsWon.SetActive(true);
				List<int> iNum = new List<int>();
				// Gold draws three distinct kinds; since there are seven kinds, the redraw loop
				// always finds an unused one.
				for(int i = 0; i < 3; i++)
				{
					int iTempBoxContNum = 0;
					
					do
					{
						iTempBoxContNum = Random.Range(0,7);
					}
					while(iNum.Contains(iTempBoxContNum));
					
					iNum.Add (iTempBoxContNum);
					GiveThisItem(iTempBoxContNum,3);
				}
			} 
			else 
			{
			}
		}
	}

	/// <summary>
	/// Maps a reward kind to its grant: 0 coins, 1 gems, 2 head starts, 3 double coins, 4 extra
	/// lives, 5 high jumps, 6 shields. Any other value grants nothing.
	/// </summary>
	void GiveThisItem(int iNum, int lev)
	{
		if (iNum == 0)
		{
			GiveCoins(lev);
		}
		else if(iNum == 1)
		{
			GiveGems(lev);
		}
		else if(iNum == 2)
		{
			GiveHeadStart(lev);
		}
		else if(iNum == 3)
		{
			GiveDoubleCoins(lev);
		}
		else if(iNum == 4)
		{
			GiveExtraLife(lev);
		}
		else if(iNum == 5)
		{
			GiveHighJump(lev);
		}
		else if(iNum == 6)
		{
			GiveShield(lev);
		}
	}

	/// <summary>
	/// Coins come in multiples of 500 and Range excludes its maximum: tier 1 gives 1000 to 3000,
	/// tier 2 gives 5000 to 10000 and tier 3 gives 20000 to 50000, matching the ranges listed in
	/// the box descriptions.
	/// </summary>
	void GiveCoins(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = 500 * Random.Range(2,7);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+iGived);
		}
		else if(Btype == 2)
		{
			iGived = 500 * Random.Range(10,21);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+iGived);
		}
		else if(Btype == 3)
		{
			iGived = 500 * Random.Range(40,101);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+iGived);
		}
		// The balance was written straight to PlayerPrefs rather than through UpdateCoins, so the
		// label is refreshed here.
		coinText.text = ""+ PlayerPrefs.GetInt("Coins");
		MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Coins";
	}

	/// <summary>
	/// Tier 1 gives 1 to 5 gems, tier 2 gives 10 to 15 and tier 3 gives 20 to 30, since Range
	/// excludes its maximum.
	/// </summary>
	void GiveGems(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = Random.Range (1,6);
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+iGived);
		}
		else if(Btype == 2)
		{
			iGived = Random.Range (10,16);
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+iGived);
		}
		else if(Btype == 3)
		{
			iGived = Random.Range (20,31);
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+iGived);
		}
		gemText.text = ""+ PlayerPrefs.GetInt("Gems");
		// Uses the singular word when exactly one gem was granted.
		if (iGived == 1) 
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Gem";
		}
		else
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Gems";
		}
	}

	/// <summary>
	/// Grants a fixed 2, 5 or 10 head starts by tier and refreshes the counters, since HeadStart is
	/// one of the four shown.
	/// </summary>
	void GiveHeadStart(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = 2;
			PlayerPrefs.SetInt("HeadStart",PlayerPrefs.GetInt("HeadStart") + iGived);
		}
		else if(Btype == 2)
		{
			iGived = 5;
			PlayerPrefs.SetInt("HeadStart",PlayerPrefs.GetInt("HeadStart") + iGived);
		}
		else if(Btype == 3)
		{
			iGived = 10;
			PlayerPrefs.SetInt("HeadStart",PlayerPrefs.GetInt("HeadStart") + iGived);
		}
		UpdateSPText ();
		if (iGived == 1) 
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Head Start";
		}
		else
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Head Starts";
		}
	}

	/// <summary>
	/// Grants 1, 3 or 10 double coins by tier.
	/// </summary>
	void GiveDoubleCoins(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = 1;
			PlayerPrefs.SetInt("DoubleCoins",PlayerPrefs.GetInt("DoubleCoins") + iGived);
		}
		else if(Btype == 2)
		{
			iGived = 3;
			PlayerPrefs.SetInt("DoubleCoins",PlayerPrefs.GetInt("DoubleCoins") + iGived);
		}
		else if(Btype == 3)
		{
			iGived = 10;
			PlayerPrefs.SetInt("DoubleCoins",PlayerPrefs.GetInt("DoubleCoins") + iGived);
		}
		UpdateSPText ();
		if (iGived == 1) 
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Double Coin";
		}
		else
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Double Coins";
		}
	}

	/// <summary>
	/// Grants 1, 3 or 10 extra lives by tier. ExtraLife is not among the four counters UpdateSPText
	/// shows, so no refresh follows.
	/// </summary>
	void GiveExtraLife(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = 1;
			PlayerPrefs.SetInt("ExtraLife",PlayerPrefs.GetInt("ExtraLife")+iGived);
		}
		else if(Btype == 2)
		{
			iGived = 3;
			PlayerPrefs.SetInt("ExtraLife",PlayerPrefs.GetInt("ExtraLife")+iGived);
		}
		else if(Btype == 3)
		{
			iGived = 10;
			PlayerPrefs.SetInt("ExtraLife",PlayerPrefs.GetInt("ExtraLife")+iGived);
		}
		if (iGived == 1) 
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Extra Life";
		}
		else
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Extra Lives";
		}	
	}

	/// <summary>
	/// High Jump rewards are stored under the Sneakers key, the same key BuySpecial increments for
	/// High Jump and SP1Text displays.
	/// </summary>
	void GiveHighJump(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = 1;
			PlayerPrefs.SetInt("Sneakers",PlayerPrefs.GetInt("Sneakers")+iGived);
		}
		else if(Btype == 2)
		{
			iGived = 3;
			PlayerPrefs.SetInt("Sneakers",PlayerPrefs.GetInt("Sneakers")+iGived);
		}
		else if(Btype == 3)
		{
			iGived = 5;
			PlayerPrefs.SetInt("Sneakers",PlayerPrefs.GetInt("Sneakers")+iGived);
		}
		UpdateSPText ();
		if (iGived == 1) 
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text + "\n" + iGived + " High Jump";
		}
		else
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text + "\n" + iGived + " High Jumps";
		}
	}

	/// <summary>
	/// Grants 1, 3 or 5 shields by tier.
	/// </summary>
	void GiveShield(int Btype)
	{
		int iGived = 0;
		if(Btype == 1)
		{
			iGived = 1;
			PlayerPrefs.SetInt("Shield",PlayerPrefs.GetInt("Shield")+iGived);
		}
		else if(Btype == 2)
		{
			iGived = 3;
			PlayerPrefs.SetInt("Shield",PlayerPrefs.GetInt("Shield")+iGived);
		}
		else if(Btype == 3)
		{
			iGived = 5;
			PlayerPrefs.SetInt("Shield",PlayerPrefs.GetInt("Shield")+iGived);
		}
		UpdateSPText ();
		if (iGived == 1) 
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Shield";
		}
		else
		{
			MysteryBoxItemsWonText.text = MysteryBoxItemsWonText.text+ "\n" + iGived + " Shields";
		}
	}

	void BuyChar()
	{
		// Index 0 is the free Boy character, so it has nothing to buy.
		if (currentCounter == 0) 
		{

		} 

		else if (currentCounter == 1)
		{

			int askedCost = int.Parse (cost.text);
			int userTotalCoins = PlayerPrefs.GetInt ("Coins");
			
			if (userTotalCoins >= askedCost) 
			{

				UpdateCoins(userTotalCoins - askedCost);

				// Girl set to 1 records ownership, so Character2 shows her as owned from then on.
				PlayerPrefs.SetInt("Girl", 1);

				BuyButton.SetActive(false);
				coinCost.SetActive (false);
				gemCost.SetActive (false);
				jailBars.SetActive(false);
				cost.text =""; 
				// Buying her also makes her the chosen character, the same way Character2 does for
				// an owned Girl.
				PlayerPrefs.SetInt ("BoyGirl", 1);
			} 

			else 
			{
			}	
		}
	}

	public void GoBackToStore()
	{
		BuyGemsPanel.SetActive (false);
		BuyGoldPanel.SetActive (false);
		
		// Re-reads both balances from PlayerPrefs rather than keeping the current label text.
		gemText.text = ""+ PlayerPrefs.GetInt("Gems");
		coinText.text = ""+ PlayerPrefs.GetInt ("Coins");
	}

	void BuySpecial()
	{

		// Each special power purchase adds one unit to its key, in the same index order as
		// SPower1..SPower4.
		if (currentCounter == 0) 
		{
			int askedCost = int.Parse (cost.text);
			int userTotalCoins = PlayerPrefs.GetInt ("Coins");
			
			if (userTotalCoins >= askedCost) 
			{
				UpdateCoins(userTotalCoins - askedCost);
				PlayerPrefs.SetInt("Sneakers", PlayerPrefs.GetInt("Sneakers") + 1);
			} 
			else 
			{
			}	
		} 

		else if (currentCounter == 1)
		{
			int askedCost = int.Parse (cost.text);
			int userTotalCoins = PlayerPrefs.GetInt ("Coins");
			
			if (userTotalCoins >= askedCost) 
			{
				UpdateCoins(userTotalCoins - askedCost);
				PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 1);

			} 
			else 
			{
			}
		}

		else if (currentCounter == 2)
		{
			int askedCost = int.Parse (cost.text);
			int userTotalCoins = PlayerPrefs.GetInt ("Coins");
			
			if (userTotalCoins >= askedCost) 
			{
				UpdateCoins(userTotalCoins - askedCost);
				PlayerPrefs.SetInt("HeadStart", PlayerPrefs.GetInt("HeadStart") + 1);
			} 
			else 
			{
			}
		}

		else if (currentCounter == 3)
		{
			int askedCost = int.Parse (cost.text);
			int userTotalCoins = PlayerPrefs.GetInt ("Coins");
			
			if (userTotalCoins >= askedCost) 
			{
				UpdateCoins(userTotalCoins - askedCost);
				PlayerPrefs.SetInt("DoubleCoins", PlayerPrefs.GetInt("DoubleCoins") + 1);
			} 
			else 
			{
			}
		}

		// Refreshes the counters after every purchase attempt, whether or not it succeeded.
		UpdateSPText ();
	}


	void UpdateSPText()
	{
		// The labels follow the special power order: SP1 High Jump (Sneakers), SP2 Shield, SP3
		// HeadStart, SP4 DoubleCoins.
		SP1Text.text = ""+ PlayerPrefs.GetInt ("Sneakers");
		SP2Text.text = ""+ PlayerPrefs.GetInt ("Shield");
		SP3Text.text = ""+ PlayerPrefs.GetInt ("HeadStart");
		SP4Text.text = ""+ PlayerPrefs.GetInt ("DoubleCoins");
	}

	public void OpenChestItemList()
	{
		// Shows the panel that lists box contents; CloseChestItemList hides it again.
		mysteryBoxListCan.SetActive (true);
	}

	public void CloseChestItemList()
	{
		mysteryBoxListCan.SetActive (false);
	}

	void ChangeToLocalText()
	{
		// Per-level values indexed by level-1; each language branch folds them into its magnet,
		// multiplier and frequency descriptions.
		int[] siMagnetTime = new int[7] {5,7,9,11,14,17,20};
		int[] siMultiplierValue = new int[7] {2,3,4,6,8,10,12};
		int[] siPowerUpFreq = new int[7]{1,2,3,4,6,8,10};


		// Chooses the text set by the stored Language code; any other or missing code falls
		// through to the English branch at the end.
		if (PlayerPrefs.GetString ("Language") == "FR") 
		{
			BronzeBoxContents = "Bronze Mystery Box" +
				" \n Vous obtiendrez une quelconque des éléments suivants" +
					" \n 1. 1000 - 3000 Gold " +
					"\n2. 1 - 5 Gems " +
					"\n3. 2x 500m Head Start " +
					"\n4. 1x Double Coins Power " +
					"\n5. 1x Extra Life " +
					"\n6. 1x High Jump " +
					"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n Vous obtiendrez deux des éléments suivants" +
					" \n 1. 5000 - 10000 Gold " +
					"\n2. 10 - 15 Gems " +
					"\n3. 5x 500m Head Start" +
					" \n4. 3x Double Coins Power " +
					"\n5. 3x Extra Life " +
					"\n6. 3x High Jump " +
					"\n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box "+
				"\n Vous obtiendrez trois des éléments suivants" +
					" \n 1. 20000 - 50000 Gold " +
					"\n2. 20 - 30 Gems " +
					"\n3. 10x 500m Head Start" +
					" \n4. 10x Double Coins Power " +
					"\n5. 10x Extra Life " +
					"\n6. 5x High Jump " +
					"\n7. 5x Shield";
			
			// Entry i describes upgrade level i+1; for example, entry 0 gives a 5 second magnet, a
			// multiplier of 2 and a frequency of 1.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power dure pendant " + siMagnetTime[i] + "secondes";
				multiplierUpgrades[i] = "Multiplier valeur est " + siMultiplierValue[i];
				powerFreqUpgrades[i] = "Power Ups fréquence est de " + siPowerUpFreq[i];
			}
			
			// Coin value descriptions are written out entry by entry rather than built from a
			// value table.
			coinValueUpdates[0] = "Les monnaies de bronze Seulement avec la valeur 1";
			coinValueUpdates[1] = "Les monnaies de bronze Seulement avec la valeur 2";
			coinValueUpdates[2] = "Les monnaies de bronze Seulement avec la valeur 3";
			coinValueUpdates[3] = "Silver Coins avec la valeur 4";
			coinValueUpdates[4] = "Silver Coins avec la valeur 6";
			coinValueUpdates[5] = "Pièces d'or d' une valeur de 8";
			coinValueUpdates[6] = "Pièces d'or d' une valeur de 10";

			// Each branch also sets the reward heading and the top-level price label.
			congText = "Félicitations! Vous avez";
			topLevelCostText = "Haut niveau";
		}

		else if (PlayerPrefs.GetString ("Language") == "FP") 
		{
			BronzeBoxContents = "Bronze Mystery Box" +
				" \n Makakatanggap ka ng kahit isa sa mga sumusunod na mga item" +
				" \n 1. 1000 - 3000 Gold " +
				"\n2. 1 - 5 Gems " +
				"\n3. 2x 500m Head Start " +
				"\n4. 1x Double Coins Power " +
				"\n5. 1x Extra Life " +
				"\n6. 1x High Jump " +
				"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n Makakatanggap ka ng anumang dalawa sa mga sumusunod na item" +
				" \n 1. 5000 - 10000 Gold " +
				"\n2. 10 - 15 Gems " +
				"\n3. 5x 500m Head Start " +
				"\n4. 3x Double Coins Power" +
				" \n5. 3x Extra Life " +
				"\n6. 3x High Jump" +
				" \n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box" +
				" \n Makakatanggap ka ng anumang tatlong mga sumusunod na mga item" +
				" \n 1. 20000 - 50000 Gold " +
				"\n2. 20 - 30 Gems " +
				"\n3. 10x 500m Head Start" +
				" \n4. 10x Double Coins Power "+
				"\n5. 10x Extra Life" +
				" \n6. 5x High Jump" +
				" \n7. 5x Shield";
			
			// Same level tables as the other branches, worded in this branch's language.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power tumatagal ng " + siMagnetTime[i] + "segundo";
				multiplierUpgrades[i] = "Multiplier halaga ay " + siMultiplierValue[i];
				powerFreqUpgrades[i] = "Power Ups frequency ay " + siPowerUpFreq[i];
			}
			
			coinValueUpdates[0] = "Tansong Barya lamang sa pamamagitan ng halaga ng 1";
			coinValueUpdates[1] = "Tansong Barya lamang sa pamamagitan ng halaga ng 2";
			coinValueUpdates[2] = "Tansong Barya lamang sa pamamagitan ng halaga ng 3";
			coinValueUpdates[3] = "Silver barya sa halaga ng 4";
			coinValueUpdates[4] = "Silver barya sa halaga ng  6";
			coinValueUpdates[5] = "Gold barya sa halaga 8";
			coinValueUpdates[6] = "Gold barya sa halaga 10";

			congText = "Congratulations Mo Na May";
			topLevelCostText = "Top Level";
			
		}

		else if (PlayerPrefs.GetString ("Language") == "SP") 
		{
			BronzeBoxContents = "Bronze Mystery Box" +
				" \n Obtendrá cualquiera de los siguientes elementos" +
					" \n 1. 1000 - 3000 Gold " +
					"\n2. 1 - 5 Gems " +
					"\n3. 2x 500m Head Start " +
					"\n4. 1x Double Coins Power " +
					"\n5. 1x Extra Life " +
					"\n6. 1x High Jump " +
					"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n Usted recibirá dos de los siguientes elementos" +
					" \n 1. 5000 - 10000 Gold " +
					"\n2. 10 - 15 Gems " +
					"\n3. 5x 500m Head Start " +
					"\n4. 3x Double Coins Power" +
					" \n5. 3x Extra Life" +
					" \n6. 3x High Jump" +
					" \n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box" +
				" \n Usted recibirá tres de los siguientes elementos" +
					" \n 1. 20000 - 50000 Gold " +
					"\n2. 20 - 30 Gems " +
					"\n3. 10x 500m Head Start" +
					" \n4. 10x Double Coins Power" +
					" \n5. 10x Extra Life " +
					"\n6. 5x High Jump" +
					" \n7. 5x Shield";
			
			// Same level tables, worded for this branch's language.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power tiene una duración de " + siMagnetTime[i] + "segundos";
				multiplierUpgrades[i] = "Valor Multiplier es " + siMultiplierValue[i];
				powerFreqUpgrades[i] = "Frecuencia Power Ups es "+ siPowerUpFreq[i];
			}
			
			coinValueUpdates[0] = "Monedas de bronce solamente con el valor 1";
			coinValueUpdates[1] = "Monedas de bronce solamente con el valor 2";
			coinValueUpdates[2] = "Monedas de bronce solamente con el valor 3";
			coinValueUpdates[3] = "Monedas de plata con valor de 4";
			coinValueUpdates[4] = "Monedas de plata con valor de 6";
			coinValueUpdates[5] = "Monedas de oro con valor de 8";
			coinValueUpdates[6] = "Gold Coins with value 10";

			congText = "Felicidades tienes";
			topLevelCostText = "Nivel superior";
			
		}
		
		else if (PlayerPrefs.GetString ("Language") == "KO") 
		{
			BronzeBoxContents = "Bronze Mystery Box" +
				" \n 다음 항목 중 하나를 얻을 것이다" +
					" \n 1. 1000 - 3000 Gold " +
					"\n2. 1 - 5 Gems " +
					"\n3. 2x 500m Head Start " +
					"\n4. 1x Double Coins Power " +
					"\n5. 1x Extra Life " +
					"\n6. 1x High Jump " +
					"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n 다음 항목 중 두 가지 를 얻을 것이다" +
					" \n 1. 5000 - 10000 Gold " +
					"\n2. 10 - 15 Gems " +
					"\n3. 5x 500m Head Start" +
					" \n4. 3x Double Coins Power" +
					" \n5. 3x Extra Life" +
					" \n6. 3x High Jump" +
					" \n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box"+
				" \n 다음 항목 중 세 가지 를 얻을 것이다" +
					" \n 1. 20000 - 50000 Gold " +
					"\n2. 20 - 30 Gems " +
					"\n3. 10x 500m Head Start" +
					" \n4. 10x Double Coins Power" +
					" \n5. 10x Extra Life" +
					" \n6. 5x High Jump" +
					" \n7. 5x Shield";
			
			// Same level tables, worded for this branch's language.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power " + siMagnetTime[i] + " 초 동안 지속";
				multiplierUpgrades[i] = "Multiplier 값은 " + siMultiplierValue[i];
				powerFreqUpgrades[i] = "Power Ups 주파수는 "+ siPowerUpFreq[i];
			}
			
			coinValueUpdates[0] = "값만 1 청동 동전";
			coinValueUpdates[1] = "값만 2 청동 동전";
			coinValueUpdates[2] = "값만 3 청동 동전";
			coinValueUpdates[3] = "값 4 와 실버 동전";
			coinValueUpdates[4] = "값 6 와 실버 동전";
			coinValueUpdates[5] = "값 8 금화";
			coinValueUpdates[6] = "값 10 금화";

			congText = "당신은 가지고 축하";
			topLevelCostText = "최상위";
			
		}

		else if (PlayerPrefs.GetString ("Language") == "CH") 
		{
			BronzeBoxContents = "Bronze Mystery Box" +
				" \n 您将获得以下任意一项" +
					" \n 1. 1000 - 3000 Gold " +
					"\n2. 1 - 5 Gems " +
					"\n3. 2x 500m Head Start " +
					"\n4. 1x Double Coins Power " +
					"\n5. 1x Extra Life " +
					"\n6. 1x High Jump " +
					"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n 你会得到任意两个下列项目" +
					" \n 1. 5000 - 10000 Gold " +
					"\n2. 10 - 15 Gems " +
					"\n3. 5x 500m Head Start" +
					" \n4. 3x Double Coins Power" +
					" \n5. 3x Extra Life" +
					" \n6. 3x High Jump" +
					" \n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box"+
				" \n 你会得到任何以下三个项目" +
					" \n 1. 20000 - 50000 Gold " +
					"\n2. 20 - 30 Gems " +
					"\n3. 10x 500m Head Start" +
					" \n4. 10x Double Coins Power" +
					" \n5. 10x Extra Life" +
					" \n6. 5x High Jump" +
					" \n7. 5x Shield";
			
			// Same level tables, worded for this branch's language.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power 持续 " + siMagnetTime[i] + " 秒";
				multiplierUpgrades[i] = "Multiplier 值为 " + siMultiplierValue[i];
				powerFreqUpgrades[i] = "Power Ups 频率为 "+ siPowerUpFreq[i];
			}
			
			coinValueUpdates[0] = "青铜钱币只值 1";
			coinValueUpdates[1] = "青铜钱币只值 2";
			coinValueUpdates[2] = "青铜钱币只值 3";
			coinValueUpdates[3] = "银币值为 4";
			coinValueUpdates[4] = "银币值为 6";
			coinValueUpdates[5] = "金币与价值 8";
			coinValueUpdates[6] = "金币与价值 10";

			congText = "恭喜你有";
			topLevelCostText = "最高级别";
			
		}

		else if (PlayerPrefs.GetString ("Language") == "JP") 
		{
			BronzeBoxContents = "Bronze Mystery Box" +
				" \n あなたは、次のいずれかを取得します" +
					" \n 1. 1000 - 3000 Gold " +
					"\n2. 1 - 5 Gems " +
					"\n3. 2x 500m Head Start " +
					"\n4. 1x Double Coins Power " +
					"\n5. 1x Extra Life " +
					"\n6. 1x High Jump " +
					"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n あなたは、次の各号のいずれか 2 を取得します" +
					" \n 1. 5000 - 10000 Gold " +
					"\n2. 10 - 15 Gems " +
					"\n3. 5x 500m Head Start" +
					" \n4. 3x Double Coins Power " +
					"\n5. 3x Extra Life " +
					"\n6. 3x High Jump " +
					"\n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box"+
				" \n あなたは、次の各号のいずれか 3 を取得します" +
					" \n 1. 20000 - 50000 Gold " +
					"\n2. 20 - 30 Gems " +
					"\n3. 10x 500m Head Start" +
					" \n4. 10x Double Coins Power " +
					"\n5. 10x Extra Life " +
					"\n6. 5x High Jump " +
					"\n7. 5x Shield";
			
			// Same level tables; this wording also adds a trailing word after the multiplier
			// value.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power " + siMagnetTime[i] + " 秒持続します";
				multiplierUpgrades[i] = "Multiplier 値は " + siMultiplierValue[i] + " です";
				powerFreqUpgrades[i] = "Power Ups 周波数は "+ siPowerUpFreq[i];
			}
			
			coinValueUpdates[0] = "唯一の値 1 を持つブロンズコイン";
			coinValueUpdates[1] = "唯一の値 2 を持つブロンズコイン";
			coinValueUpdates[2] = "唯一の値 3 とブロンズコイン";
			coinValueUpdates[3] = "値 4 シルバーコイン";
			coinValueUpdates[4] = "値 6 シルバーコイン";
			coinValueUpdates[5] = "値 8 ゴールドコイン";
			coinValueUpdates[6] = "値 10 ゴールドコイン";

			congText = "あなたが持っているおめでとう";
			topLevelCostText = "トップレベル";
			
		}

		else
		{
			// The default text set, used for any language code not matched above.
			BronzeBoxContents = "Bronze Mystery Box"+
				" \n You will get any one of the following items" +
					" \n 1. 1000 - 3000 Gold " +
					"\n2. 1 - 5 Gems " +
					"\n3. 2x 500m Head Start " +
					"\n4. 1x Double Coins Power " +
					"\n5. 1x Extra Life " +
					"\n6. 1x High Jump " +
					"\n7. 1x Shield"; 
			
			SilverBoxContents = "Silver Mystery Box" +
				" \n You will get any two of the following items" +
					" \n 1. 5000 - 10000 Gold " +
					"\n2. 10 - 15 Gems " +
					"\n3. 5x 500m Head Start "+
					"\n4. 3x Double Coins Power" +
					" \n5. 3x Extra Life" +
					" \n6. 3x High Jump" +
					" \n7. 3x Shield";
			
			GoldBoxContents = "Gold Mystery Box"+
				" \n You will get any three of the following items" +
					" \n 1. 20000 - 50000 Gold " +
					"\n2. 20 - 30 Gems " +
					"\n3. 10x 500m Head Start" +
					" \n4. 10x Double Coins Power" +
					" \n5. 10x Extra Life" +
					" \n6. 5x High Jump" +
					" \n7. 5x Shield";

			// Builds the seven English level descriptions, pairing entry i with level i+1.
			for(int i = 0; i < 7; i++)
			{
				magnetUpgrades[i] = "Magnet Power lasts for " + siMagnetTime[i] + " secs";
				multiplierUpgrades[i] = "Multiplier value is " + siMultiplierValue[i];
				powerFreqUpgrades[i] = "Power Ups frequency is " + siPowerUpFreq[i];
			}

			coinValueUpdates[0] = "Bronze Coins only with the value 1";
			coinValueUpdates[1] = "Bronze Coins only with the value 2";
			coinValueUpdates[2] = "Bronze Coins only with the value 3";
			coinValueUpdates[3] = "Silver Coins with value 4";
			coinValueUpdates[4] = "Silver Coins with value 6";
			coinValueUpdates[5] = "Gold Coins with value 8";
			coinValueUpdates[6] = "Gold Coins with value 10";
			
			congText = "Congratulations You Have Got";
			topLevelCostText = "Top Level";
		}

	}
}
