/*
 * Spins the object about its z axis every frame.
 */
using UnityEngine;

public class rotatecheckpoint : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Adds 2 degrees per frame, not per second: 60 fps gives 120 degrees a second.
        gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x,gameObject.transform.eulerAngles.y,gameObject.transform.eulerAngles.z + 2f);
    }
}
