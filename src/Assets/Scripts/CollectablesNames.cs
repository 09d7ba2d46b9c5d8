/*
 * Base class defining the collectable kinds, plus a 13-entry integer table indexed by kind.
 */
using UnityEngine;

public class CollectablesNames : MonoBehaviour {

	public enum collectableItems
	{
		star,
		cash100,
		cash500,
		cash1000,
		ring,
		necklace,
		crownB,
		crownS,
		crownG,
		goldBrick,
		watch,
		cashBag,
		diamond
	};

	public static int[] collectableItemsProb = new int[13] {4,2,7,11,6,9,13,13,18,15,16,15,20};
}
