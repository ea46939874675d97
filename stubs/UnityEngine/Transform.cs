// Stand-in for Unity 4's Transform and its math (UnityEngine): Vector3, Quaternion, Matrix4x4 and
// Mathf in Unity's conventions, left-handed, in degrees, Euler angles applied Z, then X, then Y.
// Scale is always one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var worldPosition = position;
				var worldRotation = rotation;
				if (parentTransform)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform root
		{
			get { return parent ? parent.root : this; }
		}

		public Vector3 position
		{
			get { return parent ? parent.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parent ? parent.InverseTransformPoint(value) : value; }
		}

		public Quaternion localRotation
		{
			get { return local; }
			set { local = Quaternion.Normalize(value); }
		}

		public Quaternion rotation
		{
			get { return parent ? parent.rotation * local : local; }
			set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return local.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Transform Find (string name)
		{
			// Only direct children match, by whole name, while Unity's Transform.Find also follows
			// a slash-separated path such as "a/b".
			return children.FirstOrDefault(c => c.name == name);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList().GetEnumerator();
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate (Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = local * Quaternion.Euler(eulerAngles);
			else
				rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void LookAt (Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public Vector3 TransformPoint (Vector3 position)
		{
			return this.position + rotation * position;
		}

		public Vector3 InverseTransformPoint (Vector3 position)
		{
			return Quaternion.Inverse(rotation) * (position - this.position);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 1e-5f ? this / magnitude : zero; }
		}

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString ()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			var s = axis * (float)Math.Sin(half);
			return new Quaternion(s.x, s.y, s.z, (float)Math.Cos(half));
		}

		internal static Quaternion Normalize (Quaternion q)
		{
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		// The rotation whose forward is the given direction and whose up leans toward the world's up.
		public static Quaternion LookRotation (Vector3 forward)
		{
			if (forward.magnitude < 1e-6f)
				return identity;
			var f = forward.normalized;
			var r = Vector3.Cross(Vector3.up, f).normalized;
			var u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x);
				float sx = Mathf.Clamp(-m12, -1, 1);
				double ex = Math.Asin(sx), ey, ez = 0;
				if (Math.Abs(sx) < 0.99999f)
				{
					ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else
					ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians)
		{
			return Mathf.Repeat((float)(radians * 180 / Math.PI), 360);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var axis = new Vector3(q.x, q.y, q.z);
			var t = 2 * Vector3.Cross(axis, v);
			return v + q.w * t + Vector3.Cross(axis, t);
		}
	}

	public struct Matrix4x4
	{
		float[] m;

		public float this[int row, int column]
		{
			// A default matrix, with no array, reads as identity here, while a default Matrix4x4
			// in Unity is all zeros.
			get { return m == null ? (row == column ? 1 : 0) : m[row * 4 + column]; }
		}

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			var columns = new[] { q * new Vector3(s.x, 0, 0), q * new Vector3(0, s.y, 0), q * new Vector3(0, 0, s.z), pos };
			var m = new float[16];
			for (int c = 0; c < 4; c++)
			{
				m[c] = columns[c].x;
				m[4 + c] = columns[c].y;
				m[8 + c] = columns[c].z;
			}
			m[15] = 1;
			return new Matrix4x4 { m = m };
		}
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Floor (float f) { return (float)Math.Floor(f); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
		public static float Round (float f) { return (float)Math.Round(f); }

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Repeat (float t, float length)
		{
			return t - Floor(t / length) * length;
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0, 1);
		}

		// Lerps along the shorter way round, so 350 to 10 passes through 0.
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp(t, 0, 1);
		}
	}
}
