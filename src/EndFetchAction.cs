using UnityEngine;

/// <summary>
/// Ends a fetch once the frisbee is caught, so the next throw can start.
/// </summary>
public class EndFetchAction : Action
{
    public override void Act(StateController controller)
    {
        if (controller.isFrisbeeCaught)
        {
            controller.isFrisbeeFlying = false;
        }
    }
}
