using UnityEngine;

/// <summary>
/// Where a revive puts the car back. CarToPoint records the level's start point here.
/// </summary>
public class ResurgenceDate
{
    private static ResurgenceDate _instance;
    public static ResurgenceDate Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResurgenceDate();
            }
            return _instance;
        }
    }

    public Vector3 ResurrectionPosition;
    public Quaternion ResurrectionRotation;
}
