using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chaser : MonoBehaviour
{
    private bool chasing;
	public float yDir;
	public float chaseTime;
	public float startChaseTime;
	public float zStart;
	public float zEnd;
	public float rotAng;
	public float timer;
	public float zVal;
    public GameObject player;
    private Vector3 pos;
    private Vector3 rot;
    private bool allowed;
    public MeshRenderer mr;
    private Vector3 tp;

    void Awake()
    {
        // Pose is saved before the 0.2 lift, so Stop and Restart restore the unlifted pose.
        pos = transform.localPosition;
        rot = transform.localEulerAngles;
        transform.localPosition += Vector3.up * 0.2f;
    }

    public void ChaserNow() // only called when a player touches it.
    {
       
        gameObject.SetActive(true);  //set it to active

        // A second touch ends the game only after Allow has run; clearing allowed keeps GameOver
        // from starting twice.
        if (chasing && allowed)//if its already chasing and the game is about to end 
        {
            allowed = false;
            player.GetComponent<RunningC>().StopCoroutine("SlowDown");   //animate a little to look like its head hit the chaser
            player.GetComponent<RunningC>().StartCoroutine("GameOver", false);
        }
        else if (!chasing)  //if it wasnt already chasing
        {
            chasing = true;
            timer = 0;
            StartCoroutine("Allow");
            StartCoroutine("Begin");
        }
    }

    public void Stop()  //when player dies, completes or after a portal(within the 10 unit distance 'float chasedist' at the back of the player)
    {
        StopAllCoroutines();
        transform.localPosition = pos;
        transform.localEulerAngles = rot;
        gameObject.SetActive(false);
        chasing = false;
        allowed = false;
    }
    public void GameOver()  //prevents the chaser from moving during game over animation
    {
        StopAllCoroutines();
    }
    public void SetStPos()  //start position when its activated and chasing position before really chasing.
    {
        Vector3 t = transform.localPosition;
        t.y = 0.017f;
        transform.localPosition = t;
    }
    public void StartAnim() //used while the player stops for some seconds while its chasing(before extra chaser or turns)
    {
        gameObject.SetActive(true);
        chasing = true;
        allowed = true;
        
        Vector3 t = pos;
        t.y = 0.017f;
        transform.localPosition = t;
        transform.localEulerAngles = rot;
        transform.eulerAngles += Vector3.right * rotAng;  //so it can look like a chaser
        timer = 0;
        // Only one StayDown may run; StopCoroutine by name works only because it was started by
        // name.
        StopCoroutine("StayDown");
        StartCoroutine("StayDown");
        if (gameObject.activeSelf) { StartCoroutine("Rest"); }
    }
    public void Restart()  //used when player restarts.
    {
        chasing = true;
        allowed = true;
        transform.localPosition = pos;
        timer = 0;
        gameObject.SetActive(true);
        StopCoroutine("StayDown");
        StartCoroutine("StayDown");
        if (gameObject.activeSelf) { StartCoroutine("Rest"); }



    }
    private IEnumerator Rest()  //used when player turns or stops in betweeb the chaser will return to its initinal position.
    {
        yield return new WaitForSeconds(2);
        if (gameObject.activeSelf)  //if still active, its not active when a portal comes and deactivates it with 'deactivateChaser' inside GameController script.
        {
            StartCoroutine("EndChasing", 3.5f);  //alittle to wait to let the extra chaser or when a turn is complete.
        }        
    }

    private IEnumerator Allow()  //small rest before a chaser can get to the player.
    {
        float timer = 0;
        while (timer < 0.5f)
        {
            // This resumes at most once per frame, so summing deltaTime gives about 0.5 s of
            // elapsed time.
            yield return new WaitForSeconds(0.01f);
            timer += Time.deltaTime;
        }
        allowed = true;
    }
    
    private IEnumerator Begin()  //the chaser follows the player at a certain distance for sometime then returns to its initial position.
    {
        StopCoroutine("StayDown");
        while (zVal < zStart)
        {
            yield return new WaitForSeconds(0.01f);
            timer += Time.deltaTime;  //does nothing much. no affect on ACTUAL chase
            zVal = transform.localPosition.z;
            // At 60 fps this advances roughly 1.2 units a second. zVal is read before the move, so
            // the loop takes one step past zStart.
            transform.localPosition += Vector3.forward * 0.02f;
            transform.position = new Vector3(transform.position.x, yDir, transform.position.z  );
            timer += Time.deltaTime;             
            transform.rotation = player.transform.rotation;
            transform.eulerAngles += Vector3.right * rotAng;
         
        }
        // Resetting here makes chaseTime count from the moment the chaser reaches zStart.
        timer = 0;
        StartCoroutine("EndChasing", chaseTime);
    }

    /// <summary>
    /// cTime is compared against the shared timer field, so callers reset timer first; Rest relies
    /// on the reset done in StartAnim or Restart.
    /// </summary>
    private IEnumerator EndChasing(float cTime)  //not meant to the actual chaser. good for psudo chase.
    {
        // Begin and EndChasing set y themselves, so StayDown must not run alongside them.
        StopCoroutine("StayDown");
        while (timer < cTime)
        {
            zVal = transform.localPosition.z;
            yield return new WaitForSeconds(0.01f);     
            // The drift is tied to frame rate: at 60 fps this is about 60 steps a second, roughly
            // 0.03 units back per second.
            transform.localPosition += Vector3.back * 0.0005f;
            transform.position = new Vector3(transform.position.x, yDir, transform.position.z);
            timer += Time.deltaTime;
            transform.rotation = player.transform.rotation;
            transform.eulerAngles += Vector3.right * rotAng;
           
        }
        gameObject.SetActive(false);
        chasing = false;
        allowed = false;
    }
    private IEnumerator StayDown()
    {
        // This runs until it is stopped by name or by StopAllCoroutines.
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            tp = transform.position;
            tp.y = yDir;
            transform.position = tp;
        }

    }
}
