using UnityEngine;

public class WaypointCam : MonoBehaviour {

    /// <summary>
    /// Static so FlyCam can read it without a reference. GetComponentsInChildren includes this
    /// object's own Transform, so that is waypoint 0.
    /// </summary>
    public static Transform[] waypoints;
    public Color WaypointsColor = Color.red;
    public bool draw = true;

    void Awake()
    {
        waypoints = gameObject.GetComponentsInChildren<Transform>();
     }

    void OnDrawGizmos()
    {
        if (draw)
        {
        // the array of waypoints is filled automatically as soon as any change is made in the hierarchy
            waypoints = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform t in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(t.position, 1);
                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(t.position, 6);
            }
        }
    }
}
