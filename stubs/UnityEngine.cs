// Stand-in for Unity's UnityEngine, with only what src/ and Program.cs use: no rendering, sound or real physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum KeyCode { E }

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public void Set(float x, float y, float z) => this = new(x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

/// <summary>
/// Holds Euler angles in degrees in place of Unity's four rotation components; LookRotation gives
/// pitch and yaw with no roll, and its angles can be negative, while Unity's eulerAngles stay
/// within 0 to 360.
/// </summary>
public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion LookRotation(Vector3 v) =>
        new() { eulerAngles = new Vector3(-MathF.Asin(v.y / MathF.Sqrt(Vector3.Dot(v, v))), MathF.Atan2(v.x, v.z), 0) * (180f / MathF.PI) };
}

public static class Mathf
{
    public static float Abs(float f) => MathF.Abs(f);
}

public static class Time
{
    public static float time, deltaTime, timeScale = 1f;
}

public static class Input
{
    public static HashSet<string> held = new(), heldBefore = new();
    public static Dictionary<string, float> axes = new();
    public static bool GetButton(string name) => held.Contains(name);
    public static bool GetButtonDown(string name) => held.Contains(name) && !heldBefore.Contains(name);
    public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new(original.name);
        // Skip(1) drops the original's Transform, as the new object already has one; unlike Unity,
        // the original's children are not copied.
        copy.components.AddRange(original.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.localPosition = position;
        copy.transform.localEulerAngles = rotation.eulerAngles;
        return copy;
    }

    public static void Destroy(GameObject obj, float t) => obj.destroyAt = Time.time + t;
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string name;
    public List<Component> components = new();
    public Transform transform;
    public float destroyAt = float.PositiveInfinity;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Camera : Component { }

// A child does not turn about its parent.
public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localEulerAngles;
    public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
    public Vector3 eulerAngles => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
    public Vector3 forward => Direction(eulerAngles.x, eulerAngles.y);
    public Vector3 right => Direction(0, eulerAngles.y + 90f);

    private static Vector3 Direction(float pitch, float yaw)
    {
        float p = pitch * MathF.PI / 180f, w = yaw * MathF.PI / 180f;
        return new(MathF.Sin(w) * MathF.Cos(p), -MathF.Sin(p), MathF.Cos(w) * MathF.Cos(p));
    }
}

public class SphereCollider : Component
{
    public float radius;
}

public struct RaycastHit
{
    public Transform transform;
    public Vector3 point, normal;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
    {
        hit = default;
        foreach (SphereCollider sphere in GameObject.scene.Select(o => o.GetComponent<SphereCollider>()).Where(s => s != null))
        {
            Vector3 toCenter = sphere.transform.position - origin;
            float along = Vector3.Dot(toCenter, direction), squared = Vector3.Dot(toCenter, toCenter);
            float r2 = sphere.radius * sphere.radius, distance = along - MathF.Sqrt(r2 - squared + along * along);
            if (squared > r2 && distance >= 0 && distance <= maxDistance)
            {
                maxDistance = distance;
                Vector3 point = origin + direction * distance;
                hit = new() { transform = sphere.transform, point = point, normal = (point - sphere.transform.position) * (1f / sphere.radius) };
            }
        }
        return hit.transform != null;
    }
}

public class CharacterController : Component
{
    public bool isGrounded;
    /// <summary>
    /// The only ground is the plane y = 0 and nothing blocks motion, unlike Unity's
    /// CharacterController, which collides with the scene's colliders.
    /// </summary>
    public void Move(Vector3 motion)
    {
        Vector3 moved = transform.localPosition + motion;
        isGrounded = moved.y <= 0;
        transform.localPosition = new(moved.x, MathF.Max(moved.y, 0), moved.z);
    }
}

public class AudioClip
{
    public string name;
    public float length;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public void Play() => Console.WriteLine($"{gameObject.name}: plays {clip.name}");
}

public class ParticleSystem : Component
{
    public void Play() => Console.WriteLine($"{gameObject.name}: particles at {transform.position}");
}
