/*
 * Draws a touch steering wheel in the lower-left corner and turns a finger's drag into wheelAngle,
 * held within plus or minus maximumAngle. GetAngle returns it as a fraction of maximumAngle.
 * Update follows the finger that grabbed the wheel, or else looks for a new touch inside it and
 * springs the angle back toward zero. OnGUI draws the texture rotated by the angle unless
 * collision.hide is set.
 */
using System;
using UnityEngine;

[Serializable]
public class wheel : MonoBehaviour
{
  public float wheelSize;
  public Vector2 deltaPivot;
  public float wheelFreeSpeed;
  public Texture2D wheelTexture;
  [NonSerialized]
  private static float wheelAngle;
  private bool wheelBeingHeld;
  private Rect wheelPosition;
  private Vector2 wheelCenter;
  private float wheelTempAngle;
  private int touchId;

  public wheel()
  {
    wheelSize = 256F;
    deltaPivot = Vector2.zero;
    wheelFreeSpeed = 400F;
    touchId = -1;
  }

  [NonSerialized]
  public static float maximumAngle = 360;

  public virtual void Start()
  {
    collision.hide = false;
    wheelBeingHeld = false;
    wheelPosition = new Rect(30, Screen.height - wheelSize - 35, wheelSize, wheelSize);
    // Touch y grows upward while GUI y grows downward, so the centre's y is flipped here, and the
    // grab test flips touch y the other way for Rect.Contains.
    wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5F, Screen.height - wheelPosition.y - wheelPosition.height * 0.5F);
    wheelAngle = 0;
  }

  public static float GetAngle()
  {
    return wheelAngle / maximumAngle;
  }

  public virtual void OnGUI()
  {
    if (!collision.hide) {
      var matrix = GUI.matrix;
      GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);
      GUI.DrawTexture(wheelPosition, wheelTexture);
      GUI.matrix = matrix;
    }
  }

  public virtual void Update()
  {
    if (wheelBeingHeld) {
      Vector2 touchPosition = new Vector2();
      foreach (Touch touch in Input.touches) if (touch.fingerId == touchId) {
        touchPosition = touch.position;
        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) wheelBeingHeld = false;
      }
      // Vector2.Angle is unsigned, from 0 to 180, so the side of the centre sets the sign: a
      // change on the right adds and a change on the left subtracts. Touches within 20 pixels of
      // the centre are ignored.
      var angle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
      if (Vector2.Distance(touchPosition, wheelCenter) > 20F) {
        if (touchPosition.x > wheelCenter.x) wheelAngle += angle - wheelTempAngle; else wheelAngle -= angle - wheelTempAngle;
      }
      if (wheelAngle > maximumAngle) {
        wheelAngle = maximumAngle;
      } else if (wheelAngle < -maximumAngle) {
        wheelAngle = -maximumAngle;
      }
      wheelTempAngle = angle;
    } else {
      foreach (Touch touch in Input.touches) if (touch.phase == TouchPhase.Began) if (wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))) {
        wheelBeingHeld = true;
        wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
        touchId = touch.fingerId;
      }
      if (!Mathf.Approximately(0, wheelAngle)) {
        var wheelFreeSpeedStep = wheelFreeSpeed * Time.deltaTime;
        // A step larger than the remaining angle snaps it to zero instead of overshooting. At 400
        // per second and 60 frames per second, each frame returns about 6.7 degrees.
        if (Mathf.Abs(wheelFreeSpeedStep) > Mathf.Abs(wheelAngle)) wheelAngle = 0; else if (wheelAngle > 0) wheelAngle -= wheelFreeSpeedStep; else wheelAngle += wheelFreeSpeedStep;
      }
    }
  }
}
