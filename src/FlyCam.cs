/*
 * Flies this object around the loop in WaypointCam.waypoints each frame. It turns gradually toward
 * the current waypoint and moves along its own forward axis at moveSpeed. Once within magnitudeMax
 * of that waypoint it moves on to the next, wrapping to the first.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour
{
	//waypoint
	public float rotateSpeed = 1f;
	public float moveSpeed = 10f;
	public float magnitudeMax = 10f;
	int currentWaypoint;

	//end

	// Update is called once per frame
	void Update()
	{
		//waypoint

		if (WaypointCam.waypoints.Length > 0)
		{
			// Measured in local space, so this object's scale affects the magnitudeMax check.
			Vector3 relativePoint = transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);

			Quaternion targetRot = Quaternion.LookRotation(WaypointCam.waypoints[currentWaypoint].position - transform.position);
			// Turns a fraction of the remaining angle per frame, for example 0.016 at 60 fps with
			// rotateSpeed 1.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * rotateSpeed); //Turn to target

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			transform.position += forward * moveSpeed * Time.deltaTime; //Moving to camera forward position

			if (relativePoint.magnitude < magnitudeMax)
			{
				currentWaypoint++;
				if (currentWaypoint >= WaypointCam.waypoints.Length)
				{
					currentWaypoint = 0;
				}
			}
		}

		//end
	}
}
