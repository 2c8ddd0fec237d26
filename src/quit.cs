/*
 * Quits the application when Escape is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class quit : MonoBehaviour
{
  public virtual void Start()
  {
  }

  public virtual void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
  }
}
