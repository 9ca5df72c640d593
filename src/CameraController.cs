/*
 * Places the camera each LateUpdate according to its state. Orbit circles the target at 8 units
 * out and 2 up, 10 degrees a second. Follow keeps a settings-chosen offset and copies the target's
 * rotation. Static leaves the camera where it was put. MoveTo tweens from the current pose to a
 * given one. Every state change goes through SetState, which kills any running tween so that it
 * cannot keep writing the transform.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The game camera: it orbits a target, follows it from the settings' camera distance, stands still, or moves to a
/// pose. Each new state stops the move under way.
/// </summary>
public class CameraController : SingletonMonoBehaviour<CameraController>
{
    private const float ORBIT_DEGREES_PER_SEC = 10f;
    private const float ORBIT_DISTANCE = 8f;

    /// <summary>
    /// Index 0 is Far and index 1 is Near, in CameraMode's order. Each offset is added in world
    /// axes and is not turned with the target.
    /// </summary>
    private static readonly Vector3[] FOLLOW_OFFSETS = { new Vector3(0f, 4f, -10f), new Vector3(0f, 2f, -5f) };

    private enum CameraState { Static, Orbit, Follow }

    private CameraState cameraState;
    private Transform target;
    /// <summary>
    /// Never reset, so a new orbit continues from the last angle.
    /// </summary>
    private float orbitAngle;
    private Tweener movement;

    public void ToOrbitState(Transform target)
    {
        SetState(CameraState.Orbit, target);
    }

    public void ToFollowState(Transform target)
    {
        SetState(CameraState.Follow, target);
    }

    public void ToStaticState(Transform point)
    {
        SetState(CameraState.Static, null);
        transform.position = point.position;
        transform.rotation = point.rotation;
    }

    public void MoveTo(CameraMovement cameraMovement)
    {
        SetState(CameraState.Static, null);
        Pose from = new Pose(transform);
        // The tween drives t from 0 to 1 over secs, blending from the pose captured at the start.
        movement = DOTween.To(() => 0f, t =>
            {
                transform.position = Vector3.Lerp(from.position, cameraMovement.pose.position, t);
                transform.rotation = Quaternion.Lerp(from.rotation, cameraMovement.pose.rotation, t);
            }, 1f, cameraMovement.secs)
            .SetEase(cameraMovement.ease)
            .OnComplete(() => cameraMovement.onComplete?.Invoke());
    }

    void SetState(CameraState cameraState, Transform target)
    {
        // By DOTween default, Kill does not run OnComplete, so an interrupted move never fires its
        // callback.
        movement?.Kill();
        this.cameraState = cameraState;
        this.target = target;
    }

    void LateUpdate()
    {
        switch (cameraState)
        {
            case CameraState.Orbit:
                orbitAngle += ORBIT_DEGREES_PER_SEC * Time.deltaTime;
                float radians = orbitAngle * (float) System.Math.PI / 180f;
                // At an angle of 90 the offset is (8, 2, 0).
                transform.position = target.position + new Vector3(Mathf.Sin(radians) * ORBIT_DISTANCE, 2f, Mathf.Cos(radians) * ORBIT_DISTANCE);
                // Yaw at angle plus 180 turns the camera back toward the target, pitched 10
                // degrees down.
                transform.rotation = Quaternion.Euler(10f, orbitAngle + 180f, 0f);
                break;
            case CameraState.Follow:
                transform.position = target.position + FOLLOW_OFFSETS[(int) Config.Instance.settingsData.cameraMode];
                transform.rotation = target.rotation;
                break;
        }
    }
}
