/*
 * Moves the object toward waypoints on the x-z plane each frame, keeping its height.
 */
using UnityEngine;

public class carAI : MonoBehaviour
{
    public GameObject[] wayPoints;
    public Vector3 refVelocity;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        for (int i = 0; i < wayPoints.Length; i++)
        {
			// Each waypoint whose x and z both differ from the object's is damped toward in the
			// same frame, with later entries acting last and one shared velocity; smoothTime is
			// deltaTime times 10000, about 167 s at 60 fps.
			if(transform.position.x != wayPoints[i].transform.position.x && transform.position.z != wayPoints[i].transform.position.z){
				transform.position = Vector3.SmoothDamp(transform.position, new Vector3(wayPoints[i].transform.position.x, transform.position.y, wayPoints[i].transform.position.z), ref refVelocity, Time.deltaTime*10000f );
			}
            
        }
    }
}
