/*
 * Adds scaled frame time to Ctime and shows it in a UI Text as minutes and zero-padded seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TimeS : MonoBehaviour
{
  public Text timer;
  public float Ctime;
  private int minutes;
  private int seconds;
  private string now;

  public virtual void Start()
  {
    timer.text = "0.00";
  }

  public virtual void Awake()
  {
    Time.timeScale = 1f;
  }

  public virtual void Update()
  {
    Ctime += Time.deltaTime;
    // For example, a Ctime of 125.7 gives minutes 2 and seconds 5, which shows as "2:05".
    minutes = (int) (Ctime / 60);
    seconds = (int) (Ctime % 60);
    now = string.Format("{0:0}:{1:00}", minutes, seconds);
    timer.text = now;
  }
}
