using UnityEngine;

/// <summary>
/// One behaviour of the dog: each frame its actions run, then each transition hands the state its
/// decision picks to the controller.
/// </summary>
public class State : ScriptableObject
{
    public Action[] actions = new Action[0];
    public Transition[] transitions = new Transition[0];
    public Color sceneGizmoColor;

    public void UpdateState(StateController controller)
    {
        foreach (Action action in actions)
        {
            action.Act(controller);
        }

        foreach (Transition transition in transitions)
        {
            controller.TransitionToState(transition.decision.Decide(controller) ? transition.trueState : transition.falseState);
        }
    }

    /// <summary>
    /// Starts the state afresh: the dog drops any movement trigger left from the state before.
    /// </summary>
    public void Reset(StateController controller)
    {
        controller.movementController.ResetTriggers();
    }
}
