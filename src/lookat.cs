using UnityEngine;


public class lookat : MonoBehaviour
{

    GameObject target;
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        // Searches every frame, so a newly active "target" object is picked up. With none active,
        // the rotation is kept.
        target = GameObject.FindGameObjectWithTag("target");
        if (target != null)
        {
            transform.LookAt (target.transform);
        }
    }

}
