using UnityEngine;
using System.Collections.Generic;

public class CoinsPrefabScript : MonoBehaviour {

	/// <summary>
	/// This is the parent script for the CoinsPrefab
	/// This prefab contains all the Coins pattern stuff
	/// </summary>
	public List <GameObject> childCoins;
	public Material bronzet, silvert, goldt;
	public int bronzeVal, silverVal, goldVal, coinLev = 1, touched;
	Scores sc;
	/// <summary>
	/// Count of childCoins entries, tallied once in Awake, including entries that lack a Coins
	/// component. EndOfLine compares touched against half of it.
	/// </summary>
	int ch;

	void Awake()
	{
		sc = GameObject.FindGameObjectWithTag ("GameController").GetComponent<Scores>();
		// Must run before the loop below, which copies the value fields into each coin.
		SetItNow ();
		bool aa = false;
		foreach (GameObject g in childCoins) {
			ch++;
			Coins c = g.GetComponent<Coins> ();
			if (c != null) {
				c.anim = c.gameObject.GetComponent<Animator> ();
				// aa flips for each coin that has a Coins component, so those coins alternate
				// between the acn and ac90 controllers, starting with acn.
				if (!aa) {
					c.anim.runtimeAnimatorController = sc.acn;
					aa = !aa;
				} else {
					c.anim.runtimeAnimatorController = sc.ac90;
					aa = !aa;
				}
				c.bronze = bronzet;
				c.silver = silvert;
				c.gold = goldt;
				c.bronzeVal = bronzeVal;
				c.silverVal = silverVal;
				c.goldVal = goldVal;
				c.coinLev = coinLev;
				c.curLev = 1;
				c.cps = this;
			}
		}
	}

	void SetItNow()
	{
		// A missing key returns 0. Any value outside 1 to 7 matches no branch, so the
		// inspector-set values stay in place.
		int level = PlayerPrefs.GetInt ("CoinValue");
		if (level == 1) {
			bronzeVal = 1;
			silverVal = 0;
			goldVal = 0;
			coinLev = 1;
		} else if(level == 2) {
			bronzeVal = 2;
			silverVal = 0;
			goldVal = 0;
			coinLev = 1;
		} else if(level == 3) {
			bronzeVal = 3;
			silverVal = 0;
			goldVal = 0;
			coinLev = 1;
		} else if(level == 4) {
			bronzeVal = 3;
			silverVal = 4;
			goldVal = 0;
			coinLev = 2;
		} else if(level == 5) {
			bronzeVal = 3;
			silverVal = 6;
			goldVal = 0;
			coinLev = 2;
		} else if(level == 6) {
			bronzeVal = 3;
			silverVal = 6;
			goldVal = 8;
			coinLev = 3;
		} else if(level == 7) {
			bronzeVal = 3;
			silverVal = 6;
			goldVal = 10;
			coinLev = 3;
		}
	}

	void OnEnable()
	{
		// EndOfLine deactivates this object, so each re-enable resets the count and reactivates
		// any child left inactive.
		touched = 0;
		foreach (GameObject g in childCoins) {
			g.SetActive (true);
		}
	}

	/// <summary>
	/// Player reached the end of the coin line
	/// </summary>
	public void EndOfLine()
	{
		// This is integer division: with ch of 5 the threshold is 2, so touching 0 or 1 coins
		// counts as a miss.
		if(touched < ch / 2)
		{
			sc.CoinsMissed ();
		}
		gameObject.SetActive (false);
	}
}
