// Stand-in for the Unity engine (UnityEngine), which is not on these machines. It holds only the
// members that src/ and Program call, draws nothing, and runs frames the way Unity runs these
// scripts: Start once before a component's first Update, then Update, then the Invokes that are
// due; a LoadLevel replaces the scene at the end of the frame, and static fields keep their values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

/// <summary>
/// Holds Euler angles in degrees: the scripts only pass rotations on and turn around one axis.
/// </summary>
public struct Quaternion
{
    public Vector3 eulerAngles;
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;

    public void Rotate(Vector3 eulers)
    {
        var e = rotation.eulerAngles;
        rotation.eulerAngles = new Vector3((e.x + eulers.x) % 360, (e.y + eulers.y) % 360, (e.z + eulers.z) % 360);
    }
}

public class Collision
{
    public GameObject gameObject;
}

public class Object
{
    /// <summary>
    /// Copies original, with copies of its components, into the loaded scene.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.SetActive(original.activeSelf);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var c in original.components)
        {
            var component = (MonoBehaviour)c.MemberwiseClone();
            component.gameObject = copy;
            component.started = false;
            copy.components.Add(component);
        }
        Engine.scene.Add(copy);
        return copy;
    }
}

public class MonoBehaviour : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal bool started;

    /// <summary>
    /// Calls the method named methodName, private ones included, after time seconds of game time.
    /// </summary>
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
}

public class GameObject
{
    public string name;
    public string tag = "Untagged";
    public Transform transform = new Transform();
    public bool activeSelf { get; private set; } = true;
    internal List<MonoBehaviour> components = new List<MonoBehaviour>();

    public GameObject(string name) => this.name = name;

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : MonoBehaviour => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Calls methodName with value on each component that has it, private ones included.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (var c in components.ToList())
        {
            Engine.Call(c, methodName, value);
        }
    }

    /// <summary>
    /// The first active object of the loaded scene with that name, or null.
    /// </summary>
    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// The frame's seconds times timeScale.
    /// </summary>
    public static float deltaTime;
}

/// <summary>
/// Keeps the keys in memory. Save writes them to PlayerPrefs.txt beside the program, and
/// Engine.Boot reads that file back when the game starts.
/// </summary>
public static class PlayerPrefs
{
    static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
    static Dictionary<string, int> keys = new Dictionary<string, int>();

    public static int GetInt(string key) => keys.TryGetValue(key, out var value) ? value : 0;

    public static void SetInt(string key, int value) => keys[key] = value;

    public static void Save() => File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));

    internal static void Load()
    {
        keys = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
    }
}

public static class Application
{
    public static int loadedLevel { get; internal set; }
    internal static int? levelToLoad;
    internal static bool quitting;

    /// <summary>
    /// Takes effect at the end of the frame.
    /// </summary>
    public static void LoadLevel(int index) => levelToLoad = index;

    public static void Quit() => quitting = true;

    /// <summary>
    /// There is no browser here, so the address is printed.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}

/// <summary>
/// The engine's player loop. Program hands it a function that builds each scene's objects.
/// </summary>
public static class Engine
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
    internal static float time;
    static Func<int, List<GameObject>> buildScene;

    /// <summary>
    /// What a start of the program does: reads the saved keys and loads scene 0.
    /// </summary>
    public static void Boot(Func<int, List<GameObject>> scenes)
    {
        buildScene = scenes;
        PlayerPrefs.Load();
        Application.quitting = false;
        time = 0;
        Load(0);
    }

    static void Load(int index)
    {
        scene = buildScene(index);
        invokes.Clear();
        Application.loadedLevel = index;
        Application.levelToLoad = null;
    }

    /// <summary>
    /// Runs one frame of the given seconds, has render show it, then carries out a LoadLevel.
    /// Returns whether a scene was loaded.
    /// </summary>
    public static bool Frame(float seconds, Action render)
    {
        Time.deltaTime = seconds * Time.timeScale;
        time += Time.deltaTime;
        foreach (var c in scene.SelectMany(o => o.components).ToList())
        {
            if (c.gameObject.activeSelf && !c.started)
            {
                c.started = true;
                Call(c, "Start");
            }
        }
        foreach (var c in scene.SelectMany(o => o.components).ToList())
        {
            if (c.gameObject.activeSelf && c.started)
            {
                Call(c, "Update");
            }
        }
        foreach (var due in invokes.Where(i => i.due <= time).ToList())
        {
            invokes.Remove(due);
            Call(due.target, due.method);
        }
        render();
        if (!(Application.levelToLoad is int index))
        {
            return false;
        }
        Load(index);
        return true;
    }

    internal static void Call(MonoBehaviour c, string method, params object[] args)
    {
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
