/*
 * Drives finger 0 at the screen centre, (180, 320) of 360 by 640, and checks when a held finger
 * counts as a long press, where the follow target goes and when the dog leaves Idle and returns to
 * it.
 */
using UnityEngine;
using Xunit;

public class LongPressTests
{
    [Fact]
    public void AFingerHeldStillIsFollowed_LiftingItBringsBackIdle()
    {
        var scene = Program.BuildScene();
        Play.Touch(TouchPhase.Began, 180, 320);
        Assert.True(scene.dog.isTouchExist);
        Play.Touch(TouchPhase.Stationary, 180, 320, 20);
        Assert.True(scene.dog.isLongPress);
        Assert.Equal("(0.00, 0.00, 1.05)", scene.longPress.followTarget.position.ToString());
        // One frame more before the state changes; the StateController was added before the
        // LongPressController, so its Update runs first in each frame.
        Play.Touch(TouchPhase.Stationary, 180, 320);
        Assert.Same(scene.longPress.longPressFollowState, scene.dog.currentState);

        Play.Touch(TouchPhase.Ended, 180, 320);
        Assert.False(scene.dog.isTouchExist);
        Assert.False(scene.dog.isLongPress);
        Assert.Equal(0f, scene.dog.stateTimer);
        Play.Frames(1);
        Assert.Same(scene.dog.idleState, scene.dog.currentState);
    }

    [Fact]
    public void AFingerThatMovesFirstGivesNoLongPress()
    {
        var scene = Program.BuildScene();
        Play.Touch(TouchPhase.Began, 180, 320);
        Play.Touch(TouchPhase.Moved, 180, 360);
        Play.Touch(TouchPhase.Stationary, 180, 360, 30);
        Assert.False(scene.dog.isLongPress);
    }
}
