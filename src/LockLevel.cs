using System;
using UnityEngine;

/// <summary>
/// How many worlds and levels per world the game has; collision.UnlockLevels reads them.
/// </summary>
[Serializable]
public class LockLevel : MonoBehaviour
{
  [NonSerialized]
  public static int worlds = 1;
  [NonSerialized]
  public static int levels = 4;
}
