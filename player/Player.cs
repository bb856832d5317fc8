// The host's part of the game: it builds each scene's objects in code with the project's scripts
// and their Inspector values (the engine's scenes are not written), loads MainMenu and takes typed
// commands, one a line (see README.md), printing the engine log's new lines after each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Player {
  static int logged;

  public static void Main() {
    Console.Write(Start());
    for (string line; (line = Console.ReadLine()) != null;) Console.Write(Run(line));
  }

  /// <summary>Registers the scenes, loads MainMenu and runs its first frame.</summary>
  public static string Start() {
    // Engine.Reset empties the objects, the log, PlayerPrefs and the sign-in answer, so logged
    // must return to 0 with the log, or Skip would hide the new scene's first lines.
    Engine.Reset();
    logged = 0;
    Engine.scenes["MainMenu"] = () => {
      GameObject menu = new GameObject("Menu"), textHolder = new GameObject("TextHolder"), grid = new GameObject("LevelGrid");
      Add<MainMenuTouch>(menu, m => { m.levelButtons = grid.transform; m.textHolder = textHolder; });
      Add<levelSelectScriptTouch>(grid, g => g.mainButtons = menu.transform);
      // The grid starts inactive, so Engine skips its behaviours in every frame phase until
      // something activates it.
      grid.SetActive(false);
    };
    Engine.scenes["levelSelect"] = () => Add<levelSelectScript>(new GameObject("LevelSelect"));
    Engine.scenes["levelSelect2"] = () => Add<levelSelectScript2>(new GameObject("LevelSelect2"), g => { g.originalWidth = 1280; g.originalHeight = 800; });
    Engine.scenes["loadingScreen"] = () => Add<loadingScript>(new GameObject("Loading"));
    for (int n = 1; n <= 23; n++) {
      // nextLevel is declared inside the loop so each closure keeps its own value; C# shares n
      // across iterations, so capturing n would point every level to Level 25. Level 23 points to
      // Level 24, for which no builder is registered.
      var nextLevel = "Level " + (n + 1);
      Engine.scenes["Level " + n] = () => Level(nextLevel);
    }
    Engine.Load("MainMenu");
    // One frame runs each active behaviour's Start and the first OnGUI, and the returned text
    // carries the log lines from the load, such as "scene MainMenu".
    return Run("frames 1");
  }

  /// <summary>
  /// The loader on the ground with its wheels, corners and scripts; the camera orbiting it; the
  /// touch steering wheel in front of its own camera, far from the world; the pedals and gear as
  /// screen textures; the GUI wheel; the parking space and the level's overlay.
  /// </summary>
  static void Level(string nextLevel) {
    // The ground's top face is at y 0 (centre -0.5, height 1), and the wheels' downward rays land
    // on it.
    Box(Make("Ground", 0, -0.5f, 0), 100, 1, 100).gameObject.tag = "noHit";
    Box(Make("Barrier", 0, 1, 10), 4, 2, 1);
    var loader = Make("Loader", 0, 1, 0);
    // With the centre half a unit up, the box spans y 1 to 2, above the wheels' ray origins at y
    // 0.7, so their downward rays never meet it.
    Box(loader, 1.8f, 1, 4).center = new Vector3(0, 0.5f, 0);
    // Each wheel sits at y 0.7 and reaches 0.5 + 0.3 = 0.8 down, and the ground's top is 0.7
    // below, so GetGroundHit finds ground at (±1, 0, 1.5).
    WheelCollider left = Wheel("FrontLeftWheel", -1), right = Wheel("FrontRightWheel", 1);
    foreach (var (corner, x, z) in new[] { ("CornerFL", -1, 2), ("CornerFR", 1, 2), ("CornerRL", -1, -2), ("CornerRR", 1, -2) })
      Box(Make(corner, x, 1.5f, z), 0.2f, 0.2f, 0.2f).gameObject.tag = "ParkingTrigger";
    // Orthographic size 4 makes the 800-pixel screen 8 units tall, 0.01 unit a pixel. The camera
    // looks along +z from x 100, so its rays pass far from the world near the origin.
    var wheelCamera = Add<Camera>(Make("WheelCamera", 100, 0, -10), c => c.orthographicSize = 4);
    // Through that camera the wheel's 3 by 3 box covers screen x 700 to 1000 and y 50 to 350 from
    // the bottom left; its centre is at x = 640 + 2.1 / 0.01 = 850 and y = 400 - 2 / 0.01 = 200.
    var steering = Add<TouchSteering>(Make("SteeringWheel", 102.1f, -2, 0), s => s.camToUse = wheelCamera);
    Box(steering.gameObject, 3, 3, 0.1f);
    // Insets are x, y, width and height in pixels from the bottom left: gas spans x 1150 to 1250
    // and y 20 to 170, brake sits left of it, and the gear sits above gas at y 200 to 300.
    GUITexture gas = Pedal("GasPedal", 1150, 20, 150), brake = Pedal("BrakePedal", 1030, 20, 150), gear = Pedal("Gear", 1150, 200, 100);

    var bus = Add<Bus_Script>(loader, b => { b.FrontLeftWheel = left; b.FrontRightWheel = right; b.steeringWheel = steering; });
    Add<Rigidbody>(loader);
    Add<AudioSource>(loader);
    Add<engineSound>(loader, e => e.bus = bus);
    Add<antiRollBar>(loader, a => { a.WheelL = left; a.WheelR = right; });
    var overlay = Add<ingameGUI>(Make("IngameGUI"));
    Add<hitSomething>(loader, h => h.ingame = overlay);
    overlay.parkingspace = Add<Parkingspace>(Make("ParkingSpace"), p => { p.ingame = overlay; p.nextLevelName = nextLevel; p.timeScale = 0; });
    // Add fills each Texture2D field with a blank texture named after the field and returns the
    // component, so the gear starts out showing the texture named transmissionForward.
    gear.texture = Add<touchInput>(Make("Controls"), t => {
      t.bus = bus; t.gasPedal = gas; t.brakePedal = brake; t.transmissionControl = gear; t.FrontLeftWheel = left; t.FrontRightWheel = right;
    }).transmissionForward;
    var camera = Make("MainCamera", 0, 4, -8);
    Add<Camera>(camera);
    Add<TouchRotateAroundTransform>(camera, c => {
      c.pivotObject = loader.transform; c.gasPedal = gas; c.brakePedal = brake; c.transmissionControl = gear; c.steeringWheel = steering;
    });
    Add<steeringwheel>(Make("GuiWheel"));
    var marker = Make("Marker");
    Add<Animation>(marker, a => a.AddClip("UpDownAnimation"));
    Add<setAnimationSpeed>(marker);
    Add<destroyGUI>(Make("Hint"));
    Add<driverCab>(Make("DriverCab"));
  }

  static GameObject Make(string name, float x = 0, float y = 0, float z = 0) {
    var o = new GameObject(name);
    o.transform.position = new Vector3(x, y, z);
    return o;
  }

  static Collider Box(GameObject o, float x, float y, float z) => Add<Collider>(o, c => c.size = new Vector3(x, y, z));

  static WheelCollider Wheel(string name, float x) =>
    Add<WheelCollider>(Make(name, x, 0.7f, 1.5f), w => { w.radius = 0.5f; w.suspensionDistance = 0.3f; });

  static GUITexture Pedal(string name, float x, float y, float height) =>
    Add<GUITexture>(Make(name), g => g.pixelInset = new Rect(x, y, 100, height));

  /// <summary>Adds a component with blank textures named after its fields, then its values.</summary>
  static T Add<T>(GameObject o, Action<T> set = null) where T : Component, new() {
    var c = o.AddComponent<T>();
    foreach (var f in typeof(T).GetFields()) {
      if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(200, 100) { name = f.Name });
      if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
    }
    set?.Invoke(c);
    return c;
  }

  /// <summary>Runs one command and returns what it prints, then the engine log's new lines.</summary>
  public static string Run(string line) {
    string output;
    // Empty entries are dropped, so extra spaces are ignored, and a blank line gives an empty
    // array, which Do answers with nothing.
    try { output = Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
    catch (Exception e) { output = "error: " + (e.InnerException ?? e).Message + "\n"; }
    // The log's new lines are added even after an error, so messages from frames that did run are
    // kept.
    output += Lines(Engine.log.Skip(logged));
    logged = Engine.log.Count;
    return output;
  }

  static string Do(string[] a) {
    switch (a.FirstOrDefault()) {
      case null: return "";
      case "frames": for (int i = int.Parse(a[1]); i > 0; i--) Engine.Frame(); return "";
      case "click": Engine.Click(F(a[1]), F(a[2])); Engine.Frame(); return "";
      // Phase names parse regardless of case. A touch stays in Engine, turned Stationary after
      // each frame, until a frame sees it Ended or Canceled.
      case "touch": Engine.SetTouch(int.Parse(a[1]), Enum.Parse<TouchPhase>(a[2], true), F(a[3]), F(a[4])); Engine.Frame(); return "";
      case "send":
        var target = Find(a[1]);
        object argument = null;
        if (a.Length > 3) {
          // The first behaviour with a public method of that name decides the argument: a
          // Collision around the third object, or else that object's first Collider. With no such
          // method, First throws and an error is printed.
          var method = target.GetComponents<MonoBehaviour>().Select(b => b.GetType().GetMethod(a[2])).First(m => m != null);
          argument = method.GetParameters()[0].ParameterType == typeof(Collision) ? new Collision(Find(a[3])) : Find(a[3]).GetComponent<Collider>();
        }
        // Every behaviour on the target that has the method gets the call, and the argument goes
        // only to methods taking one parameter.
        target.SendMessage(a[2], argument);
        return "";
      case "set": return Set(Find(a[1]), a[2], a[3]);
      case "print": return Print(Find(a[1]));
      case "screen": return Lines(Engine.screen);
      case "prefs": return Lines(PlayerPrefs.ints.Select(p => p.Key + " = " + p.Value));
      case "signin": Social.signInAnswer = bool.Parse(a[1]); return "";
      case "load": Engine.Load(string.Join(" ", a.Skip(1))); return "";
    }
    return "commands: frames N, click X Y, touch FINGER PHASE X Y, send OBJECT METHOD [OBJECT], set OBJECT MEMBER VALUE, "
      + "print OBJECT, screen, prefs, signin true|false, load SCENE\n";
  }

  public static GameObject Find(string name) =>
    Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

  static string Set(GameObject o, string member, string value) {
    // The first component in the order added that has a public field or property with this name
    // takes the value.
    foreach (var c in o.GetComponents<Component>()) {
      FieldInfo field = c.GetType().GetField(member);
      PropertyInfo property = c.GetType().GetProperty(member);
      var type = field?.FieldType ?? property?.PropertyType;
      if (type == null) continue;
      var v = value.Split(',');
      // A Vector3 is written x,y,z without spaces. Other types go through Convert.ChangeType with
      // the invariant culture, so 1.5 and true parse, while a reference type fails and prints an
      // error.
      object parsed = type == typeof(Vector3) ? new Vector3(F(v[0]), F(v[1]), F(v[2])) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
      if (field != null) field.SetValue(c, parsed); else property.SetValue(c, parsed);
      return "";
    }
    return "no member " + member + "\n";
  }

  static string Print(GameObject o) {
    var text = new StringBuilder(o.name + (o.activeSelf ? "" : " (inactive)") + "\n");
    foreach (var c in o.GetComponents<Component>()) {
      text.Append("  " + c.GetType().Name + "\n");
      // DeclaredOnly skips inherited members such as gameObject and name, so each component shows
      // only its own class's state. Properties with no getter, such as eulerAngles, are left out.
      foreach (var m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
        if (m is FieldInfo f) text.Append($"    {f.Name} = {f.GetValue(c)}\n");
        if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0) text.Append($"    {p.Name} = {p.GetValue(c)}\n");
      }
      if (c is IEnumerable items) foreach (var item in items) text.Append($"    {item}\n");
    }
    return text.ToString();
  }

  static string Lines(IEnumerable<string> lines) => string.Concat(lines.Select(l => l + "\n"));

  /// <summary>
  /// The invariant culture keeps the decimal point a dot whatever the machine's locale.
  /// </summary>
  static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
