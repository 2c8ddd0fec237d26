// A stand-in for the Unity engine: its objects, components and assets, with only the members that
// src/ and the host call. The host builds the scene from them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Object
  {
    public string name;

    /// <summary>
    /// The components of that type on the loaded scene's objects, in an array of that element type.
    /// </summary>
    public static Object[] FindObjectsOfType(Type type)
    {
      var found = GameObject.all.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
      var array = (Object[]) Array.CreateInstance(type, found.Length);
      Array.Copy(found, array, found.Length);
      return array;
    }
  }

  public class GameObject : Object
  {
    /// <summary>
    /// The loaded scene's objects; the host clears it when it loads another.
    /// </summary>
    public static readonly List<GameObject> all = new List<GameObject>();
    public string tag;
    public readonly List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
      this.name = name;
      all.Add(this);
      AddComponent<Transform>();
    }

    public Transform transform { get { return (Transform) GetComponent("Transform"); } }

    public void SetActive(bool value)
    {
      activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
      var component = new T { gameObject = this };
      components.Add(component);
      return component;
    }

    public Component GetComponent(string type)
    {
      return components.Find(c => c.GetType().Name == type);
    }
  }

  public class Component : Object
  {
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }

    public AudioSource audio { get { return (AudioSource) gameObject.GetComponent("AudioSource"); } }
  }

  public class Transform : Component
  {
    public Transform parent;

    public Transform root { get { return parent == null ? this : parent.root; } }
  }

  public class MonoBehaviour : Component
  {
    public static void print(object message)
    {
      Debug.Log(message);
    }
  }

  public class AudioSource : Component
  {
    public bool loop;
    public bool isPlaying;
    /// <summary>
    /// The clip of the last PlayOneShot, until the host has reported it.
    /// </summary>
    public AudioClip oneShot;

    public void Play()
    {
      isPlaying = true;
    }

    /// <summary>
    /// Stops the clip and any one-shot on this source.
    /// </summary>
    public void Stop()
    {
      isPlaying = false;
      oneShot = null;
    }

    public void PlayOneShot(AudioClip clip)
    {
      oneShot = clip;
    }
  }

  public class WheelCollider : Component
  {
    public float motorTorque;
    public float brakeTorque;
    public float steerAngle;
  }

  public class Collision
  {
    public GameObject gameObject;
  }

  public class Texture : Object
  {
  }

  public class Texture2D : Texture
  {
  }

  public class Font : Object
  {
  }

  public class AudioClip : Object
  {
  }
}

namespace UnityEngine.UI
{
  public class Text : Component
  {
    public string text;
  }
}
