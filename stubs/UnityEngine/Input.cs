// Stand-in for the Unity engine (not Unity), with only what the game's scripts, the start and the tests call:
// time, screen, log, input. The host sets the screen, the acceleration and each frame's keys and touches.
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
    public static float timeScale = 1f;
}

public static class Screen
{
    public static int width, height;
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public enum KeyCode { G, H, J, P }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
    public int fingerId;
    public Vector2 position;
    public TouchPhase phase;
}

public static class Input
{
    static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
    static bool _mouseDown, _mouseUp;

    public static Vector3 acceleration;
    public static Touch[] touches = new Touch[0];
    public static bool simulateMouseWithTouches;

    public static int touchCount => touches.Length;
    public static Vector3 mousePosition { get; private set; }

    public static bool GetKeyDown(KeyCode key) => _keysDown.Contains(key);
    public static bool GetMouseButtonDown(int button) => button == 0 && _mouseDown;
    public static bool GetMouseButtonUp(int button) => button == 0 && _mouseUp;

    public static void PressKey(KeyCode key) => _keysDown.Add(key);

    /// <summary>As on a phone, finger 0 is mouse button 0 when simulateMouseWithTouches is on.</summary>
    internal static void BeginFrame()
    {
        foreach (Touch touch in touches)
        {
            if (simulateMouseWithTouches && touch.fingerId == 0)
            {
                mousePosition = new Vector3(touch.position.x, touch.position.y, 0f);
                _mouseDown = touch.phase == TouchPhase.Began;
                _mouseUp = touch.phase == TouchPhase.Ended;
            }
        }
    }

    /// <summary>Keys, buttons and touches last one frame.</summary>
    internal static void EndFrame()
    {
        _keysDown.Clear();
        touches = new Touch[0];
        _mouseDown = _mouseUp = false;
    }
}
