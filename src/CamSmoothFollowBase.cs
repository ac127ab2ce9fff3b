using UnityEngine;

/// <summary>
/// The follow code that CamSmoothFollow, CamSmoothFollow_2 and CamSmoothFollow_3 share: the camera
/// moves toward a point behind and above target, damped by Time.deltaTime, and looks at it.
/// </summary>
public abstract class CamSmoothFollowBase : MonoBehaviour
{
    public Transform target;
    public float distance = 8f;
    public float height = 4f;
    public float damping = 3f;

    void LateUpdate()
    {
        if (!target)
            return;
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
