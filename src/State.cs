using UnityEngine;

/// <summary>
/// One state of a StateMachine, sitting on the machine's GameObject. Its listeners are attached only while it is
/// the current state.
/// </summary>
public class State : MonoBehaviour
{
    public virtual void Enter()
    {
        AddListeners();
    }

    public virtual void Exit()
    {
        RemoveListeners();
    }

    /// <summary>
    /// Called by the StateMachine every frame, for the current state only.
    /// </summary>
    public virtual void Play()
    {
    }

    protected virtual void AddListeners()
    {
    }

    protected virtual void RemoveListeners()
    {
    }

    /// <summary>
    /// The listeners are static events, so a state destroyed with its scene lets go of them.
    /// </summary>
    void OnDestroy()
    {
        RemoveListeners();
    }
}
