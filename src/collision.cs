/*
 * Drives the race screen: which of the win, pause, crash and quit panels is shown, whether the
 * game is frozen through Time.timeScale, the car's audio and which of three cameras is active.
 * Update watches Escape, Timer's static stop flag and the camera index, public handlers pause,
 * resume, restart, quit or switch camera, and OnCollisionEnter ends the race on a crash or a win.
 * The flags p, q, t and w record paused, race over, time up and won, so No can restore the screen
 * hidden by the quit prompt. The static hide flag also stops wheel drawing its steering wheel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class collision : MonoBehaviour
{
  public GameObject yellowcar;
  [NonSerialized]
  public static int h;
  private bool displayLabel;
  public GameObject mcam;
  public GameObject cam2;
  public GameObject cam1;
  public int camechange;
  public GameObject winpanel;
  public GameObject pausepanel;
  public GameObject crashpanel;
  public GameObject quitpanel;
  public GameObject crashed;
  [NonSerialized]
  public static bool hide;
  public string currentLevel;
  public int worldIndex;
  public int levelIndex;
  public bool p;
  public bool q;
  public bool t;
  public bool w;
  public bool tstop;
  public AudioClip crush;
  public GameObject yellowcanvas;
  public GUIStyle style;
  public GUIStyle style1;
  public Font font;
  private Timer timer;

  public collision()
  {
    tstop = true;
  }

  [NonSerialized]
  public static int level = 1;

  public virtual void Start()
  {
    currentLevel = Application.loadedLevelName;
    audio.Play();
    style.normal.textColor = Color.red;
    style.fontSize = 60;
    style.fontStyle = FontStyle.BoldAndItalic;
    style1.normal.textColor = Color.green;
    style1.fontSize = 70;
    style1.fontStyle = FontStyle.BoldAndItalic;
    tstop = true;
    winpanel.SetActive(false);
    crashed.SetActive(true);
    pausepanel.SetActive(false);
    crashpanel.SetActive(false);
    quitpanel.SetActive(false);
    hide = false;
    timer = (Timer) transform.root.gameObject.GetComponent("Timer");
  }

  public virtual void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape)) {
      audio.Stop();
      hide = true;
      winpanel.SetActive(false);
      crashed.SetActive(false);
      quitpanel.SetActive(true);
      pausepanel.SetActive(false);
      crashpanel.SetActive(false);
      Time.timeScale = 0;
    }
    // This runs once after the countdown ends, because tstop is cleared here and set again only by
    // the constructor, Start, mainmenue, restart or yes.
    if (!Timer.stop && tstop) {
      audio.Stop();
      tstop = false;
      crashed.SetActive(false);
      hide = true;
      slider.rev = 1;
      t = true;
    }
    // The camera is chosen again every frame from camechange, so cameraposition only changes the
    // index. Any value other than 0, 1 or 2 leaves the cameras as they are.
    if (camechange == 0) {
      mcam.SetActive(true);
      cam1.SetActive(false);
      cam2.SetActive(false);
    } else if (camechange == 1) {
      mcam.SetActive(false);
      cam1.SetActive(true);
      cam2.SetActive(false);
    } else if (camechange == 2) {
      mcam.SetActive(false);
      cam1.SetActive(false);
      cam2.SetActive(true);
    }
  }

  public virtual void pause()
  {
    audio.Stop();
    p = true;
    crashed.SetActive(false);
    hide = true;
    pausepanel.SetActive(true);
    Time.timeScale = 0;
  }

  public virtual void resume()
  {
    audio.Play();
    Time.timeScale = 1;
    crashed.SetActive(true);
    pausepanel.SetActive(false);
    hide = false;
    p = false;
  }

  public virtual void mainmenue()
  {
    tstop = true;
    p = false;
    q = false;
    t = false;
    Application.LoadLevel("main menu");
  }

  /// <summary>
  /// This is a coroutine so the win branch can wait. A cube-tagged hit freezes the game at once. A
  /// hit on an object named win unlocks the next level, shows the win panel and freezes after 0.2 s
  /// of scaled time.
  /// </summary>
  public virtual IEnumerator OnCollisionEnter(Collision col)
  {
    if (col.gameObject.tag == "cube") {
      // Stop cuts one-shots on the same source too, so it goes before the crash sound.
      audio.Stop();
      audio.PlayOneShot(crush);
      q = true;
      crashed.SetActive(true);
      hide = true;
      slider.rev = 1;
      crashpanel.SetActive(true);
      Time.timeScale = 0;
    }
    else if (col.gameObject.name == "win") {
      q = true;
      w = true;
      crashed.SetActive(true);
      hide = true;
      UnlockLevels();
      slider.rev = 1;
      winpanel.SetActive(true);
      yield return new WaitForSeconds(0.2F);
      audio.Stop();
      Time.timeScale = 0;
    }
  }

  public virtual void yes()
  {
    tstop = true;
    Application.Quit();
  }

  public virtual void No()
  {
    quitpanel.SetActive(false);
    // Reopens whatever the quit prompt covered. Pause wins over crash or win, which wins over the
    // state after the countdown. Pause, crash and win stay frozen; only a race plays its sound.
    if (p) {
      hide = true;
      crashed.SetActive(false);
      pausepanel.SetActive(true);
    } else if (q) {
      hide = true;
      crashed.SetActive(false);
      crashpanel.SetActive(!w);
      winpanel.SetActive(w);
    } else if (t) {
      Time.timeScale = 1;
      hide = true;
      crashed.SetActive(false);
    } else {
      audio.Play();
      Time.timeScale = 1;
      hide = false;
      crashed.SetActive(true);
    }
  }

  public virtual void restart()
  {
    audio.Play();
    tstop = true;
    p = false;
    q = false;
    t = false;
    pausepanel.SetActive(false);
    crashpanel.SetActive(false);
    Time.timeScale = 1;
    // Timer's flags are static and outlive the scene reload, so they are set back here to the
    // state a new race starts in.
    Timer.starttime = false;
    Timer.stop = true;
    crashed.SetActive(true);
    slider.rev = 1;
    Application.LoadLevel(Application.loadedLevel);
    hide = false;
  }

  /// <summary>
  /// Cycles camechange from 0 to 1 to 2 and back to 0; Update applies the change.
  /// </summary>
  public virtual void cameraposition()
  {
    if (camechange == 0) {
      ++camechange;
      print(camechange);
    } else if (camechange == 1) {
      ++camechange;
      print(camechange);
    } else if (camechange == 2) {
      camechange = 0;
      print(camechange);
    }
  }

  public virtual void world11()
  {
    Application.LoadLevel("World1");
  }

  /// <summary>
  /// For the scene Level2.3, the match comes at j 1 and i 3, so the key Level2:4 is set to 1,
  /// unlocking the next level in that world. i stays below LockLevel.levels, so a world's last
  /// level unlocks nothing.
  /// </summary>
  public virtual void UnlockLevels()
  {
    for (int j = 0; j < LockLevel.worlds; j++) {
      for (int i = 1; i < LockLevel.levels; i++) if (currentLevel == "Level" + (j + 1) + "." + i) {
        worldIndex = j + 1;
        levelIndex = i + 1;
        PlayerPrefs.SetInt("Level" + worldIndex + ":" + levelIndex, 1);
        print("robin");
      }
    }
  }
}
