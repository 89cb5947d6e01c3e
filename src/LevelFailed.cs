using UnityEngine;

public class LevelFailed : MonoBehaviour
{

	public GameObject Failpannel;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		// Only colliders tagged Player open the panel; others pass through.
		if (other.tag == "Player") {
			Failpannel.SetActive (true);
		}
	}
}
