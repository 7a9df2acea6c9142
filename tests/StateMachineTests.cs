/*
 * Checks that Remain keeps Idle with its timer running, 30 frames giving 0.5 s, and that entering
 * LongPressFollow restarts the timer and is logged, which Console.SetOut captures.
 */
using System;
using System.IO;
using Xunit;

public class StateMachineTests
{
    [Fact]
    public void RemainKeepsTheStateAndTimer_AnotherStateIsEnteredAfresh()
    {
        var scene = Program.BuildScene();
        Play.Frames(30);
        Assert.Same(scene.dog.idleState, scene.dog.currentState);
        Assert.Equal(0.5, scene.dog.stateTimer, 3);

        StringWriter log = new StringWriter();
        Console.SetOut(log);
        scene.dog.isLongPress = true;
        Play.Frames(1);
        Assert.Same(scene.longPress.longPressFollowState, scene.dog.currentState);
        Assert.Equal(1 / 60.0, scene.dog.stateTimer, 5);
        Assert.Contains("AI Transition:: Idle -> LongPressFollow", log.ToString());
    }
}
