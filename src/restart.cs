/*
 * Shows an on-screen restart button that reloads the current scene and a sound toggle that stops
 * or replays each AudioSource found in Awake, swapping the toggle's background texture.
 */
using System;
using UnityEngine;

[Serializable]
public class restart : MonoBehaviour
{
  public GUIStyle restartstyle;
  public GUIStyle soundStyle;
  public Texture sound;
  public Texture soundmute;
  public bool ses;
  private AudioSource[] allAudioSources;
  public AudioClip arkases;
  public AudioClip motor;

  public restart()
  {
    ses = true;
  }

  public virtual void Awake()
  {
    // Sources created after Awake are not in this array, so the sound toggle does not reach them.
    allAudioSources = (AudioSource[]) FindObjectsOfType(typeof(AudioSource));
  }

  public virtual void Start()
  {
    if (ses) {
      soundStyle.normal.background = (Texture2D) sound;
      audio.loop = true;
      audio.Play();
    }
  }

  public virtual void Update()
  {
  }

  public virtual void OnGUI()
  {
    // Scales GUI coordinates from a 480 by 320 layout, so on a 960 by 640 screen every rect is
    // drawn at twice its size.
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0F, Screen.height / 320.0F, 1));
    if (GUI.Button(new Rect(10, 10, 50, 50), "", restartstyle)) Application.LoadLevel(Application.loadedLevel);
    if (GUI.Button(new Rect(350, 10, 110, 46), "", soundStyle)) if (ses) {
      ses = false;
      soundStyle.normal.background = (Texture2D) soundmute;
      foreach (AudioSource source in allAudioSources) {
        source.Stop();
      }
    } else {
      foreach (AudioSource source in allAudioSources) {
        source.Play();
      }
      soundStyle.normal.background = (Texture2D) sound;
      ses = true;
    }
  }
}
