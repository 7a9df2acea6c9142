using UnityEngine;

/// <summary>
/// Work a state does every frame, before its transitions are decided.
/// </summary>
public abstract class Action : ScriptableObject
{
    public abstract void Act(StateController controller);
}
