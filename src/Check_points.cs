using UnityEngine;

public class Check_points : MonoBehaviour {
public bool lastcheckpoint;
public GameObject cpGroup;
public GameObject cfrig;
public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void endgame(){
		Debug.Log ("gamefinish");
		GameObject gameComplete = GameObject.Find("gameComplete");
		gameComplete.transform.GetChild (0).gameObject.SetActive (true);
		// Only raises the saved level, so replaying an earlier one keeps later levels unlocked.
		if(PlayerPrefs.GetInt("unlocklevel") < LevelManager.levelnum){
			PlayerPrefs.SetInt ("unlocklevel", LevelManager.levelnum);
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			//if this is the last checkpoint, end the game
			if(gameObject.GetComponent<Check_points>().lastcheckpoint){
				cfrig.GetComponent<ControlFreak2.InputRig>().SetSwitchState("end", true); 
				Invoke("endgame", 5f);
			}
			// Show the next checkpoint
			if(transform.GetSiblingIndex() + 1 < cpGroup.transform.childCount && cpGroup.transform.GetChild(transform.GetSiblingIndex() + 1) != null) {
				cpGroup.transform.GetChild(transform.GetSiblingIndex() + 1).gameObject.SetActive(true);
			}
			//hide the current checkpoint
			cpGroup.transform.GetChild(transform.GetSiblingIndex()).gameObject.SetActive(false);
			// pushes forward the timer
			gameplay.timer += 5;
		}

	}
	void Finish(){
		// Invoke uses scaled time, so 2 seconds here last about 6.7 real seconds.
		Time.timeScale = 0.3f;
		Invoke("endgame", 2);
	}
}
