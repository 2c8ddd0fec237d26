using System;
using UnityEngine;

/// <summary>
/// Drives the car's wheels from the controls: wheel steers, touching1 holds the speed and the brake,
/// slider sets the direction and the torque.
/// </summary>
[Serializable]
public class CarControleScript : MonoBehaviour
{
  public WheelCollider[] wheels;
  /// <summary>
  /// The type of each of wheels, by index.
  /// </summary>
  public wheelType[] wheelTypes;
  public float steerAngle;
  public float brakeTorque;
  [NonSerialized]
  public static float topSpeed;
  [NonSerialized]
  public static float maxTorque = 50;

  public CarControleScript()
  {
    // Steer angle at full lock, in degrees.
    steerAngle = 30F;
    brakeTorque = 100F;
  }

  public virtual void Update()
  {
    for (int i = 0; i < wheels.Length; i++) {
      if (wheelTypes[i] == wheelType.Steer || wheelTypes[i] == wheelType.SteerAndMotor) wheels[i].steerAngle = wheel.GetAngle() * steerAngle;
      // touching1.touching is false while the speed button is held.
      if (wheelTypes[i] == wheelType.Motor || wheelTypes[i] == wheelType.SteerAndMotor) wheels[i].motorTorque = touching1.touching ? 0 : maxTorque * slider.rev;
      wheels[i].brakeTorque = touching1.handbreak ? brakeTorque : 0;
    }
  }
}
