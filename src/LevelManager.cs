/*
 * Runs a menu scene that moves the player from the main menu to picking one of four trucks, then
 * to picking a level. Play shows the first truck, next and prev rotate which truck is shown, and
 * selectvehichle stores the chosen truck and opens level selection. Each LevelN method stores its
 * number and loads scene index 2. The choices live in static fields, so they are still readable
 * after that scene change.
 */
using UnityEngine;
using admob;



public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Static, so the level number outlives the scene load in LevelN.
	/// </summary>
	public static int levelnum;

	public GameObject loading;
	public GameObject mainmenu;
	public GameObject levelselection;
	public GameObject vehichleselection;
	public GameObject[] trucks;

	/// <summary>
	/// Start hides entries from index 1 up to the saved unlocklevel value, so element 0 is never
	/// touched there.
	/// </summary>
	public GameObject[] locks;
	public static int vehichleselected;
	// Use this for initialization
	void Start ()
	{

		Admob.Instance ().initAdmob ("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/1111111111");
		
		Admob.Instance ().loadInterstitial ();		




		// Time scale and listener volume persist across scenes, so a game left paused or muted
		// would otherwise stay that way here.
		Time.timeScale = 1;
		AudioListener.volume=1;






		// Example: unlocklevel 3 hides locks[1] to locks[3]; an unsaved key reads as 0, so the
		// loop never runs.
		for(int a=1;a<=PlayerPrefs.GetInt("unlocklevel");a++)
		{
			locks[a].SetActive(false);
		}



	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Level1 to Level10 differ only in the number stored; all load the same scene.
	/// </summary>
	public void Level1 ()
	{
		levelnum = 1;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level2 ()
	{
		levelnum = 2;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level3 ()
	{
		levelnum = 3;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level4 ()
	{
		levelnum = 4;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level5 ()
	{
		levelnum = 5;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level6 ()
	{
		levelnum = 6;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level7 ()
	{
		levelnum = 7;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level8 ()
	{
		levelnum = 8;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level9 ()
	{
		levelnum = 9;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Level10 ()
	{
		levelnum = 10;
		loading.SetActive (true);
		Application.LoadLevel (2);
	}

	public void Play ()
	{
		mainmenu.SetActive (false);
		vehichleselection.SetActive (true);
		trucks[0].SetActive (true);
		

	}

	/// <summary>
	/// Moves forward around the ring 0→1→2→3→0; only the first active truck in checking order
	/// moves, and nothing happens if none is active.
	/// </summary>
	public void next ()
	{   
		
		if(trucks[0].activeSelf)
		{
			trucks[1].SetActive(true);
			trucks[0].SetActive(false);
		}
		else if(trucks[1].activeSelf)
		{
			trucks[2].SetActive(true);
			trucks[1].SetActive(false);
		}
		else if(trucks[2].activeSelf)
		{
			trucks[3].SetActive(true);
			trucks[2].SetActive(false);
		}
		else if(trucks[3].activeSelf)
		{
			trucks[0].SetActive(true);
			trucks[3].SetActive(false);
		}
		else
		{
		}


	}

	/// <summary>
	/// Same ring as next, walked backwards: 0→3→2→1→0.
	/// </summary>
	public void prev ()
	{
		if(trucks[0].activeSelf)
		{
			trucks[3].SetActive(true);
			trucks[0].SetActive(false);
		}
		else if(trucks[1].activeSelf)
		{
			trucks[0].SetActive(true);
			trucks[1].SetActive(false);
		}
		else if(trucks[2].activeSelf)
		{
			trucks[1].SetActive(true);
			trucks[2].SetActive(false);
		}
		else if(trucks[3].activeSelf)
		{
			trucks[2].SetActive(true);
			trucks[3].SetActive(false);
		}
		else
		{
		}


	}

	/// <summary>
	/// Stores the choice 1-based, so trucks[0] becomes 1, after moving the banner from top to
	/// bottom-left.
	/// </summary>
	public void selectvehichle ()
	{
		admob.Admob.Instance().removeBanner("Top");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_LEFT, 0,"Left");
			
		if(trucks[0].activeSelf)
		{
			vehichleselected=1;
			vehichleselection.SetActive(false);
			trucks[0].SetActive (false);
			levelselection.SetActive (true);
		}
		else if(trucks[1].activeSelf)
		{
			vehichleselected=2;
			vehichleselection.SetActive(false);
			trucks[1].SetActive (false);
			levelselection.SetActive(true);
		}
		else if(trucks[2].activeSelf)
		{
			vehichleselected=3;
			vehichleselection.SetActive(false);
			trucks[2].SetActive (false);
			levelselection.SetActive(true);
		}
		else if(trucks[3].activeSelf)
		{
			vehichleselected=4;
			vehichleselection.SetActive(false);
			trucks[3].SetActive (false);
			levelselection.SetActive(true);
		}
		else
		{
		}
		
		
	}

	public void OpenURL (string s)
	{
		Application.OpenURL (s);
	}

	/// <summary>
	/// Undoes the banner move made in selectvehichle.
	/// </summary>
	public void Back ()
	{
		admob.Admob.Instance().removeBanner("Left");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0,"Top");
		
		levelselection.SetActive (false);
		mainmenu.SetActive (true);
	}



}
