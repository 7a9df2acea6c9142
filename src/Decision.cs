using UnityEngine;

/// <summary>
/// A question a transition asks of the dog's flags; its answer picks trueState or falseState.
/// </summary>
public abstract class Decision : ScriptableObject
{
    public abstract bool Decide(StateController controller);
}
