/*
 * Orbits this object around its parent's position about the world up axis by RoatSpeed degrees
 * every frame, so the speed depends on frame rate.
 */
using UnityEngine;

public class CarRoat : MonoBehaviour
{

	public Transform CarPoint;//获得车辆的位置
	public float RoatSpeed;//获得旋转的速度

    public CarRoat()
    {
    }

    void Start()
    {
        CarPoint = transform.parent;
    }

    void Update()
    {
		transform.RotateAround(CarPoint.position,Vector3.up,RoatSpeed);//绕着 汽车的位置的 上方向进行旋转
    }
}
