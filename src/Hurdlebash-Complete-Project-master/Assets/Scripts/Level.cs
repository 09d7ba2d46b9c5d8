/*
 * Level segment that reactivates all its children whenever it is enabled and, when x is set,
 * places the first coin at one of three lanes. Update asks the GameController for the next level
 * and then disables this segment once the player is 5 units past its end point. Move randomly
 * chooses which of the two truck groups drives.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	
	GameController gc;
    Transform player;

    public Transform endPointOffset, obSt, obEn;
    public int maxNoOfObs;

    public bool x = false;
    public GameObject[] JCoins, jcRef;
    public GameObject[] trucks,trucks2;
	
	void Awake () {
		gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        player = gc.player1.transform;
	}

    void OnEnable()
    {
        if (x)
        {
            Zero();
        }
        // Brings back every child that was deactivated during the segment's previous use.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void Move()
    {
        // Integer Random.Range excludes its upper bound, so this is 0 or 1 with equal chance. The
        // chosen group is activated and started, and the other group's allowed flag is cleared.
        if (Random.Range(0, 2) == 0)
        {
            if (trucks.Length > 0)
            {
                foreach (GameObject t in trucks)
                {
                    t.SetActive(true);
                    t.GetComponent<Trucks>().allowed = true;
                    t.GetComponent<Trucks>().StartMoving();
                }
            }
            if (trucks2.Length > 0)
            {
                foreach (GameObject t in trucks2)
                {
                    t.GetComponent<Trucks>().allowed = false;
                }
            }
        }
        else
        {
            if (trucks2.Length > 0)
            {
                foreach (GameObject t in trucks2)
                {
                    t.SetActive(true);
                    t.GetComponent<Trucks>().allowed = true;
                    t.GetComponent<Trucks>().StartMoving();
                }
            }
            if (trucks.Length > 0)
            {
                foreach (GameObject t in trucks)
                {
                    t.GetComponent<Trucks>().allowed = false;
                }
            }
        }
    }
	// Update is called once per frame
	void Update () {
        // With a y rotation of 0 the end is endPointOffset; otherwise the segment's own position
        // is used. For example, with an end x of 20 this triggers once the player's x drops below
        // 15.
        if (transform.eulerAngles.y == 0)
        {
            if (player.position.x < endPointOffset.position.x-5)
            {
                gc.GenerateLevel();
                gameObject.SetActive(false);
            }
        }
        else
        {
            if (player.position.x < transform.position.x-5)
            {
                gc.GenerateLevel();
                gameObject.SetActive(false);
            }
        }
    }

    void Zero()
    {
        // Gives 1, 2 or 3, which set the coin's z to the reference z minus 4, equal to it, or plus
        // 4. The coin's x and y are kept.
        int r = Random.Range(1, 4);
        if (r == 1)
        {
            JCoins[0].SetActive(true);
            Vector3 p = JCoins[0].transform.position;
            p.z = jcRef[0].transform.position.z;
            p.z -= 4;
            JCoins[0].transform.position = p;
        }
        else if (r == 2)
        {
            JCoins[0].SetActive(true);
            Vector3 p = JCoins[0].transform.position;
            p.z = jcRef[0].transform.position.z;
            JCoins[0].transform.position = p;
        }
        else if (r == 3)
        {
            JCoins[0].SetActive(true);
            Vector3 p = JCoins[0].transform.position;
            p.z = jcRef[0].transform.position.z;
            p.z += 4;
            JCoins[0].transform.position = p;
        }
    }
}
