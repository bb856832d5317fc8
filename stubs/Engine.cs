// Stand-in of the Unity engine (UnityEngine): the host's side. It holds the scene's objects, runs
// the frame loop, switches scenes through the builders that the host registers (no engine scene is
// written), takes touches and clicks, records what OnGUI draws, and logs what the scripts ask of
// the world outside them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
  public static class Engine {
    const float Step = 0.02f;
    public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static readonly List<string> log = new List<string>();
    /// <summary>What OnGUI drew in the last frame, a line a draw.</summary>
    public static readonly List<string> screen = new List<string>();
    internal static double time;
    static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
    static Vector2? click;
    static bool inFrame;
    static string next;
    static AsyncOperation loading;

    public static void Reset() {
      objects.Clear(); log.Clear(); screen.Clear(); fingers.Clear(); PlayerPrefs.ints.Clear();
      time = 0; Time.timeScale = 1; click = null; next = null; loading = null; Social.signInAnswer = false;
    }

    public static void Load(string name) {
      if (!scenes.TryGetValue(name, out var build)) { log.Add("no scene " + name); return; }
      objects.Clear();
      loading = null;
      Application.loadedLevelName = name;
      log.Add("scene " + name);
      build();
    }

    internal static void Switch(string name) {
      if (inFrame) next = name; else Load(name);
    }

    /// <summary>The operation's progress rises a quarter a frame; the scene switches when it is full.</summary>
    internal static AsyncOperation SwitchAsync(string name) {
      var operation = new AsyncOperation { scene = name };
      if (scenes.ContainsKey(name)) loading = operation; else log.Add("no scene " + name);
      return operation;
    }

    /// <summary>A GUI click for the next frame, in pixels from the top left.</summary>
    public static void Click(float x, float y) => click = new Vector2(x, y);

    /// <summary>A finger's touch for the next frame, in pixels from the bottom left.</summary>
    public static void SetTouch(int finger, TouchPhase phase, float x, float y) {
      fingers.TryGetValue(finger, out var touch);
      var position = new Vector2(x, y);
      touch.deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - touch.position;
      touch.fingerId = finger;
      touch.phase = phase;
      touch.position = position;
      touch.deltaTime = Step;
      fingers[finger] = touch;
    }

    public static void Frame() {
      Time.deltaTime = Step * Time.timeScale;
      time += Time.deltaTime;
      Input.touches = fingers.Values.ToArray();
      screen.Clear();
      inFrame = true;
      var components = objects.SelectMany(o => o.GetComponents<Component>()).ToList();
      foreach (var body in components.OfType<Rigidbody>()) body.force = body.torque = Vector3.zero;
      var behaviours = components.OfType<MonoBehaviour>().ToList();
      Each(behaviours, b => {
        if (b.started) return;
        b.started = true;
        if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
      });
      Each(behaviours, b => Call(b, "FixedUpdate"));
      Each(behaviours, b => Call(b, "Update"));
      Each(behaviours, b => b.RunTimers());
      Each(behaviours, b => { GUI.matrix = Matrix4x4.identity; Call(b, "OnGUI"); });
      inFrame = false;
      click = null;
      foreach (var t in Input.touches)
        if (t.phase >= TouchPhase.Ended) fingers.Remove(t.fingerId);
        else fingers[t.fingerId] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary, deltaTime = Step };
      if (loading != null && (loading.progress += 0.25f) >= 1) next = loading.scene;
      if (next != null) { var scene = next; next = null; Load(scene); }
    }

    static void Each(List<MonoBehaviour> behaviours, Action<MonoBehaviour> act) {
      foreach (var b in behaviours) if (b.gameObject.activeSelf) act(b);
    }

    internal static object Call(object target, string method, object argument = null) {
      var m = target.GetType().GetMethod(method);
      return m?.Invoke(target, m.GetParameters().Length == 1 ? new[] { argument } : null);
    }

    /// <summary>Records a draw in screen pixels; a button takes the frame's click when it falls inside.</summary>
    internal static bool Draw(string what, Rect r, bool button) {
      var m = GUI.matrix.m;
      var at = N.Vector2.Transform(new N.Vector2(r.x, r.y), m);
      float width = r.width * new N.Vector2(m.M11, m.M12).Length(), height = r.height * new N.Vector2(m.M21, m.M22).Length();
      float turn = MathF.Atan2(m.M12, m.M11) * Mathf.Rad2Deg;
      screen.Add($"{what} at {at.X:0},{at.Y:0} size {width:0}x{height:0}" + (turn != 0 ? $" turned {turn:0.#}" : ""));
      if (!button || click == null || !N.Matrix4x4.Invert(m, out var inverse)) return false;
      var p = N.Vector2.Transform(new N.Vector2(click.Value.x, click.Value.y), inverse);
      if (!r.Contains(new Vector2(p.X, p.Y))) return false;
      click = null;
      return true;
    }
  }
}
