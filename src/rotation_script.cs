using UnityEngine;
public class rotation_script : MonoBehaviour {
	public float  speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns speed degrees per frame about local X, so spin rate follows frame rate.
		transform.Rotate (speed, 0, 0);
	}
}
