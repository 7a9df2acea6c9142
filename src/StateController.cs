/*
 * Runs the current State once per frame while aiActive is set and counts how long it has been
 * active. TransitionToState switches states, calling Reset on the new one and zeroing the timer,
 * while remainState means stay put. Its public flags are written by the input and frisbee
 * controllers.
 */
using UnityEngine;

public class StateController : MonoBehaviour
{
    public State currentState;
    public State remainState;
    public State idleState;

    public BeagleMovementController movementController;

    public bool isTouchExist = false;
    /// <summary>
    /// Seconds since the last state change or ResetStateTimer call.
    /// </summary>
    public float stateTimer;

    public bool isLongPress = false;

    public bool isSwipeTriggered = false;
    public float swipeTriggeredTime;

    public bool isPressScreenTriggered = false;

    public bool isFrisbeeFlying = false;
    public bool isFrisbeeCaught = false;
    public bool isFrisbeeReturned = false;

    public bool aiActive = true;

    /// <summary>
    /// Animator hashes computed once when the component is created.
    /// </summary>
    public int idleAnimStateHash = Animator.StringToHash("Idle");

    public int urgentRunTrigger = Animator.StringToHash("UrgentRunTrigger");

    // Use this for initialization
    private void Start()
    {
        Time.timeScale = 1.0f;
    }

    // Update is called once per frame
    private void Update()
    {
        // While the AI is off, neither the state update nor the timer runs.
        if (!aiActive)
            return;

        currentState.UpdateState(this);

        stateTimer += Time.deltaTime;
    }

    void OnDrawGizmos()
    {
        if (currentState != null)
        {
            Gizmos.color = currentState.sceneGizmoColor;
            Gizmos.DrawWireSphere(transform.position, 0.5f);
        }
    }

    public void TransitionToState(State nextState)
    {
        // Passing remainState does nothing, so the current state is not reset and its timer keeps
        // counting.
        if (nextState != remainState)
        {
            Debug.Log("AI Transition:: " + currentState.name + " -> " + nextState.name);

            currentState = nextState;

            // Reset is called after the swap so it acts on the new state.
            currentState.Reset(this);

            stateTimer = 0;
        }
    }

    public void ResetStateTimer()
    {
        stateTimer = 0;
    }

}
