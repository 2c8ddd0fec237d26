/*
 * Holds static driving flags. brake sets handbreak, speed clears handbreak and touching, and
 * speeddown sets touching again. Start also fixes the screen to landscape-left.
 */
using System;
using UnityEngine;

[Serializable]
public class touching1 : MonoBehaviour
{
  public Vector2 direction;
  public bool directionChosen;
  public bool pk;
  [NonSerialized]
  public static bool handbreak;
  private CarControleScript carScript;
  public Texture aTexture;

  public touching1()
  {
    directionChosen = true;
  }

  [NonSerialized]
  public static bool touching = true;

  public virtual void Start()
  {
    carScript = (CarControleScript) transform.root.gameObject.GetComponent("CarControleScript");
    Screen.orientation = ScreenOrientation.LandscapeLeft;
    // handbreak is static and outlives scene loads, so each Start clears it.
    handbreak = false;
  }

  public virtual void brake()
  {
    handbreak = true;
  }

  public virtual void Update()
  {
  }

  public virtual void speed()
  {
    handbreak = false;
    touching = false;
  }

  public virtual void speeddown()
  {
    touching = true;
    print(touching);
  }
}
