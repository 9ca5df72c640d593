using UnityEngine;

/// <summary>
/// Switches among State components on its own GameObject. There is no same-state shortcut, so changing to the
/// current state exits and re-enters it, and a state may change state again from inside its Enter.
/// </summary>
public class StateMachine : MonoBehaviour
{
    private State currentState;
    private State previousState;

    public void ChangeState<T>() where T : State
    {
        T state = GetComponent<T>();

        if (state == null)
        {
            state = gameObject.AddComponent<T>();
        }

        ToState(state);
    }

    public void PreviousState()
    {
        ToState(previousState);
    }

    private void ToState(State state)
    {
        if (currentState != null)
        {
            currentState.Exit();
        }

        previousState = currentState;
        currentState = state;
        currentState.Enter();
    }

    void Update()
    {
        if (currentState != null)
        {
            currentState.Play();
        }
    }
}
