// A stand-in for the Unity engine, in 2D with no renderer: what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        float d = Distance(current, target), f = maxDistanceDelta / d;
        return d <= maxDistanceDelta ? target : new Vector2(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f);
    }
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
}

public static class Mathf
{
    public const float PI = MathF.PI, Rad2Deg = 180 / PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Abs(float f) => MathF.Abs(f);
    public static float Cos(float f) => MathF.Cos(f);
    public static float Sin(float f) => MathF.Sin(f);
}

public enum Color { red, green }
public enum KeyCode { Escape, LeftShift }
public static class Screen { public const int width = 800, height = 600; }
/// <summary>
/// deltaTime stays 0.02 at any timeScale in this stub, unlike Unity, where Time.deltaTime is scaled
/// by timeScale and is zero while timeScale is 0.
/// </summary>
public static class Time { public static float timeScale = 1, deltaTime = 0.02f; }
public static class Application { public static bool quit; public static void Quit() => quit = true; }

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> held = new(), pressed = new();
    public static Vector3 mousePosition;
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// Nothing is drawn here, unlike Unity, which draws the line in the Scene view.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

public class GameObject
{
    public string name, tag;
    public bool activeSelf = true;
    public Transform transform;
    public List<Component> components = new();
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    /// <summary>
    /// Only the object's own components are searched in this stub, unlike Unity, which also
    /// searches its children.
    /// </summary>
    public T GetComponentInChildren<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }
public class Collider2D : Component { public float radius = 0.5f; public bool isTrigger; }
public struct RaycastHit2D { public Collider2D collider; public Vector2 point; }

public class Transform : Component
{
    public Vector3 position, eulerAngles;
    public Vector3 right => new Vector3(Mathf.Cos(eulerAngles.z / Mathf.Rad2Deg), Mathf.Sin(eulerAngles.z / Mathf.Rad2Deg));
    public Vector3 up => new Vector3(-right.y, right.x);
}

public class Animator : Component
{
    public Dictionary<string, object> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetTrigger(string name) => parameters[name] = true;
}

public static class Physics2D
{
    public static bool queriesStartInColliders = true;
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
    {
        var hit = new RaycastHit2D();
        foreach (var c in Engine.Active<Collider2D>())
        {
            float fx = origin.x - c.transform.position.x, fy = origin.y - c.transform.position.y;
            float b = fx * direction.x + fy * direction.y, k = fx * fx + fy * fy - c.radius * c.radius;
            // Trigger colliders are always skipped here, unlike Unity, where raycasts hit triggers
            // while Physics2D.queriesHitTriggers is true, its default.
            if (c.isTrigger || k <= 0 && !queriesStartInColliders) continue;
            // Where the ray comes into the circle: NaN when it passes by.
            float t = k <= 0 ? 0 : -b - MathF.Sqrt(b * b - k);
            if (t >= 0 && t <= distance)
            {
                distance = t;
                hit = new RaycastHit2D { collider = c, point = origin + (Vector3)direction * t };
            }
        }
        return hit;
    }
}

// Unity's frame loop, which calls the scripts' messages by name.
public static class Engine
{
    public static List<GameObject> objects = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static IEnumerable<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());

    static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args)
    {
        foreach (var script in scripts)
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }

    public static void Frame()
    {
        var scripts = Active<MonoBehaviour>();
        if (Time.timeScale > 0)
        {
            Send(scripts, "FixedUpdate");
            var overlaps = (from t in Active<Collider2D>() where t.isTrigger
                            from c in Active<Collider2D>() where c != t && Vector2.Distance(t.transform.position, c.transform.position) < t.radius + c.radius
                            select (t, c)).ToHashSet();
            foreach (var (t, c) in overlaps.Except(touching)) Send(t.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter2D", c);
            touching = overlaps;
        }
        Send(scripts, "Update");
        Input.pressed.Clear();
        if (SceneManager.next is int index)
        {
            SceneManager.next = null;
            objects.Clear();
            SceneManager.buildIndex = index;
            SceneManager.build(index);
            Send(scripts, "Awake");
            Send(scripts, "Start");
        }
    }
}
