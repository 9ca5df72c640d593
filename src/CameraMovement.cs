using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Where a transform stands and faces.
/// </summary>
public class Pose
{
    public Vector3 position;
    public Quaternion rotation;

    public Pose(Transform transform)
    {
        position = transform.position;
        rotation = transform.rotation;
    }
}

/// <summary>
/// A camera move to a pose, over secs with an ease; onComplete runs when it arrives.
/// </summary>
public class CameraMovement
{
    public Pose pose;
    public float secs;
    public Ease ease;
    public Action onComplete;

    public CameraMovement(Pose pose, float secs, Ease ease, Action onComplete = null)
    {
        this.pose = pose;
        this.secs = secs;
        this.ease = ease;
        this.onComplete = onComplete;
    }
}
