/*
 * Maps a level number to a LevelDetails holding two parallel arrays: counts in num and item names
 * in name, where num[i] belongs to name[i]. LevelPars picks one fixed pair of arrays through an
 * if/else chain on ln. Most names come from calling ToString on members of collectableItems,
 * inherited from CollectablesNames, beside the literal strings "Coin" and "HighScore". Every
 * branch builds both arrays at the same length, two to four entries. Any ln not matched from 1 to
 * 49 falls into the last else and gets the level-50 table.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsParams : CollectablesNames {

	/// <summary>
	/// Does no work, because LevelPars builds every array inside the call and this class sets up no
	/// fields of its own.
	/// </summary>
	public LevelsParams (){
	
	}

	/// <summary>
	/// Returns a new LevelDetails on each call, with arrays created inside that call, so a caller
	/// that changes one result does not change what a later call returns.
	/// </summary>
	public LevelDetails LevelPars (int ln){
		// Filled only after the chain below has picked both arrays.
		LevelDetails ld = new LevelDetails();	
		// ns and names are assigned in every branch, including the final else, so both are
		// definitely assigned by the time they are stored in ld.
		int[] ns;
		string[] names;

		// Levels 1 to 3 have two entries, coins then stars; for example, ln = 3 yields num {150,
		// 2} with name {"Coin", "star" item}.
		if (ln == 1) {
			// The coin count at index 0 rises by 50 per level, from 50 at level 1 to 500 at level
			// 10.
			ns = new int[2] {
				50	,	1	
			};
			names = new string[2] {
				"Coin"	,	collectableItems.star.ToString()
			};
		} else if (ln == 2) {
			ns = new int[2] {
				100	,	1	
			};
			names = new string[2] {
				"Coin"	,	collectableItems.star.ToString()
			};
		} else if (ln == 3) {
			ns = new int[2] {
				150	,	2	
			};
			names = new string[2] {
				"Coin"	,	collectableItems.star.ToString()
			};
		} else if (ln == 4) {
			// From level 4 a third entry, cash100, is appended after coins and stars.
			ns = new int[3] {
				200	,	2	,	1
			};
			names = new string[3] {
				"Coin"	,	collectableItems.star.ToString(),	collectableItems.cash100.ToString()
			};
		} else if (ln == 5) {
			ns = new int[3] {
				250	,	3	,	3
			};
			names = new string[3] {
				"Coin"	,	collectableItems.star.ToString(),	collectableItems.cash100.ToString()
			};
		} else if (ln == 6) {
			// From level 6 ring becomes the fourth entry, giving four entries through level 10.
			ns = new int[4] {
				300,	3	,	5,	1
			};
			names = new string[4] {
				"Coin"	,	collectableItems.star.ToString()	,	collectableItems.cash100.ToString()
							,	collectableItems.ring.ToString()
			};
		} else if (ln == 7) {
			ns = new int[4] {
				350	,	4	,	7	,	1	
			};
			names = new string[4] {
				"Coin"	,	collectableItems.star.ToString()	,	collectableItems.cash100.ToString()
							,	collectableItems.ring.ToString()
			};
		} else if (ln == 8) {
			ns = new int[4] {
				400	,	4	,	9	,	2	
			};
			names = new string[4] {
				"Coin"	,	collectableItems.star.ToString()	,	collectableItems.cash100.ToString()
							,	collectableItems.ring.ToString()
			};
		} else if (ln == 9) {
			ns = new int[4] {
				450	,	5	,	9,	2	
			};
			names = new string[4] {
				"Coin"	,	collectableItems.star.ToString()	,	collectableItems.cash100.ToString()
							,	collectableItems.ring.ToString()
			};
		} else if (ln == 10) {
			ns = new int[4] {
				500	,   5,	11,	3	
			};
			names = new string[4] {
				"Coin"	,	collectableItems.star.ToString()	,	collectableItems.cash100.ToString()
							,	collectableItems.ring.ToString()
			};
		} else if (ln == 11) {
			// Level 11 drops the coin entry, so index 0 now holds stars, and cash500 takes the
			// place of cash100; counts restart small (5 stars, 1 cash500, 5 rings).
			ns = new int[3] {
				5	,	1	,	5
			};
			names = new string[3] {
				collectableItems.star.ToString()	,	collectableItems.cash500.ToString()
										,	collectableItems.ring.ToString()
			};
		} else if (ln == 12) {
			ns = new int[4] {
				6	,	2	,	1	,	5
			};
			// necklace is inserted at index 2 and pushes ring to index 3, so an index does not
			// stand for the same item across levels; code reading these arrays must pair each
			// count with its name, not assume a fixed position.
			names = new string[4] {
				collectableItems.star.ToString()	,	collectableItems.cash500.ToString()
				,	collectableItems.necklace.ToString(),	collectableItems.ring.ToString()
			};
		} else if (ln == 13) {
			ns = new int[4] {
				7	,	3	,	1	,	6
			};
			names = new string[4] {
				collectableItems.star.ToString()	,	collectableItems.cash500.ToString()
				,	collectableItems.necklace.ToString(),	collectableItems.ring.ToString()
			};
		} else if (ln == 14) {
			ns = new int[4] {
				8	,	3	,	2	,	6
			};
			names = new string[4] {
				collectableItems.star.ToString()	,	collectableItems.cash500.ToString()
				,	collectableItems.necklace.ToString(),	collectableItems.ring.ToString()
			};
		} else if (ln == 15) {
			ns = new int[4] {
				10	,	5	,	2	,	7
			};
			names = new string[4] {
				collectableItems.star.ToString()	,	collectableItems.cash500.ToString()
				,	collectableItems.necklace.ToString(),	collectableItems.ring.ToString()
			};
		} else if (ln == 16) {
			// Level 16 reorders again: ring moves to index 0, necklace to index 1, and cash1000
			// appears with a count of 1.
			ns = new int[3] {
				7	,	3	,	1	
			};
			names = new string[3] {
				collectableItems.ring.ToString()
				,	collectableItems.necklace.ToString()
				,	collectableItems.cash1000.ToString()
			};
		} else if (ln == 17) {
			ns = new int[4] {
				8	,	4	,	3	,	1
			};
			// crownB joins as the fourth entry from level 17; its count grows from 1 to 3 by level
			// 20.
			names = new string[4] {
				collectableItems.ring.ToString()	,	collectableItems.necklace.ToString()
					,	collectableItems.cash1000.ToString()	,	collectableItems.crownB.ToString()
			};
		} else if (ln == 18) {
			ns = new int[4] {
				8	,	5	,	3	,	2
			};
			names = new string[4] {
				collectableItems.ring.ToString()	,	collectableItems.necklace.ToString()
					,	collectableItems.cash1000.ToString()	,	collectableItems.crownB.ToString()
			};
		} else if (ln == 19) {
			ns = new int[4] {
				9	,	6	,	5	,	3
			};
			names = new string[4] {
				collectableItems.ring.ToString()	,	collectableItems.necklace.ToString()
					,	collectableItems.cash1000.ToString()	,	collectableItems.crownB.ToString()
			};
		} else if (ln == 20) {
			ns = new int[4] {
				10	,	7	,	5	,	3
			};
			names = new string[4] {
				collectableItems.ring.ToString()	,	collectableItems.necklace.ToString()
					,	collectableItems.cash1000.ToString()	,	collectableItems.crownB.ToString()
			};
		} else if (ln == 21) {
			// Level 21 keeps three entries with crownB first, necklace second and goldBrick third.
			ns = new int[3] {
				4	,	8	,	1	
			};
			names = new string[3] {
				collectableItems.crownB.ToString()	,	collectableItems.necklace.ToString()
					,	collectableItems.goldBrick.ToString()
			};
		} else if (ln == 22) {
			ns = new int[4] {
				1	,	5	,	8	,	1
			};
			// From level 22 cashBag leads the list, which pushes crownB, necklace and goldBrick
			// one place later.
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.crownB.ToString(),	collectableItems.necklace.ToString()
					,	collectableItems.goldBrick.ToString()
			};
		} else if (ln == 23) {
			ns = new int[4] {
				2	,	5	,	9	,	2
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.crownB.ToString(),	collectableItems.necklace.ToString()
					,	collectableItems.goldBrick.ToString()
			};
		} else if (ln == 24) {
			ns = new int[4] {
				2	,	6	,	9	,	2
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.crownB.ToString(),	collectableItems.necklace.ToString()
					,	collectableItems.goldBrick.ToString()
			};
		} else if (ln == 25) {
			ns = new int[4] {
				3	,	6	,	10	,	3
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.crownB.ToString(),	collectableItems.necklace.ToString()
					,	collectableItems.goldBrick.ToString()
			};
		} else if (ln == 26) {
			ns = new int[4] {
				4	,	3	,	7	,	1
			};
			// Levels 26 to 30 swap crownB and necklace for crownS and watch, keeping cashBag and
			// goldBrick at indexes 0 and 1.
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.crownS.ToString()
					,	collectableItems.watch.ToString()
			};
		} else if (ln == 27) {
			ns = new int[4] {
				4	,	4	,	7	,	2
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.crownS.ToString()
					,	collectableItems.watch.ToString()
			};
		} else if (ln == 28) {
			ns = new int[4] {
				5	,	4	,	8	,	2
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.crownS.ToString()
					,	collectableItems.watch.ToString()
			};
		} else if (ln == 29) {
			ns = new int[4] {
				5	,	5	,	9	,	3
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.crownS.ToString()
					,	collectableItems.watch.ToString()
			};
		} else if (ln == 30) {
			ns = new int[4] {
				6	,	7	,	10	,	5
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.crownS.ToString()
					,	collectableItems.watch.ToString()
			};
		} else if (ln == 31) {
			ns = new int[4] {
				7	,	7	,	6	,	1
			};
			// Levels 31 to 35 replace crownS with crownG at index 3 and move watch to index 2;
			// level 35 asks for 10, 10, 10 and 5.
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.watch.ToString()
					,	collectableItems.crownG.ToString()
			};
		} else if (ln == 32) {
			ns = new int[4] {
				7	,	8	,	7	,	2
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.watch.ToString()
					,	collectableItems.crownG.ToString()
			};
		} else if (ln == 33) {
			ns = new int[4] {
				8	,	8	,	8	,	3
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.watch.ToString()
					,	collectableItems.crownG.ToString()
			};
		} else if (ln == 34) {
			ns = new int[4] {
				9	,	9	,	9	,	4
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.watch.ToString()
					,	collectableItems.crownG.ToString()
			};
		} else if (ln == 35) {
			ns = new int[4] {
				10	,	10	,	10	,	5
			};
			names = new string[4] {
				collectableItems.cashBag.ToString()	,	collectableItems.goldBrick.ToString(),	collectableItems.watch.ToString()
					,	collectableItems.crownG.ToString()
			};
		} else if (ln == 36) {
			ns = new int[4] {
				6	,	11	,	11	,	1
			};
			// From level 36 crownG moves to index 0 and diamond takes index 3; the goldBrick and
			// watch counts stay equal, rising from 11 to 15 by level 40.
			names = new string[4] {
				collectableItems.crownG.ToString()	,	collectableItems.goldBrick.ToString()	,	collectableItems.watch.ToString()
					,	collectableItems.diamond.ToString()
			};
		} else if (ln == 37) {
			ns = new int[4] {
				7	,	12	,	12	,	2
			};
			names = new string[4] {
				collectableItems.crownG.ToString()	,	collectableItems.goldBrick.ToString()	,	collectableItems.watch.ToString()
					,	collectableItems.diamond.ToString()
			};
		} else if (ln == 38) {
			ns = new int[4] {
				8	,	13	,	13	,	3
			};
			names = new string[4] {
				collectableItems.crownG.ToString()	,	collectableItems.goldBrick.ToString()	,	collectableItems.watch.ToString()
					,	collectableItems.diamond.ToString()
			};
		} else if (ln == 39) {
			ns = new int[4] {
				9	,	14	,	14	,	4
			};
			names = new string[4] {
				collectableItems.crownG.ToString()	,	collectableItems.goldBrick.ToString()	,	collectableItems.watch.ToString()
					,	collectableItems.diamond.ToString()
			};
		} else if (ln == 40) {
			ns = new int[4] {
				10	,	15	,	15	,	5
			};
			names = new string[4] {
				collectableItems.crownG.ToString()	,	collectableItems.goldBrick.ToString()	,	collectableItems.watch.ToString()
					,	collectableItems.diamond.ToString()
			};
		} else if (ln == 41) {
			// Levels 41 onward put "HighScore" at index 0 and "Coin" at index 1. HighScore rises
			// by 10000 per level up to 100000 at level 46, then by 20000 per level up to 160000 at
			// level 49. Coin rises by 500 per level, from 500 to 4500.
			ns = new int[4] {
				50000	,	500	,	11	,	6
			};
			// The crownG and diamond counts each go up by 1 per level in this range, for example
			// 11 and 6 at level 41.
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 42) {
			ns = new int[4] {
				60000	,	1000	,	12	,	7
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 43) {
			ns = new int[4] {
				70000	,	1500	,	13	,	8
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 44) {
			ns = new int[4] {
				80000	,	2000	,	14	,	9
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 45) {
			ns = new int[4] {
				90000	,	2500	,	15	,	10
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 46) {
			ns = new int[4] {
				100000	,	3000	,	16	,	11
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 47) {
			ns = new int[4] {
				120000	,	3500	,	17	,	12
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 48) {
			ns = new int[4] {
				140000	,	4000	,	18	,	13
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else if (ln == 49) {
			ns = new int[4] {
				160000	,	4500	,	19	,	14
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		} else {
			// Reached for level 50 and for every ln no branch matches, such as 0, a negative
			// number or 51, so each of these returns {200000, 5000, 20, 15}.
			ns = new int[4] {
				200000	,	5000	,	20	,	15
			};
			names = new string[4] {
				"HighScore"	,	"Coin"	,	collectableItems.crownG.ToString()	,	collectableItems.diamond.ToString()
			};
		}

		// The arrays built above are stored as they are, so ld.num[i] and ld.name[i] describe the
		// same item.
		ld.num = ns;
		ld.name = names;

		return ld;
	}


}
