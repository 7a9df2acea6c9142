using UnityEngine;

/// <summary>
/// Math helpers that Unity's Mathf lacks.
/// </summary>
public static class SELMERELMathf
{
    /// <summary>
    /// Lerps each axis by its own t.
    /// </summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, Vector3 t)
    {
        return new Vector3(Mathf.Lerp(a.x, b.x, t.x), Mathf.Lerp(a.y, b.y, t.y), Mathf.Lerp(a.z, b.z, t.z));
    }
}
