// A stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;
namespace UnityEngine;

public class Object
{
    public string name;
    public static implicit operator bool(Object o) => GameObject.all.Contains((o as Component)?.gameObject ?? o as GameObject);
    /// <summary>
    /// Removes the object at once, unlike Unity, which destroys it later in the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.all.Remove(obj);
    /// <summary>
    /// Copies only the root object's components, shallowly, and always activates the copy, unlike
    /// Unity, which clones the whole hierarchy and keeps the original's active state.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        (copy.transform.position, copy.transform.rotation) = (position, rotation.q);
        var map = new Dictionary<object, object> { [original] = copy };
        original.components.ForEach(c => copy.components.Add((Component)(map[c] = c.MemberwiseClone())));
        foreach (var k in copy.components)
            foreach (var f in k.GetType().GetFields())
                if (f.GetValue(k) is { } v && map.TryGetValue(v, out var to)) f.SetValue(k, to);
        copy.SetActive(true);
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public Transform transform { get; }
    public bool activeSelf = true;
    public GameObject(string name) { (this.name, transform) = (name, new Transform { gameObject = this }); all.Add(this); }
    /// <summary>
    /// Awake and OnEnable are sent at most once per component and OnDisable never, unlike Unity,
    /// which sends OnEnable and OnDisable on each change of active state.
    /// </summary>
    public void SetActive(bool value) { activeSelf = value; if (value) components.ForEach(c => (c as MonoBehaviour)?.Wake()); }
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        SetActive(activeSelf);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal static HashSet<MonoBehaviour> awake = new(), started = new();
    internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    internal void Wake() { if (awake.Add(this)) { Send("Awake"); Send("OnEnable"); } }
}

public class Transform : Component
{
    const float Degree = MathF.PI / 180;
    public Vector3 position;
    internal N.Quaternion rotation = N.Quaternion.Identity;
    Transform parent;
    readonly List<Transform> children = new();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    /// <summary>
    /// Moving a parent here never moves its children, unlike Unity.
    /// </summary>
    public void SetParent(Transform newParent) => (parent = newParent).children.Add(this);
    public Vector3 localPosition => parent is null ? position : position - parent.position;
    public Vector3 localEulerAngles { set => rotation = Euler(value); }
    public Vector3 forward => TransformDirection(new Vector3(0, 0, 1));
    public void Rotate(float x, float y, float z) => rotation *= Euler(new Vector3(x, y, z));
    public void Rotate(Vector3 axis, float angle) => rotation *= N.Quaternion.CreateFromAxisAngle(axis.n, angle * Degree);
    public void LookAt(Transform target)
    {
        var d = target.position - position;
        rotation = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.x, d.z), -MathF.Asin(d.y / d.magnitude), 0);
    }
    public Vector3 TransformDirection(Vector3 direction) => new(N.Vector3.Transform(direction.n, rotation));
    public Vector3 InverseTransformVector(Vector3 vector) => new(N.Vector3.Transform(vector.n, N.Quaternion.Inverse(rotation)));
    static N.Quaternion Euler(Vector3 v) => N.Quaternion.CreateFromYawPitchRoll(v.y * Degree, v.x * Degree, v.z * Degree);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal N.Vector3 n => new(x, y, z);
    public static Vector3 up => new(0, 1, 0);
    public float magnitude => n.Length();
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.n + b.n);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.n - b.n);
    public static Vector3 operator *(Vector3 a, float d) => new(a.n * d);
    public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a.n, b.n);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
}

public struct Vector2
{
    public float x, y;
    public static implicit operator Vector2(Vector3 v) => new() { x = v.x, y = v.y };
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Quaternion { internal N.Quaternion q; public static Quaternion identity => new() { q = N.Quaternion.Identity }; }
public struct Rect { public float width, height; }
/// <summary>
/// No gravity or collisions: the loop only adds velocity × 0.02 to the position each frame, unlike
/// Unity's physics.
/// </summary>
public class Rigidbody : Component { public Vector3 velocity, centerOfMass; public Vector3 position => transform.position; }
public class Collider : Component { public bool isTrigger; }
public class SphereCollider : Collider { public float radius = 0.5f; }
public class WheelCollider : Component { public float steerAngle, motorTorque, brakeTorque; }
public class Light : Component { public float intensity; }
public class AudioSource : Component { public float pitch; }
public static class AudioListener { public static bool pause; }
public static class Screen { public static int width = 1920, height = 1080; }
public static class Time { public static float deltaTime, time, timeScale = 1; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class SerializeField : Attribute { }

public class Camera : Component
{
    /// <summary>
    /// Returns the first active camera, unlike Unity, which looks for the one tagged MainCamera.
    /// </summary>
    public static Camera main => PlayerLoop.Active<Camera>().FirstOrDefault();
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        var p = transform.InverseTransformVector(position - transform.position);
        // Uses a fixed 60-degree vertical field of view and returns 0 for z, unlike Unity, which
        // uses the camera's settings and returns the depth.
        var focal = Screen.height / 2f / MathF.Tan(MathF.PI / 6) / p.z;
        return new(Screen.width / 2f + p.x * focal, Screen.height / 2f + p.y * focal, 0);
    }
}

public static class Mathf
{
    public static float Abs(float f) => MathF.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Round(float f) => MathF.Round(f);
    public static float Sin(float f) => MathF.Sin(f);
}

public static class Application { public static event Action quitting; public static void Quit() => quitting?.Invoke(); }

public static class PlayerLoop
{
    static HashSet<(Collider, Collider)> touching = new();
    public static void Run(int frames)
    {
        for (var i = 0; i < frames; i++)
        {
            if (Time.timeScale > 0)
            {
                Time.deltaTime = 0.02f;
                Send(Active<MonoBehaviour>(), "FixedUpdate");
                Active<Rigidbody>().ForEach(body => body.transform.position += body.velocity * 0.02f);
                Triggers();
            }
            Time.time += Time.deltaTime = 0.02f * Time.timeScale;
            Send(Active<MonoBehaviour>(), "Update");
            InputSystem.InputSystem.Update();
        }
    }
    internal static List<T> Active<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
    static void Send(List<MonoBehaviour> behaviours, string message, params object[] args)
    {
        foreach (var b in behaviours.Where(b => b))
        {
            if (MonoBehaviour.started.Add(b)) b.Send("Start");
            b.Send(message, args);
        }
    }
    static void Triggers()
    {
        var spheres = Active<SphereCollider>();
        var now = new HashSet<(Collider, Collider)>();
        foreach (var a in spheres)
            foreach (var b in spheres.Where(b => b.gameObject != a.gameObject && (a.isTrigger || b.isTrigger)))
                if (Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius && now.Add((a, b)) && !touching.Contains((a, b)))
                    Send(a.gameObject.components.OfType<MonoBehaviour>().ToList(), "OnTriggerEnter", b);
        touching = now;
    }
}
