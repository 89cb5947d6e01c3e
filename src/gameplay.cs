/*
 * Sets up a driving level from the static choices in LevelManager, runs a countdown that opens the
 * failure panel when time runs out, and handles the pause, resume, next, restart and home buttons.
 * Start enables the chosen truck and camera, finds that truck by tag, enables the chosen level and
 * moves the truck to its start point. Update counts down and mirrors the timer to the text. The
 * button methods set Time.timeScale and LevelManager.levelnum before loading scenes by build
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameplay : MonoBehaviour
{
    /// <summary>
    /// Level roots, indexed by level number minus one; LevelPos holds the matching start transforms
    /// at the same index.
    /// </summary>
    public GameObject[] Levels;
    public GameObject monstertruck;
    public GameObject LevelFailed;
    public GameObject pausepannel;
    public GameObject maincamera;
    public GameObject cam2;
    public GameObject cam3;
    public GameObject cam4;
    public GameObject[] LevelPos;
    /// <summary>
    /// Indexed by LevelManager.vehichleselected minus one and paired with maincamera, cam2, cam3
    /// and cam4 in that order.
    /// </summary>
    public GameObject[] trucks;
    /// <summary>
    /// Remaining seconds, static so it is shared across instances.
    /// </summary>
    public static float timer;
    public Text Timer;


    /// <summary>
    /// Keeps the failure panel from being activated again every frame after time runs out.
    /// </summary>
    bool failed;
    // Start is called before the first frame update
    void Start()
    {
	admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
	admob.Admob.Instance().loadInterstitial();
        failed = false;
        // A value outside 1 to 4 leaves all trucks and cameras as placed in the scene.
        if(LevelManager.vehichleselected == 1)
        {
            trucks[0].SetActive(true);
            trucks[1].SetActive(false);
            trucks[2].SetActive(false);
            trucks[3].SetActive(false);
            maincamera.SetActive(true);
        }
        if (LevelManager.vehichleselected == 2)
        {
            trucks[1].SetActive(true);
            trucks[0].SetActive(false);
            trucks[2].SetActive(false);
            trucks[3].SetActive(false);
            cam2.SetActive(true);
        }
        if (LevelManager.vehichleselected == 3)
        {
            trucks[2].SetActive(true);
            trucks[1].SetActive(false);
            trucks[0].SetActive(false);
            trucks[3].SetActive(false);
            cam3.SetActive(true);
        }
        if (LevelManager.vehichleselected == 4)
        {
            trucks[3].SetActive(true);
            trucks[1].SetActive(false);
            trucks[2].SetActive(false);
            trucks[0].SetActive(false);
            cam4.SetActive(true);
        }
        // Must run after the truck activation: FindGameObjectWithTag returns only active objects,
        // so it picks the truck just enabled if that truck carries the car tag.
        monstertruck = GameObject.FindGameObjectWithTag("car");
        // Level n enables Levels[n-1] and copies position and rotation from LevelPos[n-1]; levels
        // 1 to 3 get 10 seconds, 4 to 10 get 15.
        if(LevelManager.levelnum == 1)
        {
            Levels[0].SetActive(true);
            monstertruck.transform.position = LevelPos[0].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[0].transform.eulerAngles;
            timer = 10;
        }
        if (LevelManager.levelnum == 2)
        {
            Levels[1].SetActive(true);
            monstertruck.transform.position = LevelPos[1].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[1].transform.eulerAngles;
            timer = 10;
        }
        if (LevelManager.levelnum == 3)
        {
            Levels[2].SetActive(true);
            monstertruck.transform.position = LevelPos[2].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[2].transform.eulerAngles;
            timer = 10;
        }
        if (LevelManager.levelnum == 4)
        {
            Levels[3].SetActive(true);
            monstertruck.transform.position = LevelPos[3].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[3].transform.eulerAngles;
            timer = 15;
        }
        if (LevelManager.levelnum == 5)
        {
            Levels[4].SetActive(true);
            monstertruck.transform.position = LevelPos[4].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[4].transform.eulerAngles;
            timer = 15;
        }
        if (LevelManager.levelnum == 6)
        {
            Levels[5].SetActive(true);
            monstertruck.transform.position = LevelPos[5].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[5].transform.eulerAngles;
            timer = 15;
        }
        if (LevelManager.levelnum == 7)
        {
            Levels[6].SetActive(true);
            monstertruck.transform.position = LevelPos[6].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[6].transform.eulerAngles;
            timer = 15;
        }
        if (LevelManager.levelnum == 8)
        {
            Levels[7].SetActive(true);
            monstertruck.transform.position = LevelPos[7].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[7].transform.eulerAngles;
            timer = 15;
        }
        if (LevelManager.levelnum == 9)
        {
            Levels[8].SetActive(true);
            monstertruck.transform.position = LevelPos[8].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[8].transform.eulerAngles;
            timer = 15;
        }
        if (LevelManager.levelnum == 10)
        {
            Levels[9].SetActive(true);
            monstertruck.transform.position = LevelPos[9].transform.position;
            monstertruck.transform.eulerAngles = LevelPos[9].transform.eulerAngles;
            timer = 15;
        }
	


    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is zero while pause has timeScale at 0, so the countdown freezes too.
        timer -= Time.deltaTime;
        // Failure fires once under one second, e.g. at 0.9; the timer keeps going negative
        // afterwards.
        if(timer < 1 && failed == false)
        {
            LevelFailed.SetActive(true);
            failed = true;
        }
        // Rounded to whole seconds, so 9.6 shows as 10.
        Timer.text = timer.ToString("f0");
    }
    public void pause()
    {
        Time.timeScale = 0;
        pausepannel.SetActive(true);
    }
    public void resume()
    {
        // Swaps the banner labelled Left for a top-left one labelled Top.
        admob.Admob.Instance().removeBanner("Left");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT,0,"Top");
        Time.timeScale = 1;
        pausepannel.SetActive(false);
    }
    public void Next()
    {
        // timeScale is global and survives scene loads, so this method, Restart and Home reset it
        // to 1 before loading.
        Time.timeScale = 1;
        // Levels 1 to 9 advance and reload build scene 2; after level 10 the number stays at 10
        // and scene 0 loads.
        if (LevelManager.levelnum < 10)
        {
            LevelManager.levelnum++;
            Application.LoadLevel(2);
        }
	else
        {
        Application.LoadLevel(0);
	}

    }
    public void Restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel(2);
    }
    public void Home()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
}
