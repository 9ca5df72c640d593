using System;

/// <summary>
/// A struct, so it reads as no input before the first frame fills it.
/// </summary>
[Serializable]
public struct InputData
{
    public float gas;
    public float brake;
    public float steer;
    public float boost;
    public float pitch;

    public InputData(float gas, float brake, float steer, float boost, float pitch)
    {
        this.gas = gas;
        this.brake = brake;
        this.steer = steer;
        this.boost = boost;
        this.pitch = pitch;
    }
}
