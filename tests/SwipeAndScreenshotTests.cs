/*
 * Checks swipes made with finger 0 and the screenshots taken on P, H and J, reading the PNG header
 * for the size and counting files in a temporary working folder.
 */
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using Xunit;

public class SwipeAndScreenshotTests
{
    [Fact]
    public void AFastOrLongMoveIsASwipeForATenthOfASecond_AShortSlowOneIsNot()
    {
        var scene = Program.BuildScene();
        Play.Touch(TouchPhase.Began, 100, 320);
        Play.Touch(TouchPhase.Stationary, 100, 320, 59);
        // 50 px after about one second: short and slow, so no swipe.
        Play.Touch(TouchPhase.Ended, 150, 320);
        Assert.False(scene.dog.isSwipeTriggered);

        Play.Touch(TouchPhase.Began, 100, 320);
        Play.Touch(TouchPhase.Ended, 150, 320, 3);
        Assert.True(scene.dog.isSwipeTriggered);
        Play.Frames(7);
        // The flag set within three frames is gone seven frames later.
        Assert.False(scene.dog.isSwipeTriggered);

        Play.Touch(TouchPhase.Began, 0, 320);
        Play.Touch(TouchPhase.Stationary, 0, 320, 120);
        Play.Touch(TouchPhase.Ended, 200, 320);
        Assert.True(scene.dog.isSwipeTriggered);
    }

    [Fact]
    public void PWritesAPngAtTheCameraSize_HToJWritesANumberedSequence()
    {
        string back = Directory.GetCurrentDirectory(), folder = Directory.CreateTempSubdirectory().FullName;
        Directory.SetCurrentDirectory(folder);
        Program.BuildScene();
        Play.Key(KeyCode.P);
        byte[] png = File.ReadAllBytes("Screenshot.png");
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
        // The PNG header holds width and height big-endian at bytes 16 and 20.
        Assert.Equal(360, BinaryPrimitives.ReadInt32BigEndian(png[16..]));
        Assert.Equal(640, BinaryPrimitives.ReadInt32BigEndian(png[20..]));

        Play.Key(KeyCode.H, 60);
        // Minus one for Screenshot.png; the test expects H's files to be numbered from 0.
        int shots = Directory.GetFiles(".", "Screenshot*.png").Length - 1;
        Assert.InRange(shots, 2, 24);
        Assert.True(File.Exists("Screenshot" + (shots - 1) + ".png"));
        Play.Key(KeyCode.J, 30);
        // J adds no file, and Texture.live of 0 means every texture created was destroyed.
        Assert.Equal(shots + 1, Directory.GetFiles(".", "Screenshot*.png").Length);
        Assert.Equal(0, Texture.live);
        Directory.SetCurrentDirectory(back);
        Directory.Delete(folder, true);
    }
}
