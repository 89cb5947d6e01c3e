using UnityEngine;

public class checkpointtarget : MonoBehaviour
{
	public GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// Requires target to be set, in the inspector or via newtarget, before the first Update.
		transform.LookAt (target.transform);
    }

	public void newtarget (GameObject g)
	{
		target = g;
	}
}
