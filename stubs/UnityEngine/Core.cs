// Stand-in for the Unity engine (not Unity), with only what the game's scripts, the start and the tests call:
// objects, components, transforms and the frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>The garbage collector frees it here.</summary>
    public static void Destroy(Object obj) => Texture.live -= obj is Texture ? 1 : 0;
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
}

public class GameObject : Object
{
    readonly List<Component> _components = new List<Component>();

    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        _components.Add(component);
        Engine.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => (T)_components.Find(c => c is T);
}

/// <summary>
/// y up, z forward, positive x pitching down. A child moves with its parent; no parent turns here.
/// </summary>
public class Transform : Component
{
    const float Radians = MathF.PI / 180f;

    public Transform parent;
    public Vector3 localPosition;
    public Vector3 localEulerAngles;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Vector3 forward
    {
        get
        {
            float pitch = localEulerAngles.x * Radians, yaw = localEulerAngles.y * Radians;
            return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
        }
    }

    public void LookAt(Vector3 target)
    {
        Vector3 d = target - position;
        localEulerAngles = new Vector3(-MathF.Atan2(d.y, new Vector2(d.x, d.z).magnitude) / Radians, MathF.Atan2(d.x, d.z) / Radians, 0f);
    }
}

/// <summary>
/// The frame loop that Unity runs and the scripts never call: Awake when a behaviour is added, Start
/// before its first Update, then Update on each enabled behaviour, in the order they were added.
/// </summary>
public static class Engine
{
    static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
    static readonly HashSet<MonoBehaviour> _started = new HashSet<MonoBehaviour>();

    /// <summary>No objects, time at 0, no input.</summary>
    public static void NewScene()
    {
        _behaviours.Clear();
        _started.Clear();
        Time.time = 0f;
        Time.timeScale = 1f;
        Input.EndFrame();
        Input.acceleration = Vector3.zero;
        Input.simulateMouseWithTouches = false;
    }

    public static void Frame()
    {
        Time.deltaTime = Time.timeScale / 60f;
        Time.time += Time.deltaTime;
        foreach (MonoBehaviour behaviour in _behaviours.ToArray())
            if (behaviour.enabled && _started.Add(behaviour))
                Call(behaviour, "Start");
        Input.BeginFrame();
        foreach (MonoBehaviour behaviour in _behaviours.ToArray())
            if (behaviour.enabled)
                Call(behaviour, "Update");
        Input.EndFrame();
    }

    internal static void Add(Component component)
    {
        if (component is MonoBehaviour behaviour)
        {
            _behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }
    }

    static void Call(MonoBehaviour behaviour, string message) =>
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
            ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
}
