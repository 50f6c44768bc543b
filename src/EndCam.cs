using UnityEngine;

/// <summary>
/// Finish-line camera mode; CameraJerk enables it once the race is finished.
/// </summary>
public class EndCam : MonoBehaviour
{
}
