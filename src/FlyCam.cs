using UnityEngine;

public class FlyCam : MonoBehaviour {

	private int currentWaypoint = 0;
    public float rotateSpeed = 1f;
    public float moveSpeed = 10f;
	public float magnitudeMax= 10f;

    // Update is called once per frame
    void Update()
    {
		
		// With an empty waypoint list the camera holds its position and rotation.
		if(WaypointCam.waypoints.Length > 0){
			// The target in the camera's local space; its length is the distance checked against
			// magnitudeMax to decide arrival.
			Vector3 relativePos = transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);
			Quaternion rotation = Quaternion.LookRotation(WaypointCam.waypoints[currentWaypoint].position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotateSpeed);
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			// Moves along the current facing, not straight at the target, so the path curves while
			// the slerp is still turning.
			transform.position += forward * moveSpeed * Time.deltaTime;
			if(relativePos.magnitude < magnitudeMax)
			{
		        currentWaypoint++;

				// currentWaypoint is the index into the waypoints array, so it can't be larger than
				// (waypoints.Length - 1). We want the flyCam to go back to the first waypoint (index = 0) 
				// after it reaches the last one so that it keeps patrolling
				if (currentWaypoint>=WaypointCam.waypoints.Length) {
					currentWaypoint = 0;
				}
			}
		}
    }
}
