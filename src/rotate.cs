/*
 * Start and Update are empty, so this component does nothing per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
  public virtual void Start()
  {
  }

  public virtual void Update()
  {
  }
}
