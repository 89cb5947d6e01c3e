using UnityEngine;


/// <summary>
/// Enables the next checkpoint when the player reaches this one.
/// </summary>
public class TargetHandler : MonoBehaviour
{
	// Start is called before the first frame update
	
	public GameObject target2;
	public GameObject arrow;
    void Start()
    {
		Time.timeScale = 1;
		arrow = GameObject.Find("arrow");
		// Points the checkpointtarget on the object named "arrow" at this checkpoint.
		arrow.GetComponent<checkpointtarget>().newtarget(gameObject);
	}

	// Update is called once per frame
	void Update()
    {
	
    }

	void OnTriggerEnter(Collider col)
	{
		if(col.tag== "Player")
		{
			// Shows the next checkpoint, then hides this one from the minimap and the scene.
			target2.SetActive(true);
			gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			gameObject.SetActive(false);
		}
	}
}
