// Stand-in for the Unity engine (not Unity), with only what the game's scripts, the start and the tests call:
// vectors, colour, rectangle, Mathf.
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public float magnitude => System.MathF.Sqrt(x * x + y * y);

    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);

    public float sqrMagnitude => x * x + y * y + z * z;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

    public static float Distance(Vector3 a, Vector3 b) => System.MathF.Sqrt((a - b).sqrMagnitude);

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

/// <summary>
/// Empty in this stub, unlike Unity's Quaternion, which holds x, y, z and w and offers identity and
/// rotation methods.
/// </summary>
public struct Quaternion
{
}

/// <summary>
/// Only the four fields here; Unity's Color also has constructors and named colours.
/// </summary>
public struct Color
{
    public float r, g, b, a;
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public static class Mathf
{
    /// <summary>As Unity's: 1 for zero and above, -1 below.</summary>
    public static float Sign(float f) => f >= 0f ? 1f : -1f;

    public static float Abs(float f) => System.MathF.Abs(f);

    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

    /// <summary>Unity's Lerp: t is clamped to 0..1.</summary>
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
}
