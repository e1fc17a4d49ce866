// A stand-in for the Unity engine, which cannot run here: only what the scripts and the example call,
// and Scene, the player loop. No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    float y;
    public static Quaternion identity => new Quaternion();
    /// <summary>
    /// Keeps only the y angle, so rotations here are yaw only; Unity's Euler combines all three
    /// axes.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { y = y };
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float a = q.y / Mathf.Rad2Deg, cos = MathF.Cos(a), sin = MathF.Sin(a);
        return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public static float LerpAngle(float a, float b, float t)
    {
        float delta = ((b - a) % 360 + 360) % 360;
        return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
    }
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Time
{
    /// <summary>
    /// A fixed step; Unity's deltaTime is the measured time of the last frame and varies.
    /// </summary>
    public const float deltaTime = 0.02f;
    public static float time;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Handheld
{
    public static int vibrations;
    public static void Vibrate() => vibrations++;
}

public class AddComponentMenuAttribute(string menuName) : Attribute { }

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public class Object
{
    public string name;
    bool destroyed;
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static Object FindObjectOfType(Type type) =>
        Scene.objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    /// <summary>
    /// Makes an empty object with the copy's name and returns nothing; Unity's Instantiate clones
    /// the original with its components and returns the copy.
    /// </summary>
    public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject(original.name + "(Clone)").transform.position = position;
    /// <summary>
    /// Removes the object at once; Unity destroys it at the end of the frame.
    /// </summary>
    public static void Destroy(Object o)
    {
        o.destroyed = true;
        Scene.objects.Remove(o as GameObject);
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    internal List<Component> components = new List<Component>();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Scene.objects.Add(this);
    }
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Scene.objects.Find(o => o.name == name && o.activeSelf);
    public void SetActive(bool value) => activeSelf = value;
    public void SendMessage(string methodName, object value)
    {
        foreach (var component in components.ToArray())
            Scene.Call(component, methodName, value);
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
    /// <summary>
    /// Fields here, so callers can assign eulerAngles.y in place; with Unity's properties that
    /// would not compile.
    /// </summary>
    public Vector3 position, eulerAngles;
    public Vector3 forward => Quaternion.Euler(0, eulerAngles.y, 0) * Vector3.forward;
    public void LookAt(Transform target)
    {
        var d = target.position - position;
        eulerAngles = new Vector3(Mathf.Atan2(-d.y, new Vector3(d.x, 0, d.z).magnitude) * Mathf.Rad2Deg,
            Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class Camera : Behaviour { }

public class AudioListener : Behaviour { }

public class Collider : Component { }

public struct ContactPoint
{
    public Vector3 point;
}

public class Collision
{
    public GameObject gameObject;
    public ContactPoint[] contacts;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => Scene.Resume(routine);
}

// The player loop, which Unity runs itself.
public static class Scene
{
    internal static List<GameObject> objects = new List<GameObject>();
    static List<(float due, IEnumerator routine)> routines = new List<(float, IEnumerator)>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static void Load()
    {
        objects.Clear();
        routines.Clear();
        started.Clear();
        Time.time = 0;
    }

    public static void Step()
    {
        // Runs every MonoBehaviour, even disabled ones or those on inactive objects; Unity skips
        // those.
        var behaviours = objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        foreach (var behaviour in behaviours)
            if (started.Add(behaviour)) Call(behaviour, "Start");
        foreach (var behaviour in behaviours)
            Call(behaviour, "Update");
        Time.time += Time.deltaTime;
        foreach (var due in routines.Where(r => r.due <= Time.time).ToArray())
        {
            routines.Remove(due);
            Resume(due.routine);
        }
    }

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
    }

    internal static void Call(object target, string methodName, params object[] args) =>
        target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(target, args);
}
