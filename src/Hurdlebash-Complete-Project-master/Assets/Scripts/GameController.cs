/*
 * Lays out a running track from pooled stage and obstacle objects, and fills it with coins, gems,
 * power-ups and level collectables. Awake reads saved settings and deactivates the pooled objects.
 * RestartGame sets up a run: it resets counters and lane bookings, picks the weather and music,
 * sizes the collectable tables for the level, and places the opening stage at the origin.
 * GenerateLevel snaps a random inactive stage onto the current stage's end point and calls
 * GenerateObs. GenerateObs walks that stage toward negative x, placing rows of obstacles in three
 * lanes and choosing a reward for each row. Lane bookings, spacing from the previous row, and the
 * gem, power-up and collectable counters are fields kept across stages, so each placement depends
 * on those before it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Works on pooled objects wired in the inspector. An inactive pooled object counts as free to
/// take, and freed objects are deactivated and mostly parked at x = 50.
/// </summary>
public class GameController : CollectablesNames
{

    /// <summary>
    /// Level number for the current run, copied from the static levelNo in RestartGame. A value of
    /// 0 uses genStagesParts and the plain generation; higher values use genStagesPartsStages and
    /// level collectables.
    /// </summary>
    public int leveN;

    public GameObject player1;
    /// <summary>
    /// Stage pool for level 0, also used for the two extra tutorial stages. Each entry needs a
    /// Level component with an endPointOffset.
    /// </summary>
    public List<GameObject> genStagesParts;
    public List<GameObject> genStagesPartsStages;
    /// <summary>
    /// Obstacle pool; GiveAnObs only hands out its first objCounter entries.
    /// </summary>
    public List<GameObject> genObstParts;
    /// <summary>
    /// Obstacles already laid out in the scene for the tutorial. RestartGame sets the Traffic speed
    /// of entries 2, 3 and 4, so tutorial mode needs at least five entries.
    /// </summary>
    public GameObject[] ObsOfTut;
    public GameObject[] collectableParts;
    /// <summary>
    /// Collectables chosen for the current level. collectProb and collectProbOrig below run
    /// parallel to this array.
    /// </summary>
    GameObject[] collectableOfUse;
    /// <summary>
    /// Starting positions of the tutorial obstacles, recorded once in Awake so RestartGame can put
    /// them back.
    /// </summary>
    Vector3[] tutPos;

    /// <summary>
    /// For each slot, the levGentd value at which that collectable becomes available;
    /// collectProbOrig holds the step it grows by after each use.
    /// </summary>
    int[] collectProb;
    int[] collectProbOrig;

    /// <summary>
    /// Caps how many pool entries GiveAnObs may use. oObjCounter keeps the Awake value so
    /// RestartGame can restore it.
    /// </summary>
    public int objCounter;
    int oObjCounter;

    /// <summary>
    /// Most recently placed stage; the next stage is attached at its Level.endPointOffset.
    /// </summary>
    public GameObject curr;
    /// <summary>
    /// Level 0 starts with the opening stage plus maxNoOfStages - 1 generated ones.
    /// </summary>
    public int maxNoOfStages;
    /// <summary>
    /// Static, so it is shared across instances; Awake loads it from the saved LevNo value.
    /// </summary>
    public static int levelNo = 0;
    /// <summary>
    /// an and ob keep the last stage and obstacle picked. Because they are fields, when a pool has
    /// nothing to draw, the previous pick is what gets checked.
    /// </summary>
    public GameObject an;
    public GameObject ob;

    /// <summary>
    /// Offset along z between lane 0 and lanes 1 and 2.
    /// </summary>
    public float distBtwLanes;

    /// <summary>
    /// Coin pools handed out by GiveACoin: JCoins when jumpOrNot is true, SCoins otherwise.
    /// </summary>
    public List<GameObject> JCoins, SCoins;
    /// <summary>
    /// Stages generated since the last gem or power-up. A gem or power-up is tried only once these
    /// exceed probabilityOfGems or probabilityOfPowers.
    /// </summary>
    int gemCounter, powerCounter;
    /// <summary>
    /// Scratch lists refilled on each draw from the stage and obstacle pools.
    /// </summary>
    public List<GameObject> temStg;
    public List<GameObject> temObj;
    /// <summary>
    /// A value of 1 marks a lane booked by an obstacle in the previous row. A booking made in one
    /// row is seen by the next row and cleared at that row's end. It carries over between stages
    /// and is zeroed only in RestartGame.
    /// </summary>
    int[] laneBooked = new int[3];
    public int probabilityOfGems, probabilityOfPowers;
    /// <summary>
    /// Number of GenerateObs calls since RestartGame; compared with collectProb to release
    /// collectables.
    /// </summary>
    int levGentd;

    /// <summary>
    /// A coin roll succeeds unless Random.Range(0, probabilityOfCoins) returns 0; with 4 the chance
    /// is 3 in 4.
    /// </summary>
    [Range(2,10)] public int probabilityOfCoins;
    public GameObject Gem1;

    public GameObject[] powers;

    /// <summary>
    /// Minimum x gap between obstacle rows; consecutive rows step by distBtwObjs + 10.
    /// </summary>
    public float distBtwObjs;

    /// <summary>
    /// Obstacle placed first in the current row; set to null at the start of each row.
    /// </summary>
    GameObject o;
    ObsType ot;
    GameObject co1, co;
    /// <summary>
    /// x of the last obstacle row placed. It is kept across stages so the first row of a new stage
    /// keeps its distance, and RestartGame resets it to 0.
    /// </summary>
    float pObjPos;
    Scores sc;
    public AudioSource audioC;

    public Text gemT;

    public bool tutMode;

    /// <summary>
    /// Weather effects and skyboxes chosen in RestartGame.
    /// </summary>
    public GameObject Rain, Snow;
    public Material SunnySky, RainySky, SnowySky;

    void Awake(){
        // Gives the RunningC on player1 the CurvedShaderScript from this object.
        player1.GetComponent<RunningC>().css = GetComponent<CurvedShaderScript>();
        // Shows the saved Gems count.
        gemT.text = string.Empty + PlayerPrefs.GetInt("Gems");
        audioC = GetComponent<AudioSource>();
        sc = GetComponent<Scores>();

        levelNo = PlayerPrefs.GetInt("LevNo");
        // Tutorial mode starts only while the saved Tutorial value is 0.
        if(PlayerPrefs.GetInt("Tutorial") == 0){
            tutMode = true;
            tutPos = new Vector3[ObsOfTut.Length];
            for(int i=0;i<ObsOfTut.Length;i++){
                tutPos[i] = ObsOfTut[i].transform.position;
            }
        }
        // The saved PowerUpFreq lowers the threshold powerCounter must pass, so power-ups are
        // tried after fewer stages; e.g. 6 minus 2 gives 4.
        probabilityOfPowers -= PlayerPrefs.GetInt("PowerUpFreq");
        oObjCounter = objCounter;
        if(levelNo == 0){
            // On level 0, gems need twice as many stages before they are tried.
            probabilityOfGems *= 2;
            // Deactivates and zeroes every stage. curr ends as the last one in the list until
            // RestartGame replaces it.
            for(int i=0;i<genStagesParts.Count;i++){
                genStagesParts[i].SetActive(false);
                genStagesParts[i].transform.position = Vector3.zero;
                genStagesParts[i].transform.eulerAngles = Vector3.zero;
                curr = genStagesParts[i];
            }
            for(int i=0;i<JCoins.Count;i++){
                JCoins[i].SetActive(false);
            }
            for(int i=0;i<SCoins.Count;i++){
                SCoins[i].SetActive(false);
            }
            for(int i=0;i<genObstParts.Count;i++){
                genObstParts[i].SetActive(false);
                // Obstacles are parked 50 units along x, away from the opening stage at the
                // origin.
                genObstParts[i].transform.position = Vector3.zero + Vector3.right * 50;
            }
        }else{
            for(int i=0;i<genStagesPartsStages.Count;i++){
                genStagesPartsStages[i].SetActive(false);
                genStagesPartsStages[i].transform.position = Vector3.zero;
                genStagesPartsStages[i].transform.eulerAngles = Vector3.zero;
                curr = genStagesPartsStages[i];
            }
            // In tutorial mode, obstacles and coins are left as set in the scene, so the tutorial
            // layout stays in place.
            if(!tutMode){
                for(int i=0;i<JCoins.Count;i++){
                    JCoins[i].SetActive(false);
                }
                for(int i=0;i<SCoins.Count;i++){
                    SCoins[i].SetActive(false);
                }
                for(int i=0;i<genObstParts.Count;i++){
                    genObstParts[i].SetActive(false);
                    genObstParts[i].transform.position = Vector3.zero + Vector3.right * 50;
                }
            }
        }
    }

    /// <summary>
    /// Resets all shared state for a new run and places the opening stages. The generation methods
    /// rely on the curr, leveN, counters and lane bookings it leaves.
    /// </summary>
    public void RestartGame()
    {
        leveN = levelNo;
        pObjPos = 0;

        // Integer Random.Range excludes the upper bound, so a is 0 to 5. Each weather gets two
        // values, a one-in-three chance.
        int a = Random.Range(0,6);
        if(a == 0 || a == 1){
            RenderSettings.skybox = SunnySky;
            Rain.SetActive(false);
            Snow.SetActive(false);
        }else if(a == 2 || a == 3){
            RenderSettings.skybox = RainySky;
            Rain.SetActive(true);
            Snow.SetActive(false);
        }else if( a == 4 || a == 5){
            RenderSettings.skybox = SnowySky;
            Rain.SetActive(false);
            Snow.SetActive(true);
        }

        // A saved Music value of 0 plays the music; any other value stops it.
        if(PlayerPrefs.GetInt("Music") == 0)
            audioC.Play();
        else
            audioC.Stop();

        for(int i=0;i<laneBooked.Length;i++){
            laneBooked[i] = 0;
        }
        // Restores the obstacle cap from Awake.
        objCounter = oObjCounter;
        // Parks every stage, power-up and collectable, so all are free for the draws below.
        foreach(GameObject g in genStagesParts){
            g.transform.position = new Vector3(50, 0, 0);
            g.SetActive(false);
        }
        foreach(GameObject g in genStagesPartsStages){
            g.transform.position = new Vector3(50, 0, 0);
            g.SetActive(false);
        }
        foreach(GameObject g in powers){
            g.transform.position = new Vector3(50, 0, 0);
            g.SetActive(false);
        }
        foreach(GameObject g in collectableParts){
            g.transform.position = new Vector3(50, 0, 0);
            g.SetActive(false);
        }
        // For levels above 0, LevelsParams supplies the level's collectable names and counts, and
        // Scores is restarted with them.
        if(leveN > 0){
            LevelDetails ld = GetComponent<LevelsParams>().LevelPars(leveN);
            sc.Restart(ld.num,ld.name);
            // Levels 1 to 10 get one fewer collectable slot than ld.num has, levels above 40 two
            // fewer, and 11 to 40 one slot per entry; e.g. five entries give 4, 3 or 5 slots.
            if(leveN < 11){
                collectableOfUse = new GameObject[ld.num.Length-1];
                collectProb = new int[collectableOfUse.Length];
                collectProbOrig = new int[collectableOfUse.Length];
            }else if(leveN > 40){
                collectableOfUse = new GameObject[ld.num.Length-2];
                collectProb = new int[collectableOfUse.Length];
                collectProbOrig = new int[collectableOfUse.Length];
            }else{
                collectableOfUse = new GameObject[ld.num.Length];
                collectProb = new int[collectableOfUse.Length];
                collectProbOrig = new int[collectableOfUse.Length];
            }
            int num = 0;
            // Resets the stage count so collectable thresholds start again from 0.
            levGentd = 0;
            // Slots fill in collectableParts order with parts whose collectableType name matches a
            // level entry. Each slot's starting and step value is that part's collectableItemsProb
            // entry.
            for(int i=0;i<collectableParts.Length;i++){
                for(int j=0;j<ld.num.Length;j++){
                    if(collectableParts[i].GetComponent<Collectables>().collectableType.ToString().Equals(ld.name[j])){
                        collectableOfUse[num] = collectableParts[i];
                        collectProb[num] = collectableItemsProb[i];
                        collectProbOrig[num++] = collectableItemsProb[i];
                        // This break only leaves the inner loop once every slot is filled.
                        if(num == collectableOfUse.Length)
                            break;
                    }
                }
            }
        }
        // Entry 1 of the relevant pool is the opening stage, placed at the origin with no
        // rotation.
        if(leveN == 0)
            curr = genStagesParts[1];
        else
            curr = genStagesPartsStages[1];
        curr.transform.position = Vector3.zero;
        curr.transform.eulerAngles = Vector3.zero;
        curr.SetActive(true);
        if(leveN == 0){
            foreach(GameObject g in genObstParts){
                g.transform.position = new Vector3(50, 0, 0);
                g.SetActive(false);
            }
            foreach (GameObject g in JCoins)
            {
                g.transform.position = new Vector3(50, 0, 0);
                g.SetActive(false);
            }
            foreach (GameObject g in SCoins)
            {
                g.transform.position = new Vector3(50, 0, 0);
                g.SetActive(false);
            }
            // Builds the rest of level 0 up front; e.g. maxNoOfStages 5 adds four stages after the
            // opening one.
            for(int i = 1; i < maxNoOfStages;i++){
                GenerateLevel();
            }
        }else if(tutMode){
            // Switching each tutorial obstacle off, moving it back and switching it on restores
            // its recorded layout.
            for(int i=0;i<ObsOfTut.Length;i++){
                ObsOfTut[i].SetActive(false);
                ObsOfTut[i].transform.position = tutPos[i];
                ObsOfTut[i].SetActive(true);
            }
            // Parks every pooled obstacle that is not a tutorial obstacle; inactive ones are
            // parked as well.
            foreach(GameObject g in genObstParts){
                if(!g.activeSelf){
                    g.transform.position = new Vector3(50, 0, 0);
                    g.SetActive(false);
                }else{
                    bool check = false;
                    foreach(GameObject g1 in ObsOfTut){
                        if(g == g1){
                            check = true;
                            break;
                        }
                    }
                    if(!check){
                        g.transform.position = new Vector3(50, 0, 0);
                        g.SetActive(false);
                    }
                }
            }
            // Sets the Traffic speed of tutorial obstacles 2, 3 and 4 to zero.
            ObsOfTut[2].GetComponent<Traffic>().speed = 0;ObsOfTut[3].GetComponent<Traffic>().speed = 0;ObsOfTut[4].GetComponent<Traffic>().speed = 0;
            // The tutorial appends genStagesParts entries 0 and then 2 after the opening stage,
            // each at the previous stage's end point. Obstacles are generated only on entry 2.
            genStagesParts[0].transform.position = curr.GetComponent<Level>().endPointOffset.position;
            genStagesParts[0].transform.eulerAngles = Vector3.zero;
            curr = genStagesParts[0];
            genStagesParts[0].SetActive(true);
            genStagesParts[2].transform.position = curr.GetComponent<Level>().endPointOffset.position;
            genStagesParts[2].transform.eulerAngles = Vector3.zero;
            curr = genStagesParts[2];
            genStagesParts[2].SetActive(true);

            GenerateObs();
        }else{
            foreach(GameObject g in genObstParts){
                g.transform.position = new Vector3(50, 0, 0);
                g.SetActive(false);
            }
            foreach (GameObject g in JCoins)
            {
                g.transform.position = new Vector3(50, 0, 0);
                g.SetActive(false);
            }
            foreach (GameObject g in SCoins)
            {
                g.transform.position = new Vector3(50, 0, 0);
                g.SetActive(false);
            }
            // Runs once, so a level above 0 starts with the opening stage plus one generated
            // stage.
            for(int i = 1; i < 2;i++){
                GenerateLevel();
            }
        }
        powerCounter = 0;
    }

    /// <summary>
    /// Appends one stage: picks a random inactive stage from the level's pool, snaps it to curr's
    /// end point with zero rotation, makes it curr and fills it with obstacles.
    /// </summary>
    public void GenerateLevel()
    {
        // Both counters advance per stage, so gems and power-ups become due after a number of
        // stages, not obstacles.
        gemCounter++;
        powerCounter++;
        temStg.Clear();
        if (leveN == 0)
        {
            foreach (GameObject g in genStagesParts)
            {
                if (!g.activeSelf)
                {
                    temStg.Add(g);
                }
            }
        }
        else
        {
            foreach (GameObject g in genStagesPartsStages)
            {
                if (!g.activeSelf)
                {
                    temStg.Add(g);
                }
            }
        }
        // temStg holds only inactive stages, so the first pick normally ends the loop. If none are
        // free, the loop exits at once and an still holds the previous pick, which is placed only
        // if it is inactive.
        do
        {
            if (temStg.Count <= 0)
                break;
            an = temStg[Random.Range(0, temStg.Count)];
            temStg.Remove(an);
        }
        while (an.activeSelf);
        if (an.activeSelf)
        { }
        else
        {
            if (an != null)
            {
                an.SetActive(true);
                an.transform.position = curr.GetComponent<Level>().endPointOffset.position;
                an.transform.eulerAngles = Vector3.zero;
                curr = an;
                GenerateObs();
            }
        }
    }

    /// <summary>
    /// Places rows of obstacles along curr toward negative x, with at most one reward chain per
    /// row. Each row has a first obstacle o and, while fewer than two lanes are booked, may get a
    /// second small obstacle o1 in another lane.
    /// </summary>
    void GenerateObs()
    {
        Level l = curr.GetComponent<Level>();
        Vector3 stPos;
        Vector3 enPos;
        Vector3 gPos;
        // Counts this stage toward the collectable thresholds.
        levGentd++;
        // For a stage with a nonzero y rotation, rows start from obEn; otherwise they start from
        // obSt.
        if (curr.transform.eulerAngles.y != 0)
        {
            enPos = Vector3.zero;
            gPos = enPos;
            if (l.obSt != null)
            {
                enPos = l.obEn.position;
                gPos = enPos;
            }
            stPos = l.obSt.position;
        }
        else
        {
            stPos = Vector3.zero;
            gPos = stPos;
            if (l.obSt != null)
            {
                stPos = l.obSt.position;
                gPos = stPos;
            }
            enPos = l.obEn.position;
        }
        int maxObs = curr.GetComponent<Level>().maxNoOfObs;
        // The first row sits distBtwObjs behind the start point.
        gPos.x -= distBtwObjs;
        for (int i = 0; i < maxObs; i++)
        {
            // a1 and a2 record lanes booked by the previous row (a2 is the last of any further
            // ones), so they can be freed at the end of this row.
            int a1 = -1, a2 = -1;
            int laneBooking = 0;
            for(int j = 0;j<laneBooked.Length;j++){
                if(laneBooked[j] != 0){
                    if(a1 == -1){
                        a1 = j;
                    }else{
                        a2 = j;
                    }
                    laneBooking++;
                }
            }
            o = null;
            // A stage with no obSt marker gets no obstacles.
            if (l.obSt == null)
            {
                break;
            }
            // Rows stop once gPos passes the lower x of the two markers. E.g. with stPos.x 0,
            // enPos.x -100, distBtwObjs 20 and the previous row at x 200, rows land at -20, -50
            // and -80, and -110 stops.
            if (enPos.x < stPos.x)
            {
                if (gPos.x < enPos.x)
                {
                    break;
                }
            }
            else
            {
                if (gPos.x < stPos.x)
                {
                    break;
                }
            }
            int lp = 0;
            // An obstacle with underOrUp 3 is kept from the first draw. Any other is returned and
            // drawn again once, which tilts the pick toward type 3.
            o = GiveAnObs();
            if(o == null)
                break;
            if(o.GetComponent<ObsType>().underOrUp != 3){
                o.SetActive(false);
                o = GiveAnObs();
            }
            if (o == null)
            {
                break;
            }
            // Clears any Rigidbody motion before the obstacle is placed.
            o.GetComponent<Rigidbody>().velocity = Vector3.zero;
            o.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            o.transform.position = gPos;
            // Keeps rows distBtwObjs apart from the previous row, across stages too. A too-close
            // first row is pushed back to pObjPos - (distBtwObjs + 10); a later one is dropped and
            // ends the stage. E.g. distBtwObjs 20, pObjPos -200 and gPos.x -190 move the first row
            // to -230.
            if(Mathf.Abs(pObjPos-o.transform.position.x)<distBtwObjs){
                if(i == 0){
                    gPos.x = pObjPos - (distBtwObjs + 10);
                    o.transform.position = gPos;
                }else{
                    o.SetActive(false);
                    o = null;
                    break;
                }
            }
            // A row less than 30 units behind pObjPos is also moved to pObjPos - (distBtwObjs +
            // 10).
            if(gPos.x > pObjPos - 30){
                gPos.x = pObjPos - (distBtwObjs + 10);
                o.transform.position = gPos;
            }
            // Obstacles whose bigOrSmall is false get a lane and can have a second obstacle beside
            // them. The others only get a chance at coins on the first row.
            if (!o.GetComponent<ObsType>().bigOrSmall)
            {
                int rnd = Random.Range(0, 3);
                // With two lanes booked, the obstacle goes into the free lane. Up to 120 redraws
                // look for one that is neither type 3 nor big, and a type-3 result after that is
                // deactivated.
                if (laneBooking == 2)
                {
                    for(int j = 0;j<laneBooked.Length;j++){
                        if(laneBooked[j] == 0){
                            rnd = j;
                            break;
                        }
                    }
                    for (int j = 0; j < 120; j++)
                    {
                        if (o.GetComponent<ObsType>().underOrUp != 3 && !o.GetComponent<ObsType>().bigOrSmall)
                        {
                            break;
                        }
                        o.SetActive(false);
                        o = GiveAnObs();
                    }
                    if(o.GetComponent<ObsType>().underOrUp == 3){
                        o.SetActive(false);
                    }
                }
                else if (laneBooking == 1)
                {
                    // With one lane booked, a free lane is drawn at random. If the booked lane is
                    // 0, the same redraw rule applies.
                    while (laneBooked[rnd] != 0)
                    {
                        rnd = Random.Range(0, 3);
                    }
                    if (laneBooked[0] == 1)
                    {
                        for (int j = 0; j < 120; j++)
                        {
                            if (o.GetComponent<ObsType>().underOrUp != 3 && !o.GetComponent<ObsType>().bigOrSmall)
                            {
                                break;
                            }
                            o.SetActive(false);
                            o = GiveAnObs();
                        }
                        if(o.GetComponent<ObsType>().underOrUp == 3){
                            o.SetActive(false);
                        }
                    }
                }
                o.transform.position = gPos;
                // Lane 0 keeps gPos's z; lane 1 is distBtwLanes toward +z and lane 2 toward -z.
                if (rnd == 1)
                {
                    o.transform.position += Vector3.forward * distBtwLanes;
                }
                else if (rnd == 2)
                {
                    o.transform.position -= Vector3.forward * distBtwLanes;
                }
                // Only obstacles with laneOrNot set book their lane for the next row.
                if (o.GetComponent<ObsType>().laneOrNot)
                {
                    laneBooked[rnd] = 1;
                }
                ObsType ot = o.GetComponent<ObsType>();
                // Rewards are tried in order, each only if the earlier ones placed nothing: level
                // collectable (levels above 0), gem, power-up, then coins. lp records the result:
                // 1 for a collectable or gem, 2 for a power-up, 3 once coins were tried. Type-3
                // obstacles get none of these.
                if(leveN > 0 && ot.underOrUp != 3)
                    lp = AddCollectables(o.transform.position);
                if (lp == 0 && gemCounter > probabilityOfGems && ot.underOrUp != 3)
                {
                    lp = AddGems(o.transform.position);
                }
                if (lp != 1 && powerCounter > probabilityOfPowers && ot.underOrUp != 3)
                {
                    lp = AddPowerUps(o.transform.position);
                }
                // Here lp is set to 3 even when the coin roll fails, so for any obstacle that is
                // not type 3, lp ends nonzero.
                if (lp == 0 && ot.underOrUp != 3)
                {
                    lp = 3;
                    if (Random.Range(0, probabilityOfCoins) != 0)
                    {
                        lp = AddCoins(o);
                    }
                }

                // Type-3 obstacles are shifted 5 units toward -x.
                if (o.GetComponent<ObsType>().underOrUp == 3){
                    o.transform.position -= Vector3.right * 5;
                }

                GameObject o1 = null;
                int lane = -1;
                // A second obstacle is tried only while fewer than two lanes are booked. The first
                // small obstacle found in up to eight draws goes into a lane different from o's
                // and from a1.
                if (laneBooking != 2)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        o1 = GiveAnObs();
                        // With one lane booked, the second obstacle must also pass the not-type-3,
                        // not-big redraw. If it fails, it is deactivated and this draw counts as
                        // empty.
                        if (laneBooking == 1 && o1 != null)
                        {
                            for (int k = 0; k < 120; k++)
                            {
                                if (o1.GetComponent<ObsType>().underOrUp != 3 && !o1.GetComponent<ObsType>().bigOrSmall)
                                {
                                    break;
                                }
                                o1.SetActive(false);
                                o1 = GiveAnObs();
                            }
                            if(o1.GetComponent<ObsType>().underOrUp == 3){
                                o1.SetActive(false);
                                o1 = null;
                            }
                        }
                        if (o1 != null)
                        {
                            if (!o1.GetComponent<ObsType>().bigOrSmall)
                            {
                                o1.GetComponent<Rigidbody>().velocity = Vector3.zero;
                                o1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                                o1.transform.position = gPos;
                                do
                                {
                                    lane = Random.Range(0, 3);
                                }
                                while (lane == rnd||lane == a1);
                                break;
                            }
                        }
                    }
                    // When both obstacles are type 3 and book no lane, the Traffic speed of the
                    // one in lane 0 drops to 70%, e.g. 10 to 7; o1's lane is checked first.
                    if(o1 != null && o1.GetComponent<ObsType>().underOrUp == 3 && !o1.GetComponent<ObsType>().laneOrNot && o.GetComponent<ObsType>().underOrUp == 3 && !o.GetComponent<ObsType>().laneOrNot){
                        if(lane == 0)
                            o1.GetComponent<Traffic>().speed *= 0.7f;
                        else if(rnd == 0)
                            o.GetComponent<Traffic>().speed *= 0.7f;
                    }
                    // With no second obstacle, the stage's rows end here, skipping the pObjPos
                    // update and the lane clearing below.
                    if(o1 == null){break;}
                    if(o1.GetComponent<ObsType>().underOrUp == 3){
                        o1.transform.position -= Vector3.right * 5;
                    }
                    if(o1 != null){
                        if (lane == 1)
                        {
                            o1.transform.position += Vector3.forward * distBtwLanes;
                        }
                        else if (lane == 2)
                        {
                            o1.transform.position -= Vector3.forward * distBtwLanes;
                        }
                        else if (lane == -1)
                        {
                            o1.SetActive(false);
                        }
                        if (o1.GetComponent<ObsType>().laneOrNot&&lane>-1)
                        {
                            laneBooked[lane] = 1;
                        }
                        // lp can still be 0 here only when o was type 3, so the reward chain is
                        // retried on o1.
                        if (lp == 0)
                        {
                            ot = o1.GetComponent<ObsType>();
                            if (gemCounter > probabilityOfGems && ot.underOrUp != 3)
                            {
                                lp = AddGems(o1.transform.position);
                            }
                            if (lp != 1 && powerCounter > probabilityOfPowers && ot.underOrUp != 3)
                            {
                                lp = AddPowerUps(o1.transform.position);
                            }
                            if (lp == 0 && ot.underOrUp != 3)
                            {
                                if (Random.Range(0, probabilityOfCoins) != 0)
                                {
                                    lp = AddCoins(o1);
                                }
                                lp = 3;
                            }
                            // lp is still 0 only if o1 is type 3 as well. A coin may then go in a
                            // booked-free lane used by neither obstacle, at o1's x with z reset to
                            // 0; if no such lane exists, rnd1 stays -1 and the coin stays at z 0.
                            if(lp == 0){
                                //add coin
                                int rnd1 = -1;
                                for(int k = 0;k<laneBooked.Length;k++){
                                    if(laneBooked[k] == 0 && k != rnd && k != lane){
                                        rnd1 = k;break;
                                    }
                                }
                                if (Random.Range(0, probabilityOfCoins) != 0)
                                {
                                    co1 = GiveACoin(false);
                                    if (co1 != null)
                                    {
                                        Vector3 tPos = o1.transform.position;
                                        tPos.z = 0;
                                        co1.transform.position = tPos;
                                        if (rnd1 == 1)
                                        {
                                            co1.transform.position += Vector3.forward * distBtwLanes;
                                        }
                                        else if (rnd1 == 2)
                                        {
                                            co1.transform.position -= Vector3.forward * distBtwLanes;
                                        }
                                        co1.SetActive(true);
                                    }
                                    lp = 3;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Big obstacles get coins only on a stage's first row, in a random unbooked lane.
                // The offsets differ from the small-obstacle lanes: r 0 adds distBtwLanes along z,
                // 1 keeps o's z, 2 subtracts it. For underOrUp 2 the coin comes from SCoins or
                // JCoins with equal odds; otherwise it comes from JCoins.
                if(i == 0 && lp == 0 && Random.Range(0,probabilityOfCoins) != 0){
                    int r = Random.Range(0,3);
                    while(laneBooked[r] == 1)
                        r = Random.Range(0,3);
                    if(r == 0){
                        if(o.GetComponent<ObsType>().underOrUp == 2){
                            if(Random.Range(0,2) == 0){
                                co = GiveACoin(false);
                                if(co != null){
                                    co.SetActive(true);
                                    co.transform.position = o.transform.position + Vector3.forward * distBtwLanes;
                                }
                            }else{
                                co = GiveACoin(true);
                                if(co != null){
                                    co.SetActive(true);
                                    co.transform.position = o.transform.position + Vector3.forward * distBtwLanes;
                                }
                            }
                        }else{
                            co = GiveACoin(true);
                            if(co != null){
                                co.SetActive(true);
                                co.transform.position = o.transform.position + Vector3.forward * distBtwLanes;
                            }
                        }
                    }else if(r == 1){
                        if(o.GetComponent<ObsType>().underOrUp == 2){
                            if(Random.Range(0,2) == 0){
                                co = GiveACoin(false);
                                if(co != null){
                                    co.SetActive(true);
                                    co.transform.position = o.transform.position;
                                }
                            }else{
                                co = GiveACoin(true);
                                if(co != null){
                                    co.SetActive(true);
                                    co.transform.position = o.transform.position;
                                }
                            }
                        }else{
                            co = GiveACoin(true);
                            if(co != null){
                                co.SetActive(true);
                                co.transform.position = o.transform.position;
                            }
                        }
                    }else if( r == 2){
                        if(o.GetComponent<ObsType>().underOrUp == 2){
                            if(Random.Range(0,2) == 0){
                                co = GiveACoin(false);
                                if(co != null){
                                    co.SetActive(true);
                                    co.transform.position = o.transform.position - Vector3.forward * distBtwLanes;
                                }
                            }else{
                                co = GiveACoin(true);
                                if(co != null){
                                    co.SetActive(true);
                                    co.transform.position = o.transform.position - Vector3.forward * distBtwLanes;
                                }
                            }
                        }else{
                            co = GiveACoin(true);
                            if(co != null){
                                co.SetActive(true);
                                co.transform.position = o.transform.position - Vector3.forward * distBtwLanes;
                            }
                        }
                    }
                }
            }
            // This row becomes the spacing reference and the next row steps back distBtwObjs + 10.
            // The lanes booked by the previous row are then freed, so each booking lasts for one
            // following row.
            pObjPos = gPos.x;
            gPos.x -= distBtwObjs+10;
            if(a1 != -1){
                laneBooked[a1] = 0;
                if(a2 != -1){
                    laneBooked[a2] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Draws random entries from the first objCounter pooled obstacles until an inactive one turns
    /// up, activates it and returns it, or returns null when all are active. With objCounter 0 the
    /// loop exits at once, and the result depends on ob from the earlier call.
    /// </summary>
    GameObject GiveAnObs()
    {
        temObj.Clear();
        // objCounter must not exceed genObstParts.Count.
        for(int i=0;i<objCounter;i++){
            temObj.Add(genObstParts[i]);
        }
        do
        {
            if (temObj.Count <= 0)
            {
                break;
            }
            ob = temObj[Random.Range(0, temObj.Count)];
            temObj.Remove(ob);
        }
        while (ob.activeSelf);
        if(ob.activeSelf){
            ob = null;
        }else
            ob.SetActive(true);
        return ob;
    }

    /// <summary>
    /// Returns the first inactive coin from JCoins when jumpOrNot is true, otherwise from SCoins,
    /// or null when all are in use. The caller activates and positions it.
    /// </summary>
    GameObject GiveACoin(bool jumpOrNot)
    {
        GameObject g1 = null;
        if (jumpOrNot)
        {
            foreach (GameObject g in JCoins)
            {
                if (!g.activeSelf)
                {
                    g1 = g;
                    break;
                }
            }
        }
        else
        {
            foreach (GameObject g in SCoins)
            {
                if (!g.activeSelf)
                {
                    g1 = g;
                    break;
                }
            }
        }
        return g1;
    }

    void ArrangeCollectables(){
        
    }

    /// <summary>
    /// Returns the first inactive collectable whose threshold levGentd has reached, and raises that
    /// threshold by its original value; e.g. an original of 5 makes it available at 5, 10, 15 and
    /// so on. A collectable still active at its threshold stays eligible, since its threshold is
    /// not raised.
    /// </summary>
    GameObject GiveACollectable(){
        GameObject g = null;
        for(int i=0;i<collectableOfUse.Length;i++){
            if(!collectableOfUse[i].activeSelf && levGentd >= collectProb[i]){
                collectProb[i] += collectProbOrig[i];
                g = collectableOfUse[i];
                break;
            }
        }
        return g;
    }

    /// <summary>
    /// Places a released collectable 4 units above pos; returns 1 if one was placed, else 0.
    /// </summary>
    int AddCollectables(Vector3 pos){
        int a = 0;
        GameObject go = GiveACollectable();
        if(go != null){
            go.SetActive(true);
            go.transform.position = pos + Vector3.up*4;
            a = 1;
        }
        return a;
    }

    /// <summary>
    /// Only one gem object exists. While it is inactive, a coin flip places it 4 units above pos,
    /// resets gemCounter and returns 1. E.g. with probabilityOfGems 10, gems are tried from the
    /// 11th stage after the last one.
    /// </summary>
    int AddGems(Vector3 pos)
    {
        int a = 0;
        if (Random.Range(0, 2) == 0&&!Gem1.activeSelf)
        {
            gemCounter = 0;
            Gem1.transform.position = pos + Vector3.up * 4;
            Gem1.SetActive(true);
            a = 1;
        }
        return a;
    }
    
    /// <summary>
    /// Picks one power-up at random. It is placed only if that pick is inactive and a one-in-five
    /// roll succeeds, which resets powerCounter and returns 2. An active pick means no power-up
    /// this time, even if others are free.
    /// </summary>
    int AddPowerUps(Vector3 pos)
    {
        int a = 0;
        GameObject go = powers[Random.Range(0,powers.Length)];
        if (!go.activeSelf && Random.Range(0, 5) == 0)
        {
            powerCounter = 0;
            go.SetActive(true);
            go.transform.position = pos + Vector3.up * 4;
            a = 2;
        }
        return a;
    }

    /// <summary>
    /// Chooses the coin pool by the obstacle's underOrUp: 0 uses SCoins, 1 JCoins, and 2 either
    /// with equal odds, since Random.Range(1, 3) yields 1 or 2. The coin sits at the obstacle's
    /// position. Always returns 3, whether or not a coin was placed.
    /// </summary>
    int AddCoins(GameObject g)
    {
        if (g.GetComponent<ObsType>().underOrUp == 0)
        {
            co1 = GiveACoin(false);
            if (co1 != null)
            {
                co1.SetActive(true);
                co1.transform.position = g.transform.position;
            }
        }
        else if (g.GetComponent<ObsType>().underOrUp == 1)
        {
            co1 = GiveACoin(true);
            if (co1 != null)
            {
                co1.SetActive(true);
                co1.transform.position = g.transform.position;
            }
        }
        else if (g.GetComponent<ObsType>().underOrUp == 2)
        {
            int rr = Random.Range(1, 3);
            if (rr == 1)
            {
                co1 = GiveACoin(false);
                if (co1 != null)
                {
                    co1.SetActive(true);
                    co1.transform.position = g.transform.position;
                }
            }
            else if (rr == 2)
            {
                co1 = GiveACoin(true);
                if (co1 != null)
                {
                    co1.SetActive(true);
                    co1.transform.position = g.transform.position;
                }
            }
        }
        return 3;
    }
}
