/*
 * Runs a coin pickup whose value and material depend on its place among its parent's children and
 * on the player's score. Awake caches scene objects, the coin's sibling index and its offset from
 * the parent. Each enable puts the coin back at that offset and picks a tier shortly afterwards.
 * The coin flies to the player under the magnet power-up, hides once passed or collected, and gets
 * the curvature offset every physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coins : MonoBehaviour
{
    Scores sc;
    GameObject player;
    Vector3 pos;
    Vector3 offset;
    bool check = true;
    public Animator anim;
    bool zero;
    int myNum;

    public int bronzeVal;
    public int silverVal;
    public int goldVal;

    int myVal = 1;
   
   
    public int coinLev;
    public int curLev;

    MeshRenderer curMat;
    CurvedShaderScript curv;
    RunningC playerR;
    public int coinTexType;
    public Material bronze;
    public Material silver;
    public Material gold;
    public Vector2 curvOffset;

    public CoinsPrefabScript cps;
    
    void Awake()
    {
        curMat = GetComponent<MeshRenderer>();
        curv = GameObject.FindGameObjectWithTag("GameController").GetComponent<CurvedShaderScript>();
        sc = GameObject.FindGameObjectWithTag("GameController").GetComponent<Scores>();
        player = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().player1;
        playerR = player.GetComponent<RunningC>();
        // Finds this coin's index among its siblings. zero marks even indices (0, 2, 4…), which
        // SilverSet uses for its alternating pattern.
        for (int i = transform.parent.transform.childCount, k = 0; k < i; k++)
        {
            if(transform.parent.transform.GetChild(k).gameObject== gameObject) 
            {
                myNum = k;
                if (k == 0||k%2==0) { zero = true; } else { zero = false; } break;
            }
        }
        // Taken once, so every re-enable restores the same spot under the parent even after
        // GotoPlayer has moved the coin.
        offset = transform.position - transform.parent.position; // offset is used to reuse the coin after its taken.
    }
    private void OnEnable()
    {
        // Re-arms the magnet pull, which FixedUpdate switches off once GotoPlayer starts.
        check = true;
        transform.position = transform.parent.position + offset;
        StartCoroutine("SetEvery"); // in this script only coins gets reset always irrespective of their coin level so that coins would be mostly accurate.
    }
    private IEnumerator SetEvery()  // so that if the player collects the coin its rolling val is updated.
    {
        yield return new WaitForSeconds(0.1f);
        if (curLev == 1) { myVal = bronzeVal; }
        // coinLev caps the tier. With coinLev 2 a score of 2500 gives silver; with coinLev 3, 1500
        // gives silver and 2500 gold. The curLev checks skip a tier that is already set.
        if (coinLev == 1 && curLev != 1)
        {            
            BronzeSet();
        }
        if (coinLev == 2)
        {
            if (playerR.Score < 2000 && curLev != 1)
            {
                BronzeSet();
            }
            else if (playerR.Score >= 2000 && curLev != 2)
            {
                SilverSet();
            }
           
        }
        else if (coinLev == 3)
        {
            if (playerR.Score < 1000 && curLev != 1)
            {
                BronzeSet();
            }
            else if (playerR.Score < 2000 && playerR.Score >= 1000 && curLev != 2)
            {
                SilverSet();
            }
            else if (playerR.Score >= 2000 && curLev != 3)
            {
                GoldenSet();
            }
           
        }
    }

    void BronzeSet()
    {
        curLev = 1;
        myVal = bronzeVal;
        curMat.material = bronze;
    }
    void SilverSet()
    {
        curLev = 2;
        if (zero) { myVal = bronzeVal; curMat.material = bronze; }// even positions are bronze (first one is at 0)
        else { myVal = silverVal; curMat.material = silver; } // odd positions are silver.
    }
    void GoldenSet()
    {
        curLev = 3;
        // Cycles by index: myNum 0 is bronze, 1 is silver, 2 is gold, then 3 is bronze again.
        if ((myNum + 1) % 3 == 1) { myVal = bronzeVal; curMat.material = bronze; } // first bronze 2nd silver 3rd gold.
        else if ((myNum + 1) % 3 == 2) { myVal = silverVal; curMat.material = silver; }
        else if ((myNum + 1) % 3 == 0) { myVal = goldVal; curMat.material = gold; }
        
    }

    private void FixedUpdate()
    {
        // The pull starts only within 30 units while the magnet is on, and clearing check keeps a
        // second coroutine from starting.
        if (check && player.GetComponent<RunningC>().magnetPowerUp && Vector3.Distance(transform.position, player.transform.position) < 30)
        {
            check = false;
            StartCoroutine("GotoPlayer");
        }
        if (transform.position.x > player.transform.position.x + 1)
        {           
            gameObject.SetActive(false);
        }
        // For Curvature
        curvOffset = curv.Offset;
        curMat.material.SetVector("_QOffset", curvOffset);

    }
    IEnumerator GotoPlayer()
    {
        // Loops until disabling the object stops it. Each step moves the coin at most one unit
        // toward a point just above and behind the player.
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            Vector3 t = player.transform.position;
            t.y += 0.5f;
            t.x -= 0.5f;
            transform.position = Vector3.MoveTowards(transform.position, t, 1);
        }

    }
   
    
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            // Adds the coin's current tier value to the score and counts the pickup before hiding
            // the coin for reuse.
            sc.CoinTaken(myVal);
            cps.touched++;
            gameObject.SetActive(false);
        }
    }
}
