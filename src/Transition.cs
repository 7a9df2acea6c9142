/*
 * Holds one decision and two states; serializable so Unity's inspector can edit it.
 */
using UnityEngine;

[System.Serializable]
public class Transition
{
    public Decision decision;
    public State trueState;
    public State falseState;
}
