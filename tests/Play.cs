using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives frames through the stand-in's loop, as the start does.</summary>
static class Play
{
    public static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
            Engine.Frame();
    }

    /// <summary>Presses the key in the first of the frames.</summary>
    public static void Key(KeyCode key, int count = 1)
    {
        Input.PressKey(key);
        Frames(count);
    }

    /// <summary>Runs frames with finger 0 in the phase at the screen point.</summary>
    public static void Touch(TouchPhase phase, float x, float y, int count = 1)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(x, y) } };
            Engine.Frame();
        }
    }
}
