/*
 * Plays the built scene with key G and the accelerometer, checking when a throw starts, where it
 * aims, that a catch ends the fetch, and that the dog's place, its state or a flight already under
 * way block a throw.
 */
using UnityEngine;
using Xunit;

public class FrisbeeTests
{
    /// <summary>The aim's x over its z from the start point, read off the frisbee's flight.</summary>
    static float AimSlope(Transform frisbee) => frisbee.position.x / (frisbee.position.z + 1.5f);

    [Fact]
    public void GThrowsTowardTheDog_ItIsCaught_TheFetchEnds_AndGThrowsAgain()
    {
        var scene = Program.BuildScene();
        Transform frisbee = scene.frisbee.transform;
        MeshRenderer flying = scene.frisbee.GetComponent<MeshRenderer>();
        MeshRenderer inMouth = scene.frisbee.dogMouthFrisbeeGO.GetComponent<MeshRenderer>();
        // One frame first, so every behaviour's Start has run before G is read.
        Play.Frames(1);
        Play.Key(KeyCode.G);
        Assert.True(flying.enabled);
        Assert.True(scene.dog.isFrisbeeFlying);
        // From the start point toward (0.7 - 1, 0.3, 1), climbing at a pitch of -20.
        Assert.Equal(-0.3 / 2.5, AimSlope(frisbee), 3);
        // Expects a speed of 1.8 per second over one 1/60 s frame at a climb of 20 degrees (π/9).
        Assert.Equal(0.3 + 1.8 / 60 * System.Math.Sin(System.Math.PI / 9), frisbee.position.y, 4);

        scene.dog.transform.position = new Vector3(-0.63f, 0f, 3.49f);
        // About 4.2 s of flight toward the moved dog, enough for the catch and for Idle's
        // EndFetchAction to clear the flying flag.
        Play.Frames(250);
        Assert.False(flying.enabled);
        Assert.True(inMouth.enabled);
        Assert.True(scene.dog.isFrisbeeCaught);
        Assert.False(scene.dog.isFrisbeeFlying);

        scene.dog.transform.position = new Vector3(-2f, 0f, 1f);
        Play.Key(KeyCode.G);
        Assert.True(scene.dog.isFrisbeeFlying);
        Assert.False(scene.dog.isFrisbeeCaught);
        // -0.7 over 2.5 is -0.28: the second throw again starts from the start point and aims at
        // the dog's new place.
        Assert.Equal(-0.7 / 2.5, AimSlope(frisbee), 3);
    }

    [Fact]
    public void NoThrowWithTheDogAtHalfBack_OutOfIdle_OrWhileOneFlies()
    {
        var scene = Program.BuildScene();
        scene.dog.transform.position = new Vector3(0.7f, 0f, -0.5f);
        Play.Key(KeyCode.G);
        Assert.False(scene.dog.isFrisbeeFlying);

        scene.dog.transform.position = new Vector3(0.7f, 0f, 1f);
        // The next frame Idle's transition leads to LongPressFollow, where G gives no throw;
        // clearing the flag and one more frame return to Idle.
        scene.dog.isLongPress = true;
        Play.Frames(1);
        Play.Key(KeyCode.G);
        Assert.False(scene.dog.isFrisbeeFlying);

        scene.dog.isLongPress = false;
        Play.Frames(1);
        Play.Key(KeyCode.G, 30);
        Assert.True(scene.dog.isFrisbeeFlying);
        float z = scene.frisbee.transform.position.z;
        Play.Key(KeyCode.G);
        // A second G while flying does not send the frisbee back to z = -1.5.
        Assert.True(scene.frisbee.transform.position.z > z);
    }

    [Fact]
    public void AJoltThrows_SteadyGravityDoesNot()
    {
        var scene = Program.BuildScene();
        Input.acceleration = new Vector3(0f, -1f, 0f);
        Play.Frames(60);
        Assert.False(scene.dog.isFrisbeeFlying);
        Input.acceleration = new Vector3(2f, -1f, 0f);
        Play.Frames(1);
        Assert.True(scene.dog.isFrisbeeFlying);
    }
}
