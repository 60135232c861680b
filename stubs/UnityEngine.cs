// Stand-in for the Unity engine.
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up = new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    /// <summary>
    /// Left at all zeros here, while Unity's identity is (0, 0, 0, 1).
    /// </summary>
    public static Quaternion identity;
}

public class Transform
{
    public Vector3 position, forward = new(0, 0, 1);
}

public class Object
{
    public string name;
    static List<Object> s_scene = new();
    static JsonSerializerOptions s_fields = new() { IncludeFields = true };

    public static GameObject Instantiate(GameObject original)
    {
        var clone = new GameObject { name = original.name + "(Clone)" };
        original.m_components.ForEach(component => clone.Add((MonoBehaviour)JsonSerializer.SerializeToElement<object>(component, s_fields).Deserialize(component.GetType(), s_fields)));
        return clone;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = Instantiate(original);
        clone.transform.position = position;
        s_scene.Add(clone);
        return clone;
    }

    /// <summary>
    /// Finds only clones made by the positioned Instantiate, while Unity also finds objects made
    /// with new GameObject or the one-argument Instantiate.
    /// </summary>
    public static T[] FindObjectsOfType<T>() => s_scene.OfType<T>().ToArray();
}

public class GameObject : Object
{
    public Transform transform = new();
    internal List<MonoBehaviour> m_components = new();

    public MonoBehaviour AddComponent(Type type) => Add((MonoBehaviour)Activator.CreateInstance(type));

    public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

    internal MonoBehaviour Add(MonoBehaviour component)
    {
        component.gameObject = this;
        m_components.Add(component);
        component.GetType().GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
        return component;
    }
}

public class MonoBehaviour : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}
