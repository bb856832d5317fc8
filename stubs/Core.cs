// Stand-in of the Unity engine (UnityEngine): the objects, components and static services that the
// game's scripts call. It renders nothing, simulates no physics and plays no sound; Engine runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
  public class Object {
    public virtual string name { get; set; }
    /// <summary>
    /// Only a GameObject is destroyed, at once, by deactivating it and removing it from the scene.
    /// Destroying a component does nothing in this stub, whereas Unity removes it at the end of the
    /// frame.
    /// </summary>
    public static void Destroy(Object obj) {
      if (obj is GameObject o) { o.SetActive(false); Engine.objects.Remove(o); }
    }
    public override string ToString() => name;
  }

  public class GameObject : Object {
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    readonly List<Component> components = new List<Component>();
    public GameObject(string name) {
      this.name = name;
      transform = AddComponent<Transform>();
      Engine.objects.Add(this);
    }
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() {
      var c = new T { gameObject = this };
      components.Add(c);
      return c;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    /// <summary>
    /// A method name that no behaviour has is passed over silently here, whereas Unity's default
    /// SendMessage reports an error for a message with no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null) {
      foreach (var b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name => gameObject.name;
    public string tag => gameObject.tag;
    public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
    public Animation animation => gameObject.GetComponent<Animation>();
  }

  /// <summary>World space only: there is no parent hierarchy and no scale.</summary>
  public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 eulerAngles {
      set => rotation = Quaternion.AngleAxis(value.y, Vector3.up) * Quaternion.AngleAxis(value.x, new Vector3(1, 0, 0))
        * Quaternion.AngleAxis(value.z, new Vector3(0, 0, 1));
    }
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public Vector3 up => rotation * Vector3.up;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public void RotateAround(Vector3 point, Vector3 axis, float angle) {
      var turn = Quaternion.AngleAxis(angle, axis);
      position = point + turn * (position - point);
      rotation = turn * rotation;
    }
    public void LookAt(Vector3 target) {
      N.Vector3 f = N.Vector3.Normalize(target - position);
      N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f)), u = N.Vector3.Cross(f, r);
      rotation = new Quaternion(N.Quaternion.CreateFromRotationMatrix(
        new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
    }
    public Vector3 InverseTransformPoint(Vector3 point) => N.Vector3.Transform(point - position, N.Quaternion.Inverse(rotation.q));
  }

  /// <summary>
  /// Engine.Call finds methods with GetMethod, which sees only public ones, so Start, Update, OnGUI
  /// and invoked methods run here only when public, whereas Unity also calls private ones.
  /// </summary>
  public class MonoBehaviour : Component {
    class Timer { public double at; public float rate; public string method; public IEnumerator routine; }
    readonly List<Timer> timers = new List<Timer>();
    internal bool started;
    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
      timers.Add(new Timer { at = Engine.time + time, rate = repeatRate, method = methodName });
    internal void StartCoroutine(IEnumerator routine) {
      var t = new Timer { routine = routine };
      timers.Add(t);
      Resume(t);
    }
    internal void RunTimers() {
      foreach (var t in timers.ToArray()) {
        if (t.at > Engine.time + 1e-6) continue;
        if (t.routine != null) Resume(t);
        else { t.at += t.rate; Engine.Call(this, t.method); }
      }
    }
    void Resume(Timer t) {
      if (t.routine.MoveNext()) t.at = Engine.time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
      else timers.Remove(t);
    }
  }

  public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public class RequireComponent : Attribute {
    /// <summary>
    /// The type is ignored: unlike Unity, adding a script here adds no required component.
    /// </summary>
    public RequireComponent(Type type) { }
  }

  /// <summary>An axis-aligned box of this size about its object's position plus center.</summary>
  public class Collider : Component {
    public Vector3 center;
    public Vector3 size = new Vector3(1, 1, 1);
  }

  /// <summary>Nothing turns the wheel: rpm is what the host sets.</summary>
  public class WheelCollider : Collider {
    public float radius, suspensionDistance, brakeTorque, motorTorque, steerAngle, rpm;
    public bool GetGroundHit(out WheelHit hit) {
      var grounded = Physics.Raycast(new Ray(transform.position, -Vector3.up), out RaycastHit h, radius + suspensionDistance);
      hit = new WheelHit { point = h.point };
      return grounded;
    }
  }

  public struct WheelHit { public Vector3 point; }
  public struct RaycastHit { public Vector3 point; public Collider collider; }

  public class Collision {
    public readonly GameObject gameObject;
    public Collision(GameObject other) { gameObject = other; }
  }

  public static class Physics {
    /// <summary>The nearest box that the ray enters within maxDistance; wheels are not hit.</summary>
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity) {
      hit = default;
      foreach (var c in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Collider>())) {
        if (c is WheelCollider) continue;
        Vector3 low = c.transform.position + c.center - c.size / 2, high = low + c.size;
        float near = 0, far = maxDistance;
        for (int i = 0; i < 3; i++) {
          float a = (low[i] - ray.origin[i]) / ray.direction[i], b = (high[i] - ray.origin[i]) / ray.direction[i];
          near = Math.Max(near, Math.Min(a, b));
          far = Math.Min(far, Math.Max(a, b));
        }
        if (!(near <= far)) continue;
        maxDistance = near;
        hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
      }
      return hit.collider != null;
    }
  }

  /// <summary>Moves nothing: force and torque add up what this frame's calls pushed.</summary>
  public class Rigidbody : Component {
    public Vector3 force, torque;
    public void AddForceAtPosition(Vector3 force, Vector3 position) {
      this.force += force;
      torque += Vector3.Cross(position - transform.position, force);
    }
  }

  public class AudioSource : Component {
    public float pitch = 1;
  }

  public class Animation : Component, IEnumerable {
    readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
    public AnimationState this[string name] => clips[name];
    public void AddClip(string name) => clips[name] = new AnimationState { name = name };
    public IEnumerator GetEnumerator() => clips.Values.GetEnumerator();
  }

  public class AnimationState {
    public string name;
    public float speed = 1;
    public override string ToString() => $"{name} speed {speed}";
  }

  /// <summary>Orthographic: a ray from the screen point along the camera's forward.</summary>
  public class Camera : Component {
    public float orthographicSize = 5;
    public Ray ScreenPointToRay(Vector3 position) {
      float unit = 2 * orthographicSize / Screen.height;
      return new Ray(transform.position + transform.right * ((position.x - Screen.width / 2f) * unit)
        + transform.up * ((position.y - Screen.height / 2f) * unit), transform.forward);
    }
  }

  public class Texture2D : Object {
    public readonly int width, height;
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
  }

  public class GUIStyle { }

  /// <summary>pixelInset is in screen pixels from the bottom left, as touches are.</summary>
  public class GUITexture : Component {
    public Texture2D texture;
    public Rect pixelInset;
    public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
  }

  public static class GUI {
    public static Matrix4x4 matrix = Matrix4x4.identity;
    /// <summary>
    /// The style is ignored and only a line is recorded; Unity draws the button with the style.
    /// </summary>
    public static bool Button(Rect position, Texture2D image, GUIStyle style) => Engine.Draw("button " + image.name, position, true);
    public static void DrawTexture(Rect position, Texture2D image) => Engine.Draw("texture " + image.name, position, false);
    public static void Label(Rect position, string text) => Engine.Draw("label " + text, position, false);
  }

  public static class GUIUtility {
    public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
      GUI.matrix.m = N.Matrix4x4.CreateRotationZ(angle * Mathf.Deg2Rad, new N.Vector3(pivotPoint.x, pivotPoint.y, 0)) * GUI.matrix.m;
  }

  public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

  public struct Touch {
    public int fingerId;
    public Vector2 position, deltaPosition;
    public float deltaTime;
    public TouchPhase phase;
  }

  public static class Input {
    public static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;
  }

  public static class Time {
    public static float deltaTime, timeScale = 1;
  }

  public static class Screen {
    public static int width = 1280, height = 800;
  }

  /// <summary>Kept in memory: a missing key reads 0.</summary>
  public static class PlayerPrefs {
    public static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    public static void SetInt(string key, int value) => ints[key] = value;
  }

  public static class Application {
    public static string loadedLevelName { get; internal set; }
    public static void LoadLevel(string name) => Engine.Switch(name);
    public static AsyncOperation LoadLevelAsync(string name) => Engine.SwitchAsync(name);
    /// <summary>
    /// The URL is only logged; Unity opens it.
    /// </summary>
    public static void OpenURL(string url) => Engine.log.Add("OpenURL " + url);
  }

  public class AsyncOperation {
    public float progress;
    internal string scene;
  }
}
