// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts call,
// and a plain frame loop that runs them in Unity's order. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    /// <summary>
    /// Unity destroys components too, but this stub casts to GameObject, so passing it a component
    /// throws.
    /// </summary>
    public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);
    /// <summary>
    /// Unity accepts a component here and keeps its GameObject; this stub's cast throws for one.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    public static T FindObjectOfType<T>() where T : Object => Engine.ActiveObjects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    // A destroyed object compares equal to null, as in Unity.
    static Object Live(Object o) => o is null || o.destroyed ? null : o;
    public static bool operator ==(Object a, Object b) => (object)Live(a) == Live(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal bool kept;
    internal List<Component> components = new();

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public void SetActive(bool value)
    {
        bool wake = value && !activeSelf;
        activeSelf = value;
        // Waking runs Awake and OnEnable; deactivating calls no OnDisable here, unlike Unity.
        if (wake && !Engine.building)
        {
            components.ToList().ForEach(Engine.Wake);
        }
    }

    public T AddComponent<T>() where T : Component
    {
        T component = Activator.CreateInstance<T>();
        component.gameObject = this;
        // A RectTransform takes the place of the Transform.
        if (component is Transform t)
        {
            components.Remove(transform);
            transform = t;
        }
        components.Add(component);
        if (!Engine.building && activeSelf)
        {
            Engine.Wake(component);
        }
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    /// <summary>
    /// Unlike Unity, no Coroutine handle is returned.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.gameTime + time));
}

public class Transform : Component
{
    public Vector3 position;
    public int childCount { get; private set; }

    // Each object is given its parent once, when the scene is built.
    public void SetParent(Transform parent) => parent.childCount++;
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
    public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Rect { public float width, height; }

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Time { public static float deltaTime, unscaledDeltaTime, timeScale = 1; }

public class WaitForSecondsRealtime
{
    public float waitTime;
    public WaitForSecondsRealtime(float time) => waitTime = time;
}

public class HideInInspectorAttribute : Attribute { }

public class ExecuteInEditModeAttribute : Attribute { }

public class TextAsset : Object { public string text; }

public class Sprite : Object { }

public class AudioClip : Object { }

// There is no sound device: it keeps each clip it was told to play.
public class AudioSource : Component
{
    public AudioClip clip;
    public bool mute;
    public readonly List<AudioClip> played = new();
    public void Play() => played.Add(clip);
    public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
}

public static class Resources
{
    public static Object Load(string path)
    {
        string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
        // A file with that name is returned as a TextAsset whatever its type, unlike Unity.
        return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
    }
}

// For the host alone: the scene registry, the frame loop and a reset for tests.
public static class Engine
{
    const float FrameTime = 1 / 30f;
    static Dictionary<string, Action> scenes = new();
    internal static List<GameObject> objects = new();
    internal static List<GameObject> doomed = new();
    internal static List<(MonoBehaviour owner, string method, double at)> invokes = new();
    static List<Routine> routines = new();
    internal static bool building;
    internal static string scene = "", pendingScene;
    internal static double gameTime;
    static double realTime;
    static int frame;

    public static IEnumerable<GameObject> ActiveObjects => objects.Where(o => o.activeSelf);

    public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            Frame();
        }
    }

    public static void Frame()
    {
        frame++;
        Time.unscaledDeltaTime = FrameTime;
        Time.deltaTime = FrameTime * Time.timeScale;
        realTime += FrameTime;
        gameTime += Time.deltaTime;
        List<MonoBehaviour> live = ActiveObjects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToList();
        foreach (MonoBehaviour b in live.Where(b => !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        foreach (MonoBehaviour b in live.Where(b => !b.destroyed && b.gameObject.activeSelf))
        {
            Call(b, "Update");
        }
        foreach (Routine r in routines.ToList().Where(r => r.frame < frame && realTime >= r.until - 1e-6))
        {
            Step(r);
        }
        foreach (var call in invokes.ToList().Where(i => i.owner.destroyed || gameTime >= i.at - 1e-6))
        {
            invokes.Remove(call);
            Call(call.owner, call.method);
        }
        doomed.ForEach(Kill);
        doomed.Clear();
        if (pendingScene != null)
        {
            Load();
        }
    }

    public static void Reset()
    {
        objects.ToList().ForEach(Kill);
        doomed.Clear();
        invokes.Clear();
        routines.Clear();
        pendingScene = null;
        scene = "";
        Time.timeScale = 1;
    }

    static void Load()
    {
        objects.Where(o => !o.kept).ToList().ForEach(Kill);
        scene = pendingScene;
        pendingScene = null;
        int first = objects.Count;
        building = true;
        if (scenes.TryGetValue(scene, out Action build))
        {
            build();
        }
        building = false;
        // The scene's objects have their fields; now they wake.
        foreach (GameObject o in objects.Skip(first).Where(o => o.activeSelf).ToList())
        {
            o.components.ToList().ForEach(Wake);
        }
    }

    static void Kill(GameObject o)
    {
        // Unlike Unity, no OnDisable or OnDestroy is called on the removed behaviours.
        o.destroyed = true;
        objects.Remove(o);
        o.components.ForEach(c => c.destroyed = true);
    }

    internal static void Wake(Component component)
    {
        if (component is MonoBehaviour b && !b.destroyed)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            Call(b, "OnEnable");
        }
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        Routine r = new Routine { owner = owner, routine = routine };
        routines.Add(r);
        Step(r);
    }

    // Runs a coroutine to its next yield: null waits a frame, WaitForSecondsRealtime unscaled seconds.
    static void Step(Routine r)
    {
        try
        {
            if (!r.owner.destroyed && r.routine.MoveNext())
            {
                r.frame = frame;
                // Unlike Unity, a yielded IEnumerator is not run as a nested coroutine; anything
                // but WaitForSecondsRealtime waits one frame.
                r.until = r.routine.Current is WaitForSecondsRealtime wait ? realTime + wait.waitTime : 0;
                return;
            }
        }
        catch (Exception e)
        {
            Print(e);
        }
        routines.Remove(r);
    }

    static void Call(MonoBehaviour b, string method)
    {
        try
        {
            if (!b.destroyed)
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
        catch (Exception e)
        {
            Print(e);
        }
    }

    // As Unity's console prints it; the frame goes on.
    static void Print(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public int frame;
        public double until;
    }
}
