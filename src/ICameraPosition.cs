using UnityEngine;

/// <summary>
/// Supplies the camera's current orientation as a quaternion.
/// </summary>
public interface ICameraPosition
{
    Quaternion GetCameraOrientation();
}
