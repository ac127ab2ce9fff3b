/*
 * Fills the static waypoints array that FlyCam follows with this object's own Transform and all
 * its children. When draw is set, it also draws a solid and a wire sphere at each one in the
 * editor.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour
{
	//waypoint
	public static Transform[] waypoints;
	public Color WaypointsColor = new Color(1, 0, 0, 1);
	public bool draw = true;

	//end

	void Awake()
	{
		//waypoint
		waypoints = gameObject.GetComponentsInChildren<Transform>();
		//end
	}

	void OnDrawGizmos()
	{
		//waypoint
		if (draw)
		{
			// Rebuilding here keeps the array in step with children added or moved in the editor.
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform trans in waypoints)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(trans.position, 1f);

				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(trans.position, 6f);
			}

		}
		//end
	}
}
