/*
 * Fills the pause panel and the level-complete panel with the current level's objectives, using
 * labels in the language chosen in PlayerPrefs. Awake picks those labels and caches the Scores
 * component and the player's RunningC. Paused and LevelUp each read the level number from
 * PlayerPrefs "LevNo" and ask LevelsParams for a LevelDetails. They then fill up to four text
 * slots, one per objective, and blank the slots the level doesn't use. ChangeToExact turns an item
 * key and a count into a display word, and both panels read num and sc.noOfCollec by the same
 * index as name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parallel arrays: name[i] is an item key or "HighScore", and num[i] is that objective's target.
/// Only the first four entries are shown.
/// </summary>
public class LevelDetails
{
	public int[] num;
	public string[] name;
}

public class LevelUpAndPauseCanvas : MonoBehaviour {

	/// <summary>
	/// Level-complete texts, one per objective slot, written by LevelUp.
	/// </summary>
	public Text ObT1;
	public Text ObT2;
	public Text ObT3;
	public Text ObT4;

	/// <summary>
	/// Pause-panel texts, one per objective slot, written by Paused.
	/// </summary>
	public Text ObTp1;
	public Text ObTp2;
	public Text ObTp3;
	public Text ObTp4;

	/// <summary>
	/// Per-slot tick boxes, shown only for slots that hold an objective.
	/// </summary>
	public GameObject TickB;
	public GameObject TickB1;
	public GameObject TickB2;
	public GameObject TickB3;
	
	/// <summary>
	/// Per-slot tick marks, shown when that objective is met.
	/// </summary>
	public GameObject Tick;
	public GameObject Tick1;
	public GameObject Tick2;
	public GameObject Tick3;

	Scores sc;

	RunningC player;
	public GameObject StartPanel;

	/// <summary>
	/// English defaults, which LanguageSetup overwrites in Awake.
	/// </summary>
	private string collectText = "Collect";
	private string GetATotal = "Get a Total Score of";
	private string coins = "Coins";
	private string stars = "Stars";
	private string star = "Star";
	private string Diamond = "Diamond";
	private string Diamonds = "Diamonds";
	private string Ring = "Ring";
	private string Rings = "Rings";
	private string BronzeCrowns = "Bronze Crowns";
	private string BronzeCrown = "Bronze Crown";
	private string Necklaces = "Necklaces";
	private string Necklace = "Necklace";
	private string CashSack = "Cash Sack";
	private string CashSacks = "Cash Sacks";
	private string SilverCrown = "Silver Crown";
	private string SilverCrowns = "Silver Crowns";
	private string GoldCrown = "Gold Crown";
	private string GoldCrowns = "Gold Crowns";
	private string Watch = "Watch";
	private string Watches = "Watches";
	
	private string totalScoreIsLang = "Total Score is: ";


	// Use this for initialization
	void Awake () {
		// Runs first so the labels are set before any panel reads them. The language is read only
		// here, so a later change in PlayerPrefs takes effect only after Awake runs again.
		LanguageSetup ();
		sc = GetComponent<Scores> ();
		// Needs Scores and GameController on this same GameObject, and a RunningC on
		// GameController.player1.
		player = GetComponent<GameController> ().player1.GetComponent<RunningC>();
	}

	public void StartGame()
	{
		StartPanel.SetActive (false);
		// Sets the time scale to 1 so gameplay runs again after the start panel closes.
		Time.timeScale = 1;
		player.Restart ();
	}
	
	public void Paused()
	{
		int lev = PlayerPrefs.GetInt ("LevNo");
		LevelDetails l1 = GetComponent<LevelsParams>().LevelPars(lev);

		// Clears all four marks first so marks from an earlier pause don't carry over.
		Tick.SetActive (false);Tick1.SetActive (false);Tick2.SetActive (false);Tick3.SetActive (false);

		if(l1.name.Length>0){
			// "HighScore" is checked only in the first slot. In slots 2 to 4 that key would reach
			// ChangeToExact and get an empty label.
			if(l1.name[0].ToString().Equals("HighScore")){
				ObTp1.text = GetATotal+l1.num[0];
				// A target of 500 with a player score of 620 gives 500 <= 620, so the mark shows.
				if(l1.num[0]<=player.Score){Tick.SetActive (true);}
			}
			else{
				// With name "ring" and num 3 this reads "Collect 3 Rings".
				ObTp1.text = collectText+" "+ l1.num[0]+" "+ChangeToExact(l1.name[0].ToString(), l1.num[0]);
				TickB.SetActive (true);
				// noOfCollec holds the count still to collect, so the mark appears once it reaches
				// zero or less.
				if(sc.noOfCollec[0]<=0){Tick.SetActive (true);}
			}
		}
		else{
			ObTp1.text = "";
			TickB.SetActive (false);
		}

		if(l1.name.Length>1){
			ObTp2.text = collectText+" "+ l1.num[1]+" "+ChangeToExact(l1.name[1].ToString(), l1.num[1]);
			TickB1.SetActive (true);
			if(sc.noOfCollec[1]<=0){Tick1.SetActive (true);}
		}
		else{
			ObTp2.text = "";
			TickB1.SetActive (false);
		}

		if(l1.name.Length>2){ObTp3.text = collectText+" "+ l1.num[2]+" "+ChangeToExact(l1.name[2].ToString(), l1.num[2]);
			TickB2.SetActive (true);
			if(sc.noOfCollec[2]<=0){Tick2.SetActive (true);}
		}
		else{
			ObTp3.text = "";
			TickB2.SetActive (false);
		}

		if(l1.name.Length>3){ObTp4.text = collectText+" "+ l1.num[3]+" "+ChangeToExact(l1.name[3].ToString(), l1.num[3]);
			TickB3.SetActive (true);
			if(sc.noOfCollec[3]<=0){Tick3.SetActive (true);}
		}
		else{
			ObTp4.text = "";
			TickB3.SetActive (false);
		}
	}

	public void LevelUp()
	{
		int lev = PlayerPrefs.GetInt ("LevNo");
		LevelDetails l1 = GetComponent<LevelsParams>().LevelPars(lev);

		// Slot 1 shows either the player's score or the count collected so far for that item.
		if(l1.name.Length>0){
			if(l1.name[0].ToString().Equals("HighScore")){
				ObT1.text = totalScoreIsLang+player.Score;
			}
			else
				ObT1.text = ChangeToExact(l1.name[0].ToString(), l1.num[0])+" : "+ (l1.num[0]-sc.noOfCollec[0]);
		}
		else{
			ObT1.text = "";
		}

		if(l1.name.Length>1){
			// Collected count = target minus remaining. With num 10 and noOfCollec 4 this gives
			// "Coins : 6" in English.
			ObT2.text = ChangeToExact(l1.name[1].ToString(), l1.num[1])+" : "+ (l1.num[1]-sc.noOfCollec[1]);
		}
		else{
			ObT2.text = "";
		}

		if(l1.name.Length>2){ObT3.text = ChangeToExact(l1.name[2].ToString(), l1.num[2])+" : "+ (l1.num[2]-sc.noOfCollec[2]);}
		else{
			ObT3.text = "";
		}
		if(l1.name.Length>3){ObT4.text = ChangeToExact(l1.name[3].ToString(), l1.num[3])+" : "+ (l1.num[3]-sc.noOfCollec[3]);}
		else{
			ObT4.text = "";
		}
	}

	/// <summary>
	/// Matches exact, case-sensitive keys: "Coin" is capitalised while the others are lower-case. A
	/// count of exactly 1 gives the singular and any other count, 0 included, gives the plural. The
	/// cash amounts and the gold brick names are fixed and not localised. Any unknown key returns
	/// an empty string, which leaves the panel with just the number.
	/// </summary>
	public string ChangeToExact(string name, int amo)
	{
		if(name.Equals("Coin")) return coins; 
		// The singular/plural choice checks the target count from LevelDetails, not how many the
		// player has collected.
		if(name.Equals("star")) {if(amo==1)return star; else return stars;}
		if(name.Equals("cash100")) return "$100"; 
		if(name.Equals("cash500")) return "$500"; 
		if(name.Equals("cash1000")) return "$1000";
		if(name.Equals("ring")) {if(amo==1)return Ring; else return Rings;} 
		if(name.Equals("necklace")) {if(amo==1)return Necklace; else return Necklaces;} 
		if(name.Equals("crownB")) {if(amo==1)return BronzeCrown; else return BronzeCrowns;} 
		if(name.Equals("crownS")) {if(amo==1)return SilverCrown; else return SilverCrowns;} 
		if(name.Equals("crownG")) {if(amo==1)return GoldCrown; else return GoldCrowns;} 
		if(name.Equals("goldBrick")) {if(amo==1)return "Gold Brick";else return "Gold Bricks"; }
		if(name.Equals("watch")) {if(amo==1)return Watch;else return Watches;}
		if(name.Equals("cashBag")){if(amo==1)return CashSack; else return CashSacks;}
		if(name.Equals("diamond")){if(amo==1)return Diamond; else return Diamonds;}
		
		return string.Empty;
	}

	/// <summary>
	/// Compares PlayerPrefs "Language" with the codes FR, FP, SP, KO, CH and JP. Each matching
	/// branch overwrites the label fields with that language's text.
	/// </summary>
	private void LanguageSetup()
	{
		if(PlayerPrefs.GetString ("Language") == "FR"){
			
			collectText = "Collecte";
			GetATotal = "Obtenez un score total de";
			coins = "la monnaie";
			stars = "Étoiles";
			star = "la vedette";
			Diamond = "Diamant";
			Diamonds = "Diamonds";
			Ring = "Bague";
			Rings = "Anneaux";
			BronzeCrowns = "Couronnes de bronze";
			BronzeCrown = "couronne Bronze";
			Necklaces = "Colliers";
			Necklace = "Collier";
			CashSack = "Argent comptant Sack";
			CashSacks = "Argent comptant Sacks" ;
			SilverCrown = "Silver Crown";
			SilverCrowns = "Couronnes argent";
			GoldCrown = "Gold Crown";
			GoldCrowns = "Couronnes d'or";
			Watch = "Regarder";
			Watches = "Montres";
			totalScoreIsLang = "Score total est: ";
		}
		else if(PlayerPrefs.GetString ("Language") == "FP"){
			collectText = "Kolektahin";GetATotal = "Kumuha ng isang Buong ng Kalidad ng";coins = "mga barya";star = "Star";stars = "Stars";Diamond = "ng brilyante";
			Diamonds = "Diamonds";Ring = "Ring";Rings = "Rings";BronzeCrowns = "Bronze Crowns";BronzeCrown = "Bronze Korona";
			Necklaces = "Necklaces";Necklace = "kuwintas";CashSack = "Cash sako";CashSacks = "Cash Sacks" ;SilverCrown = "Silver Crown";
			SilverCrowns = "Silver Korona";GoldCrown = "Gold Crown";GoldCrowns = "Gold Korona";Watch = "Watch";Watches = "Mga Relo";
			totalScoreIsLang = "Kabuuang Score ay: ";
		}
		else if(PlayerPrefs.GetString ("Language") == "SP"){collectText = "Recoger";GetATotal = "Obtener una puntuación total de";coins = "Monedas";star = "estrella";stars = "estrellas";Diamond = "Diamante";
			Diamonds = "Diamantes";Ring = "anillo"; Rings = "Anillos";BronzeCrowns = "Las coronas de bronce";BronzeCrown = "Bronce Corona";
			Necklaces = "neclaces";Necklace = "Neclace";CashSack = "Efectivo Saco";CashSacks = "Efectivo Sacos";SilverCrown = "Corona de Plata";
			SilverCrowns = "coronas de plata";GoldCrown = "Corona dorada";GoldCrowns = "Gold Korona";Watch = "Mirar";Watches = "Relojes";
			totalScoreIsLang = "Puntuación total es: ";
		}
		else if(PlayerPrefs.GetString ("Language") == "KO"){collectText = "모으다";GetATotal = "의 총 점수를 얻을";coins = "동전";star = "별";stars = "별";
			Diamond = "다이아 패 한 벌";Diamonds = "다이아 패 한 벌";Ring = "반지";Rings = "반지";BronzeCrowns = "청동 크라운";
			BronzeCrown = "청동 크라운";Necklaces = "목걸이";Necklace = "목걸이";CashSack = "현금 자루";CashSacks = "현금 자루";
			SilverCrown = "실버 크라운";SilverCrowns = "실버 크라운";GoldCrown = "골드 크라운";GoldCrowns = "골드 크라운";Watch = "손목 시계";
			Watches = "시계";totalScoreIsLang = "총 점수 는: ";
		}
		else if(PlayerPrefs.GetString ("Language") == "CH"){collectText = "收集";GetATotal = "获得总成绩";coins = "硬币";stars = "明星";star = "별";
			Diamond = "钻石";Diamonds = "钻石்";Ring = "戒指";Rings = "戒指";BronzeCrowns = "铜冠";BronzeCrown = "铜冠";
			Necklaces = "项链";Necklace = "项链";CashSack = "现金袋";CashSacks = "现金袋";SilverCrown = "银冠";
			SilverCrowns = "银冠";GoldCrown = "金皇冠";GoldCrowns = "金皇冠";Watch = "看";Watches = "手表";
			totalScoreIsLang = "总得分是: ";
		}
		else if(PlayerPrefs.GetString ("Language") == "JP"){collectText = "収集";GetATotal = "の合計スコアを取得します。";coins = "コイン";stars = "スター";star = "スター";Diamond = "ダイヤモンド";
			Diamonds = "ダイヤモンド";Ring = "リング";Rings = "リング";BronzeCrowns = "ブロンズ冠";BronzeCrown = "ブロンズ冠";
			Necklaces = "ネックレス";Necklace = "ネックレス";CashSack = "現金袋";CashSacks = "現金袋";SilverCrown = "シルバークラウン";
			SilverCrowns = "シルバークラウン";GoldCrown = "ゴールドクラウン";GoldCrowns = "ゴールドクラウン";Watch = "ウオッチ";
			Watches = "ウオッチ";totalScoreIsLang = "合計スコアは: ";
		}
		else{
			// These values match the field initialisers, so English output is the same whether or
			// not this branch runs.
			collectText = "Collect";GetATotal = "Get a Total Score of";coins = "Coins";star = "Star";stars = "Stars";Diamond = "Diamond";
			Diamonds = "Diamonds";Ring = "Ring";Rings = "Rings";BronzeCrowns = "Bronze Crowns";BronzeCrown = "Bronze Crown";
			Necklaces = "Necklaces";Necklace = "Necklace";CashSack = "Cash Sack";CashSacks = "Cash Sacks";SilverCrown = "Silver Crown";
			SilverCrowns = "Silver Crowns";GoldCrown = "Gold Crown";GoldCrowns = "Gold Crowns";Watch = "Watch";Watches = "Watches";
			totalScoreIsLang = "Total Score is: ";
		}
	}
}
