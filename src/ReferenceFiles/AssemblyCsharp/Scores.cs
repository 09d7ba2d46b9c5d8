/*
 * Keeps the running score and the level's remaining collectable targets, counts misses toward a
 * star rating, and ends the level once every target count is zero or below. Restart sets up the
 * targets and the star thresholds. The pickup and miss methods then lower those counts or add
 * misses, and call CheckForCom or CheckForStars. noOfCollec and nameOfCollec are parallel arrays
 * matched by index and by name string. A "HighScore" target is polled by a coroutine against the
 * player's score. On completion the code sets player.gameOver, passes the star count to the
 * player's GameComplete coroutine and calls LevelUp.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Scores : CollectablesNames {

	public Text scTxt;
	public int multiplier=1;
	public int score;
	public Animator anim;
	public RuntimeAnimatorController acn;
	public RuntimeAnimatorController ac90;
	RunningC player;
	int levNo;

	public GameObject[] stars;
	public GameObject[] starBarStars;
	public int[] noOfCollec;
	string[] nameOfCollec;

	int valOfCoins=1;
	LevelUpAndPauseCanvas levUp;
	public GameObject CollectedBG;
	public Text Collected;

	public GameObject starBar;
	public Image starFiller;
	int stat =3;
	float refVal = 0;
	int totalItems;
	int missed;
	int star3;
	int star2;

	AudioSource audioS;
	bool playSound;
	// Use this for initialization
	void Awake () {
		CollectedBG.SetActive (false);
		levUp = GetComponent<LevelUpAndPauseCanvas> ();
		player = GetComponent<GameController> ().player1.GetComponent<RunningC>();
		anim = player.CoinCollectionAnim;
		// Loads every digit glyph into the font texture, then resets the text to zero.
		scTxt.text = "0123456789";
		scTxt.font.RequestCharactersInTexture (scTxt.text);
		scTxt.text = "0";

		starBar.SetActive (false);

		// A stored Sound value of 1 turns sound off, and audioS is only looked up when sound is
		// on.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
						playSound = false;
				} else {
						audioS = GameObject.FindGameObjectWithTag ("Sounds1").GetComponent<AudioSource> ();
						playSound = true;
				}
	}
	
	public void Restart(int[] num,string[] name)
	{
		Time.timeScale=1;
		levNo = GameController.levelNo;
		noOfCollec = num;
		nameOfCollec = name;
		missed = 0;
		totalItems = 0;
		StopCoroutine("CheckForScore");
		// The loop stops at a "HighScore" entry, so later entries add nothing to totalItems. Coins
		// count as one item per 15, so 45 coins add 3.
		for (int i=0;i<name.Length;i++)
		{
			if(name[i].Equals("HighScore"))
				{
				StartCoroutine("CheckForScore", i);
				break;
				}
			if(name[i].Equals("Coin"))
			{
			totalItems+=noOfCollec[i]/15;
			}
			else{
			totalItems+=noOfCollec[i];
			}
		}

		foreach (GameObject sta in starBarStars) {
			sta.SetActive (false);		
				}

		if (levNo > 0) {
			starBar.SetActive (true);		
				} else {
			starBar.SetActive (false);
				}

		stat = 3;

		// Integer maths: 10 items give star3 = 3, star2 = 6 and refVal = 1/6, so the filler
		// empties as missed rises to 6.
		star3 = 20 * totalItems / 100 + 1;
		star2 = star3*2;
		refVal = 1f / star2;
		starFiller.fillAmount = 1f;
		
		CheckForStars ();

		for(int i=0;i<stars.Length;i++)
		{
			stars[i].SetActive(true);
		}


		for(int i=0;i<nameOfCollec.Length;i++)
		{
			Collected.text+=levUp.ChangeToExact(nameOfCollec[i].ToString(),1);
		}

		// Loads the glyphs for the item names, for "s" and for the digits used in later messages.
		Collected.text += "s0123456789";
		Collected.font.RequestCharactersInTexture (Collected.text);

	}

	public void CoinTaken(int coin)
	{
		anim.Play ("CoinCollectAnim");
		score+=coin*multiplier;
		scTxt.text = string.Empty+score;
		if (playSound) {
						audioS.Play ();		
				}
		// Coin targets are only tracked on levels 1 to 10 and 41 to 50. On other levels only the
		// score changes.
		if((levNo>0 && levNo <11 )|| (levNo> 40 && levNo < 51)){
			for (int i=0;i<noOfCollec.Length;i++)
			{	
			if(nameOfCollec[i].ToString().Equals("Coin"))
			{
				noOfCollec[i]-=coin*multiplier;
				CheckForCom();
				break;
			}
			
		}
						}
		
	}

	public void CollectableCollected(collectableItems c)
	{
			for (int i=0;i<noOfCollec.Length;i++)
		{
			if(c.ToString().Equals(nameOfCollec[i]))
			{
				int c1=0;
				LevelDetails levDet;
				// c1 is the level's starting count for this item. With a target of 5 and 2 left,
				// the message reads "3 ... collected."
				levDet = GetComponent<LevelsParams>().LevelPars(levNo);
				for(int j=0;j<levDet.name.Length;j++)
				{
					if(c.ToString().Equals(levDet.name[j].ToString()))
					{
						c1=levDet.num[j];
					}
				}

				noOfCollec[i]--;
				Collected.text=(c1-noOfCollec[i])+ " " + levUp.ChangeToExact(nameOfCollec[i].ToString(),(c1-noOfCollec[i])) + " collected.";
				// Restarting the coroutine keeps the background up for a full second after the
				// latest pickup.
				StopCoroutine("FlashBG");
				StartCoroutine("FlashBG");
				CheckForCom();
				break;
			}
		}
	}

	public void CollectableMissed(collectableItems c)
	{
		for (int i=0;i<noOfCollec.Length;i++)
		{
			if(c.ToString().Equals(nameOfCollec[i]))
			{
				// A miss only counts while that target is still unmet.
				if(noOfCollec[i]>0){
				missed++;
				}
				CheckForStars();
				break;
			}
		}


	}

	public void CoinsMissed()
	{
		if((levNo>0 && levNo <11 )|| (levNo> 40 && levNo < 51)){
		for (int i=0;i<noOfCollec.Length;i++)
		{	
			if(nameOfCollec[i].ToString().Equals("Coin"))
			{
				if(noOfCollec[i]>0){
					missed++;
				}
				CheckForStars();
				break;
			}
			
		}
						}
	}


	IEnumerator FlashBG(){
		
		CollectedBG.SetActive (true);
		yield return  new WaitForSeconds(1.0f);
		CollectedBG.SetActive (false);

	}

	void CheckForCom()
	{
		
		bool comp = true;
		for (int i=0;i<noOfCollec.Length;i++)
		{
			if(noOfCollec[i]>0)
			{
				comp=false;
				break;
			}
			
		}

		if (comp)
						if (!player.gameOver) {
								player.gameOver = true;
								StopCoroutine ("CheckForScore");
								player.StartCoroutine ("GameComplete", CalcStars ());
								levUp.LevelUp ();
						}
	}

	void CheckForStars()
	{
		// stat only moves down, by at most one step per call.
		if (stat == 3) {

						if ( missed >= star3) {
								stat = 2;
								starBarStars[0].SetActive(true);
						}
		} else if (stat == 2) {
		
						if (missed >= star2) {
								stat = 1;
								starBarStars[0].SetActive(true);
								starBarStars[1].SetActive(true);
						}
				}


		// With star2 = 6 and missed = 3, the fill is 0.5.
		starFiller.fillAmount = refVal * (star2 - missed);

	}

	/// <summary>
	/// Hides the first stat entries of stars and returns stat.
	/// </summary>
	int CalcStars()	
	{

		for (int i=0;i<stat;i++) {
						stars [i].SetActive (false);		
				}
		return stat;
	}

	IEnumerator CheckForScore(int sc)
	{
		
		float ti = 5f;
		
		while (true) {
			yield return new WaitForSeconds (ti);
			
						if ((int)player.Score >= noOfCollec [sc]) {
			
								noOfCollec [sc] = 0;
								CheckForCom ();
								break;
						
			
						}
						
						if (ti > 0.1f) {
								ti = (((int)player.Score) - noOfCollec [sc]) / 20;
								if (ti < 0.1f) {
									ti = 0.1f;	
								}
						}
			
				}

	}
}
