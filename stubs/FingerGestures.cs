// Stand-in for the FingerGestures parts the scripts in src/ use (TapGesture and TBOrbit), which
// cannot be had here. It reads no touch input: the example hands gestures to the scripts itself.
using UnityEngine;

public class TapGesture
{
    /// <summary>
    /// The object under the finger, or null when the tap hit nothing.
    /// </summary>
    public GameObject Selection { get; set; }
}

/// <summary>
/// Orbits the object it sits on around target at a distance, yaw and pitch kept within limits.
/// </summary>
public class TBOrbit : MonoBehaviour
{
    public Transform target;

    public float minDistance, maxDistance, distance;
    public bool clampYawAngle;
    public float minYaw, maxYaw, yaw;
    public bool clampPitchAngle;
    public float minPitch, maxPitch, pitch;

    /// <summary>
    /// Takes a view's limits and starting values, holding distance always, and yaw and pitch where
    /// their clamp is on, within the limits; then places this object on that orbit, facing target.
    /// </summary>
    public void ResetDistanceYawPitchInfo(bool isGlobalOrLocalView, float minDistance, float maxDistance, float initialDistance,
        bool clampYaw, float minYaw, float maxYaw, float initialYaw,
        bool clampPitch, float minPitch, float maxPitch, float initialPitch)
    {
        this.minDistance = minDistance;
        this.maxDistance = maxDistance;
        distance = System.Math.Clamp(initialDistance, minDistance, maxDistance);
        clampYawAngle = clampYaw;
        this.minYaw = minYaw;
        this.maxYaw = maxYaw;
        yaw = clampYaw ? System.Math.Clamp(initialYaw, minYaw, maxYaw) : initialYaw;
        clampPitchAngle = clampPitch;
        this.minPitch = minPitch;
        this.maxPitch = maxPitch;
        pitch = clampPitch ? System.Math.Clamp(initialPitch, minPitch, maxPitch) : initialPitch;

        // Yaw turns about world up, from looking along +z; a positive pitch looks down on target.
        double yawRad = yaw * System.Math.PI / 180, pitchRad = pitch * System.Math.PI / 180;
        Vector3 facing = new Vector3((float)(System.Math.Sin(yawRad) * System.Math.Cos(pitchRad)),
            (float)-System.Math.Sin(pitchRad), (float)(System.Math.Cos(yawRad) * System.Math.Cos(pitchRad)));
        transform.position = target.position - facing * distance;
        transform.LookAt(target.position);
    }
}
