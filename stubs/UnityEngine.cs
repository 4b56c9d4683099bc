// A plain stand-in for the Unity engine: only what the game's scripts call, and Engine.Frame, which plays a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Bounds
{
    public Vector3 center;
}

public static class Mathf
{
    public const float PI = MathF.PI;
    public static float Sin(float f) => MathF.Sin(f);
    public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
}

public static class Time
{
    public static float time, deltaTime;
}

public enum KeyCode
{
    A = 'a', B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
}

public static class Input
{
    public static Dictionary<string, (KeyCode negative, KeyCode positive)> axes = new();
    internal static KeyCode[] held = { }, heldBefore = { };
    public static bool anyKeyDown => held.Except(heldBefore).Any();
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
    public static float GetAxisRaw(string axisName) =>
        (held.Contains(axes[axisName].positive) ? 1 : 0) - (held.Contains(axes[axisName].negative) ? 1 : 0);
}

public static class LayerMask
{
    public static string[] layers = new string[32];
    public static int GetMask(params string[] layerNames) => layerNames.Sum(name => 1 << Array.IndexOf(layers, name));
}

public static class Physics2D
{
    /// <summary>
    /// The angle argument is ignored here, unlike Unity, which rotates the box by it.
    /// </summary>
    public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) =>
        GameObject.scene.Where(o => o.activeSelf && (layerMask >> o.layer & 1) == 1)
            .SelectMany(o => o.GetComponents<BoxCollider2D>())
            .FirstOrDefault(c => Math.Abs(c.bounds.center.x - point.x) * 2 < c.size.x + size.x
                && Math.Abs(c.bounds.center.y - point.y) * 2 < c.size.y + size.y);
}

public class Object
{
    public string name;
    /// <summary>
    /// This stub tests only for null, unlike Unity, where a destroyed object also converts to
    /// false.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null;
}

public class Sprite : Object
{
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    List<Component> components = new();
    public Transform transform;
    public int layer;
    public bool activeSelf { get; private set; } = true;

    public GameObject()
    {
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    internal IEnumerable<T> GetComponents<T>() => components.OfType<T>();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localEulerAngles;
    /// <summary>
    /// With no parenting in this stub, localPosition is the same as position, unlike Unity, where
    /// it is relative to the parent.
    /// </summary>
    public Vector3 localPosition { get => position; set => position = value; }
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Vector2 size;
}

public class Collider2D : Component
{
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size, offset;
    public Bounds bounds => new() { center = transform.position + offset };
}

public class MonoBehaviour : Component
{
    internal bool started;
    /// <summary>
    /// The stub steps the routine once right away and then once per Frame after every Update,
    /// whatever was yielded; Unity instead honours yield instructions such as waits.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.routines.Add(routine);
        }
    }
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public class SerializeField : Attribute;
public class ExecuteAlways : Attribute;

public static class Engine
{
    internal static List<IEnumerator> routines = new();

    public static void Frame(float deltaTime, params KeyCode[] keys)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        (Input.heldBefore, Input.held) = (Input.held, keys);
        var live = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        var fresh = live.Where(b => !b.started).ToList();
        fresh.ForEach(b => b.started = true);
        Call("Awake", fresh);
        Call("Start", fresh);
        Call("Update", live);
        routines.RemoveAll(routine => !routine.MoveNext());
    }

    static void Call(string method, List<MonoBehaviour> behaviours) => behaviours.ForEach(b => b.GetType()
        .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null));
}
