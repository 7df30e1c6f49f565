// Stand-in for the Unity engine: only what the scripts in src/ call, and what example/ needs to act as the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Space, Escape }
public enum ForceMode2D { Impulse }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask m) => m.value;
    public static implicit operator LayerMask(int v) => new LayerMask { value = v };
}

public class Object
{
    public string name;
    bool dead;
    internal bool kept;
    public static implicit operator bool(Object o) => o != null && !o.dead && (o is not Component c || c.gameObject);
    /// <summary>
    /// Unity delays destruction until the end of the frame. This stub destroys at once.
    /// </summary>
    public static void Destroy(Object o) { o.dead = true; GameObject.live.Remove(o as GameObject); }
    public static void DontDestroyOnLoad(Object o) => o.kept = true;
}

public class GameObject : Object
{
    internal static List<GameObject> live = new();
    List<Component> components = new();
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); live.Add(this); }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        (c as MonoBehaviour)?.Call("Awake");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(g => g.tag == tag).ToArray();
    internal static List<MonoBehaviour> Scripts() => live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    /// <summary>
    /// Unity derives this from the rotation. This stub is fixed at (0, 1, 0).
    /// </summary>
    public Vector3 up => new Vector3(0, 1, 0);
}

public class MonoBehaviour : Component
{
    bool started;
    public static void print(object message) => Console.WriteLine(message);
    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    // One frame as Unity runs it; then the frame's keys are released and a scene load takes effect.
    public static void RunFrame()
    {
        var scripts = GameObject.Scripts();
        foreach (var s in scripts.Where(s => s && !s.started)) { s.started = true; s.Call("Start"); }
        // Unity may run FixedUpdate zero or several times per frame. This stub runs it exactly
        // once.
        foreach (var method in new[] { "FixedUpdate", "Update" })
            foreach (var s in scripts) if (s) s.Call(method);
        Input.Release();
        SceneManagement.SceneManager.Apply();
    }
}

public class BoxCollider2D : Component
{
    public Vector2 size;
    internal bool Touches(Vector2 p, float radius)
    {
        Vector2 c = transform.position;
        float dx = Math.Max(Math.Abs(p.x - c.x) - size.x / 2, 0), dy = Math.Max(Math.Abs(p.y - c.y) - size.y / 2, 0);
        return dx * dx + dy * dy <= radius * radius;
    }
}

public static class Physics2D
{
    public static BoxCollider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
        GameObject.live.Where(g => (layerMask & 1 << g.layer) != 0).Select(g => g.GetComponent<BoxCollider2D>())
            .FirstOrDefault(b => b && b.Touches(point, radius));
}

/// <summary>
/// Unlike Unity, this stub never moves the body by its velocity and never applies gravity. Only
/// scripts change the position.
/// </summary>
public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    public Vector2 velocity;
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class SpriteRenderer : Component { public bool flipX; }

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
}

public static class Input
{
    static HashSet<KeyCode> down = new();
    static Dictionary<string, float> axes = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static void Press(KeyCode key) => down.Add(key);
    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    internal static void Release() => down.Clear();
}

public static class Time { public static float fixedDeltaTime = 0.02f; }

public static class Application
{
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}
