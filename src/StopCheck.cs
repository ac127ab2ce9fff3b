using UnityEngine;

/// <summary>
/// Sits on the gas and brake controls and holds the car they act on.
/// </summary>
public class StopCheck : MonoBehaviour
{
    public Transform target;
}
