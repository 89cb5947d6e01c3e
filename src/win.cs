/*
 * Ends a level when the player enters this trigger: the player's body is frozen, the celebration
 * camera for the chosen vehicle replaces the control camera, and three seconds later Win shows the
 * completion panel and records progress.
 */
using UnityEngine;

public class win : MonoBehaviour
{
    public GameObject LevelComplete;
    public GameObject ControlCamera;
    public GameObject[] celebrationcameras;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider col)
    {

        if (col.tag == "Player")
        {
            Invoke("Win",3);
            // isKinematic stops physics from moving the vehicle during the celebration.
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (LevelManager.vehichleselected == 1)
            {
                celebrationcameras[0].SetActive(true);
            }
            if (LevelManager.vehichleselected == 2)
            {
                celebrationcameras[1].SetActive(true);
            }
            if (LevelManager.vehichleselected == 3)
            {
                celebrationcameras[2].SetActive(true);
            }
            if (LevelManager.vehichleselected == 4)
            {
                celebrationcameras[3].SetActive(true);
            }
        ControlCamera.SetActive(false);          
        }
    }
    void Win()
    {
        LevelComplete.SetActive(true);
        // Stores the highest level completed; a missing key reads as 0, so finishing level 1 first
        // saves 1.
        if (PlayerPrefs.GetInt("unlocklevel") < LevelManager.levelnum)
        {
            PlayerPrefs.SetInt("unlocklevel", LevelManager.levelnum);
        }

    }
}
