/*
 * Runs a candy-jar game stage by stage. UI buttons reach Pressed, which starts play, advances
 * stages, restarts or continues. Each stage goes SetStages, then LevelUp (or LevelUpped after the
 * level banner), then a one-second countdown that ends in StageCompleted or StageFailed. Static
 * stage and zoneTime are shared with other scripts. stageState (1 once a stage is completed)
 * decides whether the countdown reports failure and whether GameOver shows a bubble. A first
 * failure offers one continue, tracked by sceneContinue, and a second failure or a refusal shows
 * the end screen. The scene's jars, trash and candy machine are driven by SendMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MeHands : MonoBehaviour
{
    public Transform meCam;
    public Transform meUi;
    public Transform[] jars;
    public Transform candyMachine;
    public Transform bubble;
    public Transform bgUi;
    public Transform trbg;
    public Transform endbg;
    public Transform meLight;
    public Transform gtime;
    public Transform trash;
    public Sprite[] bgs;
    public static int sweetCount;
    public static int stage = 0;
    private int[] bgOrder;
    private int bgOrderId;
    private int freezed;
    private int jarId;
    public static int zoneTime;
	private int stageState;
    private int sceneContinue;
    public AudioSource sfx;
    public AudioClip ding;
    public AudioClip rgo;
    public AudioSource meMusic;

    void Awake()
    {
        // Clears Unity's asset bundle cache every time this scene loads.
        Caching.ClearCache();
        Application.targetFrameRate = 60;
        // PlayerPrefs returns 0 for a missing key, so audio is paused only when "audios" was
        // stored as exactly 1.
        int isMute = PlayerPrefs.GetInt("audios");
        if(isMute == 1)
            AudioListener.pause = true;
    }

    void Start()
    {
		Input.gyro.enabled = true;
        SetBgOrder();
    }

	void Update() 
	{
		// Back or Escape returns to scene 0 only while the end background is showing; at any other
		// time the key is ignored.
		if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
        {
			if (endbg.gameObject.activeSelf)
			{
                SceneManager.LoadScene(0);
			} 
        }
    }

    /// <summary>
    /// The first stage prepares the jar and starts the timer panel at once. Later stages only show
    /// the level banner with the stage number, and LevelUpped does the jar and timer work when it
    /// is called.
    /// </summary>
    void LevelUp()
    {
        if (stage == 1)
        {
            meLight.GetComponent<Light>().shadows = LightShadows.None;
            trash.SendMessage("SetCc");
            switch(jarId)
            {
                case 1:
                    transform.Find("hand1").Find("jar").SendMessage("SetCover");
                break;
                case 2:
                    transform.Find("hand2").Find("jar").SendMessage("SetCover");
                break;

            }
            candyMachine.SendMessage("StackGone");
            gtime.parent.gameObject.SetActive(true);
        }
        else
        {
            trbg.gameObject.SetActive(true);
            meUi.Find("ongame").Find("lvl").Find("imge").Find("txt").gameObject.GetComponent<Text>().text = "" + stage;
            meUi.Find("ongame").Find("lvl").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the level banner, then performs the same jar cover and timer steps that LevelUp does
    /// directly for stage 1.
    /// </summary>
    public void LevelUpped()
    {
        meUi.Find("ongame").Find("lvl").gameObject.SetActive(false);
        switch(jarId)
        {
            case 1:
                transform.Find("hand1").Find("jar").SendMessage("SetCover");
            break;
            case 2:
                transform.Find("hand2").Find("jar").SendMessage("SetCover");
            break;
        }
        gtime.parent.gameObject.SetActive(true);
    }

    void SetEndUi()
    {
        endbg.gameObject.SetActive(true);
        meUi.Find("ongame").Find("endUi").gameObject.SetActive(true);
    }

    void SetBgOrder()
    {
        // With count and range both 4, the result is a shuffle of 0..3, for example {2,0,3,1},
        // which is used to index bgs.
        bgOrder = GetIdArray(4, 4);
        bgOrderId = 0;
    }

    /// <summary>
    /// Returns count distinct values drawn from 0..range-1. count must not exceed range, or no unused
    /// value is left and the loop never ends.
    /// </summary>
    int[] GetIdArray(int count, int range)
    {
        int[] array = new int[count];
        for (int i = 0; i < array.Length; i++) 
        {
            array[i] = Random.Range(0, range);
            for (int j = 0; j < i; j++)
            {
                if (array[i] == array[j])
                {
                    // Stepping i back makes the outer loop's i++ land on the same slot again, so a
                    // duplicate value is redrawn.
                    i--;
                }
            }
        }
        return array;
    }

    public void StartPlay()
    {
        stage = 0;
        meUi.Find("home").gameObject.SetActive(false);
        meUi.Find("ongame").gameObject.SetActive(true);
        stage = 1;
        jarId = 1;
        trash.SendMessage("SetCc");
        meCam.GetComponent<Animator>().Play("jar2");
        // bgOrder[0] is used here, so the first stage-change background comes from bgOrder[1].
        bgUi.gameObject.GetComponent<Image>().sprite = bgs[bgOrder[bgOrderId]];
        bgOrderId++;
        transform.Find("hand1").Find("jar").SendMessage("SetCover");
        Destroy(transform.Find("mejar").gameObject);
    }

    void CandyFrezee()
    {
        // Loops over the direct children of jars[0] and removes each one's Rigidbody, so those
        // candies stop simulating physics.
        foreach (Transform candy in jars[0])
        {
            Destroy(candy.gameObject.GetComponent<Rigidbody>());
        }
        // Setting freezed keeps DisableJar1 from freezing the candies again.
        freezed = 1;
    }

    void SetStages()
    {
        // Resets to 0 so the next countdown treats the new stage as running.
        stageState = 0;
        // CandyMachine.jarId picks the jar. A value of 1 uses hand1, camera clip "jar2" and trash
        // at x -2000. A value of 2 uses hand2, "jar3" and x -4000. Any other value changes
        // nothing.
        switch(CandyMachine.jarId)
        {
            case 1:
                gtime.Find("txt").gameObject.GetComponent<Text>().text = "" + zoneTime;
                trash.localPosition = new Vector3(-2000, -800, 0);
                jarId = 1;
                meCam.GetComponent<Animator>().Play("jar2");
                bgUi.gameObject.GetComponent<Image>().sprite = bgs[bgOrder[bgOrderId]];
                bgOrderId++;
                LevelUp();
                DisableJar2();
                // Reshuffles after all four backgrounds are used, which keeps bgOrderId within 0..3.
                if (bgOrderId >= bgOrder.Length)
                {
                    SetBgOrder();
                }
            break;
            case 2:
                gtime.Find("txt").gameObject.GetComponent<Text>().text = "" + zoneTime;
                trash.localPosition = new Vector3(-4000, -800, 0);
                jarId = 2;
                meCam.GetComponent<Animator>().Play("jar3");
                bgUi.gameObject.GetComponent<Image>().sprite = bgs[bgOrder[bgOrderId]];
                bgOrderId++;
                LevelUp();
                DisableJar1();
                if (bgOrderId >= bgOrder.Length)
                {
                    SetBgOrder();
                }
            break;
        }

    }

    public void GetHome()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Ids that match no branch are ignored.
    /// </summary>
    public void Pressed(string id)
    {
        if (id.Equals("play"))
        {
            StartPlay();
        }
        else if (id.Equals("next")) 
        {
            SetStages();
        }
        else if (id.Equals("home"))
        {
            GetHome();
        }
        else if (id.Equals("restart"))
        {
            RestartPlay();
        }
        else if (id.Equals("goon"))
        {
            // Stops any countdown ding that is still playing before the stage resumes.
            sfx.Stop();
            MeContinued();
        }
        else if (id.Equals("back"))
        {
            GetHome();
        }
        else if (id.Equals("ready"))
        {
            meUi.Find("home").SendMessage("TutorialEnded");
        }
    }

    public void RestartPlay()
    {
        Caching.ClearCache();
        candyMachine.SendMessage("CreateForRestart");
        endbg.gameObject.SetActive(false);
        meUi.Find("ongame").Find("endUi").gameObject.SetActive(false);
        stage = 1;
        // Clearing sceneContinue gives the new run its continue again. SetStages then sets jarId
        // from CandyMachine.jarId.
        jarId = 0;
        sceneContinue = 0;
        SetStages();
    }

	public void CoverOpened() 
	{
		// Each call starts a separate countdown coroutine.
		StartCoroutine (TimeActivity());
	}
	
	IEnumerator TimeActivity()
	{
        Text timeText = gtime.Find("txt").gameObject.GetComponent<Text>();
        // The loop ends once stageState leaves 0 or zoneTime is no longer above 1. Starting from
        // 30, it shows 29 down to 1, one per second, and then reports failure.
        while (stageState == 0 && zoneTime > 1)
        {
            zoneTime--;
            timeText.text = "";
            // Pads single digits, so 7 shows as "07".
            if (zoneTime < 10) 
            {
                timeText.text += "0" + zoneTime;
            }
            else 
            {
                timeText.text += "" + zoneTime; 
            }
            // Dings during the last five seconds shown, from 5 down to 1, at volume 0.15.
            if (zoneTime < 6)
            {
                sfx.volume = 0.15f;
                sfx.PlayOneShot(ding);
            }
            yield return new WaitForSeconds(1.0f);
        }
        // A completed stage has already set stageState to 1, so failure is reported only when time
        // ran out.
        if (stageState == 0) 
        {
			StageFailed ();
        }       
		
	}

    public void GameOver()
    {
        gtime.parent.gameObject.SetActive(false);
        switch (jarId)
        {
            case 1:
                transform.Find("hand1").Find("jar").SendMessage("GameOver");
            break;
            case 2:
                transform.Find("hand2").Find("jar").SendMessage("GameOver");
            break;
        }
        // The bubble appears only for a completed stage.
        if (stageState == 1)
		{
            StartCoroutine(SetBubble());
        }   
    }

    public IEnumerator SetBubble()
    {
        // The copy is placed at the active jar's x position, the same offsets used for trash, and
        // is destroyed after one second. With any other jarId it stays at the origin.
        Transform copied = Instantiate(bubble, new Vector3(0, 0, 0), Quaternion.identity);
        copied.eulerAngles = new Vector3(0,0, 0);
        switch (jarId)
        {
            case 1:
                copied.localPosition = new Vector3(-2000, -10, -280);
            break;
            case 2:
                copied.localPosition = new Vector3(-4000, -10, -280);
            break;
        }        
        copied.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Destroy(copied.gameObject);
    }

	public void StageCompleted()
	{
        // A zoneTime of -1 stops the countdown loop at its next check. Stage is raised before
        // SetNextStage so the candy machine receives the new number.
        zoneTime = -1;
        stageState = 1;
        stage += 1;
        GameOver();
        StartCoroutine(SetNextStage());
	}

	public void StageFailed()
	{
        // When the continue has already been used, the run ends. Otherwise the jar is paused, the
        // timer is hidden and the continue panel appears one second later.
        if (sceneContinue == 1)
        {
            zoneTime = -1;
            stageState = 0;
            GameOver();
            StartCoroutine(SetRestart());
        }
        else
        {
            switch (jarId)
            {
                case 1:
                    transform.Find("hand1").Find("jar").SendMessage("WaitContinue");
                break;
                case 2:
                    transform.Find("hand2").Find("jar").SendMessage("WaitContinue");
                break;
            }
            gtime.parent.gameObject.SetActive(false);
            // Marks the single continue as used.
            sceneContinue = 1;
            StartCoroutine(ShowContinue());
        }
    }

    IEnumerator ShowContinue()
    {
        yield return new WaitForSeconds(1.0f);
        meUi.Find("ongame").Find("continue").gameObject.SetActive(true);
    }

    /// <summary>
    /// Declining the continue ends the run the same way as a second failure.
    /// </summary>
    public void NonContinued()
    {
        meMusic.volume = 0.2f;
        meUi.Find("ongame").Find("continue").gameObject.SetActive(false);
        zoneTime = -1;
        stageState = 0;
        GameOver();
        StartCoroutine(SetRestart());
    }

    public void MeContinued()
    {
        meMusic.volume = 0.2f;
        meUi.Find("ongame").Find("continue").gameObject.SetActive(false);
        gtime.parent.gameObject.SetActive(true);
        switch(jarId)
        {
            case 1:
                transform.Find("hand1").Find("jar").SendMessage("MeContinue");
            break;
            case 2:
                transform.Find("hand2").Find("jar").SendMessage("MeContinue");
            break;
        }
        // A continue restarts the countdown from 30, so 29 is shown first.
        zoneTime = 30;
        CoverOpened();
    }

    public IEnumerator SetRestart()
    {
        yield return new WaitForSeconds(1.0f);
        // The end screen always uses bgs[3], whatever the shuffled order holds.
        bgUi.gameObject.GetComponent<Image>().sprite = bgs[3];
        meLight.GetComponent<Light>().shadows = LightShadows.Hard;
        meCam.GetComponent<Animator>().Play("final");
        SetEndUi();
        candyMachine.SendMessage("CreateForStack");
        yield return new WaitForSeconds(0.25f);
    }

    public IEnumerator SetNextStage()
    {
        // The candy machine is told the new stage only after a completion. The next jar is chosen
        // one second later either way.
        if (stageState == 1)
        {
            candyMachine.SendMessage("SetStages", stage);
        }
        yield return new WaitForSeconds(1.0f);
        SetStages();
    }

    void DisableJar1()
    {
        transform.Find("hand1").gameObject.SetActive(false);
        // Resets the hidden jar's rotation to (0,90,0) so it starts upright the next time its hand
        // is shown.
        transform.Find("hand1").Find("jar").localEulerAngles = new Vector3(0,90,0);
        if(freezed == 0)
        {
            CandyFrezee();
        }
    }

    void DisableJar2()
    {        
        transform.Find("hand2").gameObject.SetActive(false);
        transform.Find("hand2").Find("jar").localEulerAngles = new Vector3(0,90,0);
    }

}
