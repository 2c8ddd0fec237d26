// A stand-in for the Unity engine: the state that the engine owns (time, input, screen, the loaded
// level, saved values) and its immediate-mode GUI, with only the members that src/ and the host
// call. The host sets and reads this state as it runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public enum KeyCode { Escape }

  public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

  public enum ScreenOrientation { LandscapeLeft }

  public enum FontStyle { BoldAndItalic }

  public static class Time
  {
    public static float deltaTime;
    public static float timeScale = 1;
  }

  public struct Touch
  {
    public int fingerId;
    /// <summary>
    /// In screen pixels, y up.
    /// </summary>
    public Vector2 position;
    public TouchPhase phase;
  }

  public static class Input
  {
    public static Touch[] touches = new Touch[0];
    /// <summary>
    /// The keys that went down this frame.
    /// </summary>
    public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

    public static bool GetKeyDown(KeyCode key)
    {
      return keysDown.Contains(key);
    }
  }

  public static class Screen
  {
    public static int width;
    public static int height;
    public static ScreenOrientation orientation;
  }

  public static class Application
  {
    /// <summary>
    /// The build's scenes, by index.
    /// </summary>
    public static string[] levels;
    public static string loadedLevelName;
    /// <summary>
    /// What LoadLevel asked for; the host loads it after the frame.
    /// </summary>
    public static string levelAsked;
    public static bool quitCalled;

    public static int loadedLevel { get { return Array.IndexOf(levels, loadedLevelName); } }

    public static void LoadLevel(string name)
    {
      levelAsked = name;
    }

    public static void LoadLevel(int index)
    {
      levelAsked = levels[index];
    }

    public static void Quit()
    {
      quitCalled = true;
    }
  }

  public static class PlayerPrefs
  {
    public static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

    public static void SetInt(string key, int value)
    {
      ints[key] = value;
    }
  }

  public static class Debug
  {
    public static void Log(object message)
    {
      Console.WriteLine(message);
    }
  }

  public class WaitForSeconds
  {
    public readonly float seconds;

    public WaitForSeconds(float seconds)
    {
      this.seconds = seconds;
    }
  }

  public class GUIStyleState
  {
    public Color textColor;
    public Texture2D background;
  }

  public class GUIStyle
  {
    public GUIStyleState normal = new GUIStyleState();
    public int fontSize;
    public FontStyle fontStyle;
    public Font font;
  }

  public class GUISkin
  {
    public GUIStyle box = new GUIStyle();
  }

  public static class GUI
  {
    public static GUISkin skin = new GUISkin();
    public static Color color;
    public static Matrix4x4 matrix = Matrix4x4.identity;
    /// <summary>
    /// The host's pending click in GUI points (y down); the first button that holds it takes it.
    /// </summary>
    public static Vector2? click;
    /// <summary>
    /// What was drawn this frame; the host clears it.
    /// </summary>
    public static readonly List<string> drawn = new List<string>();

    public static bool Button(Rect position, string text)
    {
      return Button(position, text, null);
    }

    public static bool Button(Rect position, string text, GUIStyle style)
    {
      drawn.Add("button " + text + style?.normal.background?.name);
      var min = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
      var max = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
      if (click == null || !new Rect(min.x, min.y, max.x - min.x, max.y - min.y).Contains(click.Value)) return false;
      click = null;
      return true;
    }

    public static void Box(Rect position, string text, GUIStyle style)
    {
      drawn.Add("box " + text);
    }

    public static void DrawTexture(Rect position, Texture image)
    {
      drawn.Add("texture " + image.name + " " + Math.Round(Math.Atan2(matrix[1, 0], matrix[0, 0]) * 180 / Math.PI) + "°");
    }
  }

  public static class GUIUtility
  {
    public static void RotateAroundPivot(float angle, Vector2 pivot)
    {
      var half = angle * Math.PI / 360;
      var turn = new Quaternion { z = (float) Math.Sin(half), w = (float) Math.Cos(half) };
      var one = new Vector3(1, 1, 1);
      GUI.matrix = Matrix4x4.TRS(new Vector3(pivot.x, pivot.y, 0), turn, one) * Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y, 0), Quaternion.identity, one) * GUI.matrix;
    }
  }
}
