// A plain stand-in for the Unity engine: the members that src/, the start and the tests use. Rays hit only
// the ground (y = 0), agents walk straight, and whoever plays the frames sets Input and Time.
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Unlike Unity, which destroys at the end of the frame and also accepts a component, this
    /// removes the object from the scene at once, and anything but a GameObject fails the cast.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject)obj);
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public Transform transform = new();
    public string tag;
    public bool activeSelf = true;

    public GameObject() => scene.Add(this);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(obj => obj.activeSelf && obj.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public Component GetComponent(System.Type type) => gameObject.components.Find(type.IsInstanceOfType);
}

public class Transform
{
    public Vector3 position, eulerAngles;
}

public class Collider : Component
{
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

public class Camera : Behaviour
{
    public static Camera main;

    public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = transform.position, direction = new Vector3(point.x, point.y, 1) };
}

public class Animator : Behaviour
{
    private Dictionary<string, bool> parameters = new();

    public void SetBool(string name, bool value) => parameters[name] = value;

    public void SetTrigger(string name) => parameters[name] = true;

    public bool GetBool(string name) => parameters.GetValueOrDefault(name);
}

public class NavMeshAgent : Behaviour
{
    public float speed;
    public Vector3 destination;

    public void SetDestination(Vector3 target) => destination = target;

    public void Update()
    {
        Vector3 way = destination - transform.position;
        float left = way.magnitude - speed * Time.deltaTime;
        transform.position = left <= 0 ? destination : destination - way * (left / way.magnitude);
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Ray
{
    public Vector3 origin, direction;
}

public struct RaycastHit
{
    public Vector3 point;
}

public struct Rect(float x, float y, float width, float height)
{
    public float x = x, y = y, width = width, height = height;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = new RaycastHit { point = ray.origin - ray.direction * (ray.origin.y / ray.direction.y) };
        return ray.origin.y > 0 && ray.direction.y < 0;
    }
}

public static class Input
{
    public static Vector3 mousePosition;
    public static bool buttonDown;

    /// <summary>
    /// Only button 0 can ever report a press here, while Unity also reports buttons 1 and 2.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Mathf
{
    public static float Repeat(float t, float length) => t - System.MathF.Floor(t / length) * length;
}

public static class GUI
{
    public static bool Button(Rect r, string text)
    {
        Vector3 mouse = Input.mousePosition;
        return Input.buttonDown && mouse.x >= r.x && mouse.x < r.x + r.width && mouse.y >= r.y && mouse.y < r.y + r.height;
    }
}

public static class Application
{
    public static int loadedLevel;
    public static System.Action layout;

    /// <summary>
    /// The index is ignored and loadedLevel never changes, unlike Unity, which loads the scene at
    /// that index.
    /// </summary>
    public static void LoadLevel(int index)
    {
        GameObject.scene.Clear();
        layout();
    }
}
