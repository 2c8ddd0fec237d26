// A stand-in for the Unity engine: its vectors, rectangles, matrices and Mathf, with only the
// members that src/ and the host call.
using System;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }

    public static Vector2 zero { get { return new Vector2(0, 0); } }

    public static Vector2 up { get { return new Vector2(0, 1); } }

    public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

    public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

    public static float Distance(Vector2 a, Vector2 b)
    {
      return (float) Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    /// <summary>
    /// The unsigned angle between the two, in degrees (0–180).
    /// </summary>
    public static float Angle(Vector2 from, Vector2 to)
    {
      var lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
      if (lengths == 0) return 0;
      return (float) (Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
    }
  }

  public struct Vector3
  {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
  }

  public struct Quaternion
  {
    public float x;
    public float y;
    public float z;
    public float w;

    public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
  }

  public struct Matrix4x4
  {
    // Row by row.
    private float[] m;

    /// <summary>
    /// A default Matrix4x4 has no array in this stub, so reading, multiplying or transforming with
    /// it throws, unlike Unity, where it is the all-zero matrix.
    /// </summary>
    public float this[int row, int column] { get { return m[row * 4 + column]; } }

    public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); } }

    /// <summary>
    /// Scales, then rotates, then moves.
    /// </summary>
    public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
    {
      float x = q.x, y = q.y, z = q.z, w = q.w;
      return new Matrix4x4 { m = new[] {
        (1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - z * w) * s.y, 2 * (x * z + y * w) * s.z, pos.x,
        2 * (x * y + z * w) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - x * w) * s.z, pos.y,
        2 * (x * z - y * w) * s.x, 2 * (y * z + x * w) * s.y, (1 - 2 * (x * x + y * y)) * s.z, pos.z,
        0, 0, 0, 1 } };
    }

    public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
    {
      var m = new float[16];
      for (int i = 0; i < 16; i++) for (int k = 0; k < 4; k++) m[i] += a.m[i / 4 * 4 + k] * b.m[k * 4 + i % 4];
      return new Matrix4x4 { m = m };
    }

    public Vector3 MultiplyPoint(Vector3 p)
    {
      return new Vector3(m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3], m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7], m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11]);
    }
  }

  public struct Rect
  {
    public float x;
    public float y;
    public float width;
    public float height;

    public Rect(float x, float y, float width, float height)
    {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }

    public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }

    public bool Contains(Vector2 point)
    {
      return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }
  }

  public struct Color
  {
    public float r;
    public float g;
    public float b;
    public float a;

    public static Color red { get { return new Color { r = 1, a = 1 }; } }

    public static Color green { get { return new Color { g = 1, a = 1 }; } }
  }

  public static class Mathf
  {
    public static float Abs(float f)
    {
      return Math.Abs(f);
    }

    public static bool Approximately(float a, float b)
    {
      // Unity also accepts any difference below eight times Mathf.Epsilon, so values that close to
      // zero match there but not in this stub; this stub also accepts a difference exactly at the
      // relative bound, where Unity's test is strict.
      return Math.Abs(a - b) <= 1e-6F * Math.Max(Math.Abs(a), Math.Abs(b));
    }
  }
}
