// The host's part: what the Unity engine does for the scripts of src/, on the stand-in of
// stubs/UnityEngine/. It builds the scenes in code, runs the frames, hands in typed input and
// prints what the player would see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
  private int frame;
  // Scaled time since the scene loaded; coroutines wait on it.
  private float time;
  private readonly List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();
  private readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
  // The panels and cameras that collision shows.
  private List<GameObject> shown;

  public Host(string scene)
  {
    Screen.width = 960;
    Screen.height = 640;
    Application.levels = new[] { "main menu", "World1", "Level1.1", "Level1.2", "Level1.3", "Level1.4", "CompleteScene" };
    Application.quitCalled = false;
    Time.timeScale = 1;
    PlayerPrefs.ints.Clear();
    Load(scene);
  }

  /// <summary>
  /// Runs one command and the frames it asks for, then shows the screen: frames N, key KEY,
  /// touch ID PHASE X Y (screen, y up), click X Y (GUI, y down), press SCRIPT METHOD [ARG],
  /// hit NAME [TAG], enter.
  /// </summary>
  public string Run(string command)
  {
    var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var frames = w[0] == "frames" ? int.Parse(w[1]) : 1;
    if (w[0] == "key") Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
    if (w[0] == "touch") fingers[int.Parse(w[1])] = new Touch { fingerId = int.Parse(w[1]), phase = Enum.Parse<TouchPhase>(w[2]), position = new Vector2(float.Parse(w[3]), float.Parse(w[4])) };
    if (w[0] == "click") GUI.click = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
    if (w[0] == "press") Send(w[1], w[2], w.Length > 3 ? int.Parse(w[3]) : null);
    if (w[0] == "hit") Send("collision", "OnCollisionEnter", new Collision { gameObject = new GameObject(w[1]) { tag = w.Length > 2 ? w[2] : "Untagged" } });
    if (w[0] == "enter") Send("Trigger", "OnTriggerEnter", null);
    for (int i = 0; i < frames && !Application.quitCalled; i++) Frame();
    return Show();
  }

  public string Show()
  {
    var lines = new List<string> { Application.loadedLevelName + ", frame " + frame + ", timeScale " + Time.timeScale };
    lines.Add("shown: " + string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name)));
    lines.Add("gui: " + string.Join("; ", GUI.drawn));
    lines.AddRange(Components().OfType<Text>().Select(t => "time: " + t.text));
    lines.AddRange(Components().OfType<WheelCollider>().Select(c => c.gameObject.name + ": steer " + c.steerAngle + ", torque " + c.motorTorque + ", brake " + c.brakeTorque));
    var sources = Components().OfType<AudioSource>().ToList();
    lines.Add("playing: " + string.Join(" ", sources.Where(a => a.isPlaying).Select(a => a.gameObject.name).Concat(sources.Where(a => a.oneShot != null).Select(a => a.oneShot.name))));
    sources.ForEach(a => a.oneShot = null);
    lines.Add("saved: " + string.Join(" ", PlayerPrefs.ints.Keys));
    if (Application.quitCalled) lines.Add("quit");
    return string.Join("\n", lines);
  }

  private void Load(string scene)
  {
    GameObject.all.Clear();
    coroutines.Clear();
    fingers.Clear();
    GUI.drawn.Clear();
    time = 0;
    shown = new List<GameObject>();
    Application.loadedLevelName = scene;
    Application.levelAsked = null;
    if (scene.StartsWith("Level")) BuildRace(); else Add<quit>(new GameObject("menu"));
    Call("Awake");
    Call("Start");
  }

  private void BuildRace()
  {
    var car = new GameObject("car");
    car.AddComponent<AudioSource>();
    var crash = Add<collision>(car);
    crash.crush = new AudioClip { name = "crush" };
    Add<Timer>(car);
    Add<wheel>(car).wheelTexture = new Texture2D { name = "wheel" };
    Add<touching1>(car);
    Add<slider>(car);
    var control = Add<CarControleScript>(car);
    control.wheels = new[] { "front left", "front right", "rear left", "rear right" }.Select(name => new GameObject(name).AddComponent<WheelCollider>()).ToArray();
    foreach (var c in control.wheels) c.transform.parent = car.transform;
    control.wheelTypes = new[] { wheelType.Steer, wheelType.Steer, wheelType.Motor, wheelType.Motor };
    var music = new GameObject("music");
    music.AddComponent<AudioSource>();
    var sound = Add<restart>(music);
    sound.sound = new Texture2D { name = "sound" };
    sound.soundmute = new Texture2D { name = "soundmute" };
    sound.restartstyle.normal.background = new Texture2D { name = "restart" };
    var clock = new GameObject("time");
    Add<TimeS>(clock).timer = clock.AddComponent<Text>();
    Add<Trigger>(new GameObject("finish"));
    // Handed to collision's fields of the same names, as the inspector would.
    foreach (var name in new[] { "winpanel", "pausepanel", "crashpanel", "quitpanel", "crashed", "mcam", "cam1", "cam2" }) {
      shown.Add(new GameObject(name));
      typeof(collision).GetField(name).SetValue(crash, shown.Last());
    }
  }

  // Adds a script with an instance in each of its GUIStyle fields, as Unity's serializer gives them.
  private static T Add<T>(GameObject o) where T : Component, new()
  {
    var script = o.AddComponent<T>();
    foreach (var f in typeof(T).GetFields()) if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle());
    return script;
  }

  private void Frame()
  {
    Input.touches = fingers.Values.ToArray();
    Time.deltaTime = 1 / 60F * Time.timeScale;
    time += Time.deltaTime;
    Call("Update");
    foreach (var c in coroutines.Where(c => c.Value <= time).ToList()) {
      coroutines.Remove(c);
      Resume(c.Key);
    }
    GUI.drawn.Clear();
    foreach (var c in Components()) {
      GUI.matrix = Matrix4x4.identity;
      c.GetType().GetMethod("OnGUI")?.Invoke(c, null);
    }
    GUI.click = null;
    Input.keysDown.Clear();
    foreach (var t in Input.touches) {
      if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) fingers.Remove(t.fingerId);
      else fingers[t.fingerId] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
    }
    frame++;
    if (Application.levelAsked != null) Load(Application.levelAsked);
  }

  private List<Component> Components()
  {
    return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
  }

  private void Call(string method)
  {
    foreach (var c in Components()) c.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(c, null);
  }

  // Calls a method of the scene's script of that class; a coroutine runs to its first wait.
  private void Send(string script, string method, object arg)
  {
    var c = Components().FirstOrDefault(s => s.GetType().Name == script);
    var m = c?.GetType().GetMethod(method);
    if (m == null) Console.WriteLine("this scene has no " + script + "." + method);
    else if (m.Invoke(c, arg == null ? null : new[] { arg }) is IEnumerator e) Resume(e);
  }

  private void Resume(IEnumerator coroutine)
  {
    if (coroutine.MoveNext()) coroutines.Add(new KeyValuePair<IEnumerator, float>(coroutine, time + (coroutine.Current is WaitForSeconds w ? w.seconds : 0)));
  }
}
