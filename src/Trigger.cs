/*
 * When any collider enters this trigger, it sets finishflag and then shows a button that loads the
 * scene named CompleteScene.
 */
using System;
using UnityEngine;

[Serializable]
public class Trigger : MonoBehaviour
{
  public bool finishflag;

  public virtual void OnTriggerEnter()
  {
    Debug.Log("You Win");
    finishflag = true;
  }

  public virtual void OnGUI()
  {
    if (finishflag && GUI.Button(new Rect(10, 50, 100, 50), "Restart Game")) {
      Debug.Log("Restart Button Pressed");
      Application.LoadLevel("CompleteScene");
    }
  }
}
