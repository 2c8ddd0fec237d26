/*
 * Names four wheel roles, numbered 0 to 3.
 */
using System;
using UnityEngine;

[Serializable]
public enum wheelType
{
  Steer = 0, SteerAndMotor = 1, Motor = 2, JustAWheel = 3
}
