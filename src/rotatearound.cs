using UnityEngine;

public class rotatearound : MonoBehaviour
{
    public GameObject truck;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Orbits around truck on the world X axis at 5 degrees per second. truck must be assigned.
        transform.RotateAround(truck.transform.position,Vector3.right,5 * Time.deltaTime);
    }
}
