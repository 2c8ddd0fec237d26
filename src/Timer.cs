using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
  public bool off;
  [NonSerialized]
  public static bool starttime;
  public float timerended;
  public GUIStyle style;
  public Font font;

  public Timer()
  {
    // Countdown length in seconds.
    timerended = 120f;
  }

  [NonSerialized]
  public static bool stop = true;

  public virtual void Update()
  {
    // Uses scaled time, so pausing (timeScale 0) freezes the countdown.
    timerended -= Time.deltaTime;
    // Once the countdown runs out, off and stop stay false until Start runs again; stop false is
    // collision's time-up state. stop is static, so Start resets it for any route into a race.
    if (timerended <= 0) off = stop = false;
  }

  public virtual void Start()
  {
    style.normal.textColor = Color.red;
    style.fontSize = 80;
    style.fontStyle = FontStyle.BoldAndItalic;
    off = stop = true;
  }

  public virtual void OnGUI()
  {
    // Shows only the last 5 seconds, rounded, while off is true.
    if (timerended >= 0 && timerended <= 5 && off) {
      GUI.skin.box.font = font;
      GUI.Box(new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 6, Screen.height / 6), timerended.ToString("0"), style);
      GUI.color = Color.red;
    }
  }
}
