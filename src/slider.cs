/*
 * slide flips the static rev between 1 and -1 and sets the car's static topSpeed to 0, with
 * maxTorque 80 when rev was 1 and 50 when it was not.
 */
using System;
using UnityEngine;

[Serializable]
public class slider : MonoBehaviour
{
  [NonSerialized]
  public static int rev = 1;
  [NonSerialized]
  public static int rev1 = 1;

  public virtual void Start()
  {
  }

  public virtual void Update()
  {
  }

  public virtual void slide(int q)
  {
    if (rev == 1) {
      CarControleScript.topSpeed = 0;
      CarControleScript.maxTorque = 80;
      rev = -1;
      rev1 = -1;
    } else {
      rev = 1;
      CarControleScript.maxTorque = 50;
      CarControleScript.topSpeed = 0;
      rev1 = -1;
    }
  }
}
