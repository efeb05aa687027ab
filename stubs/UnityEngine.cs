// A plain stand-in for the Unity engine: what src/ calls, plus a frame loop (Engine.Run).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Quaternion { }

public class Object
{
    /// <summary>
    /// Copies only public component fields and no children, and ignores rotation; Unity clones the
    /// whole hierarchy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        foreach (var c in original.components.Where(c => c != original.transform))
        {
            var n = (Component)Activator.CreateInstance(c.GetType());
            foreach (var f in c.GetType().GetFields())
                f.SetValue(n, f.GetValue(c) == original.transform ? copy.transform : f.GetValue(c));
            n.gameObject = copy;
            copy.components.Add(n);
        }
        return copy;
    }

    public static void Destroy(GameObject obj) => obj.destroyed = true;
}

public class GameObject : Object
{
    public string name, tag = "";
    public Transform transform;
    internal bool active = true, destroyed;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => active && (transform.parent?.gameObject.activeInHierarchy ?? true);
    internal bool gone => destroyed || (transform.parent?.gameObject.gone ?? false);
    /// <summary>
    /// Only sets the flag; Unity also calls OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public void SendMessageUpwards(string methodName)
    {
        Send(methodName);
        transform.parent?.gameObject.SendMessageUpwards(methodName);
    }

    public void BroadcastMessage(string methodName)
    {
        Send(methodName);
        Engine.objects.Where(o => o.transform.parent == transform).ToList().ForEach(o => o.BroadcastMessage(methodName));
    }

    internal void Send(string methodName, params object[] args)
    {
        if (activeInHierarchy)
            components.OfType<MonoBehaviour>().ToList().ForEach(s => Engine.Call(s, methodName, args));
    }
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
    public Quaternion rotation;
    public Transform parent;
    /// <summary>
    /// Fixed along x, unlike Unity, where it turns with rotation.
    /// </summary>
    public Vector3 right => new(1, 0, 0);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(string methodName) => Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName));
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    internal Vector2 force;
    public void AddForce(Vector2 f) => force = new(force.x + f.x, force.y + f.y);
}

public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
}

public record WaitForSeconds(float seconds);

public static class Input
{
    public static bool touchSupported;
    public static HashSet<string> buttons = new();
    public static Dictionary<string, float> axes = new();
    public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Time
{
    public static float time;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Engine
{
    public const float step = 0.02f;
    public static List<GameObject> objects = new();
    internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new();
    internal static HashSet<(Collider2D, Collider2D)> overlaps = new();
    static HashSet<MonoBehaviour> started = new();

    public static void Run(float seconds)
    {
        for (int n = (int)Math.Round(seconds / step); n > 0; n--)
            Frame();
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // Only WaitForSeconds yields work here; Unity also accepts null.
        if (routine.MoveNext())
            coroutines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    internal static object Call(MonoBehaviour s, string methodName, params object[] args) => s.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, args);

    static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Frame()
    {
        Time.time += step;
        Active<MonoBehaviour>().Where(started.Add).ToList().ForEach(s => Call(s, "Start"));
        Active<MonoBehaviour>().ForEach(s => Call(s, "FixedUpdate"));
        // No gravity here, unlike a default Unity Rigidbody2D.
        foreach (var rb in Active<Rigidbody2D>())
        {
            rb.velocity = new(rb.velocity.x + rb.force.x * step, rb.velocity.y + rb.force.y * step);
            rb.force = new();
            var p = rb.transform.position;
            rb.transform.position = new(p.x + rb.velocity.x * step, p.y + rb.velocity.y * step, p.z);
        }
        var colliders = Active<Collider2D>();
        var before = overlaps;
        // Any overlapping colliders raise triggers, without the Rigidbody2D and trigger flag Unity
        // requires.
        overlaps = colliders.SelectMany(a => colliders.Where(b => a != b && Overlap(a, b)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in overlaps.Except(before))
            a.gameObject.Send("OnTriggerEnter2D", b);
        foreach (var (a, b) in before.Except(overlaps))
            a.gameObject.Send("OnTriggerExit2D", b);
        Active<MonoBehaviour>().ForEach(s => Call(s, "Update"));
        foreach (var c in coroutines.Where(c => c.wake <= Time.time && c.owner.gameObject.activeInHierarchy).ToList())
        {
            coroutines.Remove(c);
            Resume(c.owner, c.routine);
        }
        objects.RemoveAll(o => o.gone);
        coroutines.RemoveAll(c => c.owner.gameObject.gone);
    }

    static bool Overlap(Collider2D a, Collider2D b) => Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.size.x + b.size.x
        && Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.size.y + b.size.y;
}
