/// <summary>
/// One of the race's three follow cameras on the main camera; CameraManager switches between them.
/// </summary>
public class CamSmoothFollow : CamSmoothFollowBase
{
}
