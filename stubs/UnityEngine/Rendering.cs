// Stand-in for the Unity engine (not Unity), with only what the game's scripts, the start and the tests call:
// camera, textures, renderers, gizmos, animator. PNG encoding is StbImageWriteSharp's.
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine;

public enum TextureFormat { ARGB32 }

public class Camera : Component
{
    public static Camera main;

    public RenderTexture targetTexture;

    public int pixelWidth => Screen.width;
    public int pixelHeight => Screen.height;

    /// <summary>The renderer is plain: it draws nothing.</summary>
    public void Render() { }
}

public class Texture : Object
{
    public static int live;
    public readonly int width, height;
    /// <summary>RGBA, bottom row first.</summary>
    internal readonly byte[] pixels;

    protected Texture(int width, int height)
    {
        this.width = width;
        this.height = height;
        pixels = new byte[width * height * 4];
        live++;
    }
}

public class RenderTexture : Texture
{
    public static RenderTexture active;

    public RenderTexture(int width, int height, int depth) : base(width, height) { }
}

public class Texture2D : Texture
{
    public Texture2D(int width, int height, TextureFormat format, bool mipChain) : base(width, height) { }

    /// <summary>Copies from RenderTexture.active.</summary>
    public void ReadPixels(Rect source, int destX, int destY)
    {
        RenderTexture from = RenderTexture.active;
        for (int row = 0; row < (int)source.height; row++)
            System.Array.Copy(from.pixels, (((int)source.y + row) * from.width + (int)source.x) * 4,
                pixels, ((destY + row) * width + destX) * 4, (int)source.width * 4);
    }

    /// <summary>No graphics card to upload to.</summary>
    public void Apply() { }

    public byte[] EncodeToPNG()
    {
        MemoryStream png = new MemoryStream();
        // Textures keep the bottom row first; PNG starts at the top.
        StbImageWrite.stbi_flip_vertically_on_write(1);
        new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, png);
        return png.ToArray();
    }
}

public class MeshRenderer : Component
{
    public bool enabled = true;
}

/// <summary>Draws in the Unity editor only.</summary>
public static class Gizmos
{
    public static Color color;

    public static void DrawWireSphere(Vector3 center, float radius) { }
}

/// <summary>Keeps the parameters; plays no animation.</summary>
public class Animator : Component
{
    readonly Dictionary<int, bool> _parameters = new Dictionary<int, bool>();

    /// <summary>FNV-1a: the same from run to run.</summary>
    public static int StringToHash(string name)
    {
        uint hash = 2166136261;
        foreach (char c in name)
            hash = (hash ^ c) * 16777619;
        return (int)hash;
    }

    public void SetBool(int id, bool value) => _parameters[id] = value;

    public void ResetTrigger(int id) => _parameters[id] = false;
}
