using UnityEngine;

/// <summary>
/// True while a finger is long-pressed, so the dog follows it.
/// </summary>
public class LongPressDecision : Decision
{
    public override bool Decide(StateController controller)
    {
        return controller.isLongPress;
    }
}
