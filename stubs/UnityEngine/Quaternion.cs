// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;

namespace UnityEngine
{
	/// <summary>Rotations; Euler angles in degrees applied as Unity does: z, then x, then y.</summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 tAxis = axis.normalized;
			double tHalf = angle * Math.PI / 360.0;
			float tSin = (float)Math.Sin(tHalf);
			return new Quaternion(tAxis.x * tSin, tAxis.y * tSin, tAxis.z * tSin, (float)Math.Cos(tHalf));
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, Vector3.right) * AngleAxis(euler.z, Vector3.forward);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double tSinX = 2.0 * (w * x - y * z);
				double tX;
				double tY;
				double tZ;
				if (Math.Abs(tSinX) >= 0.99999)
				{
					tX = Math.Sign(tSinX) * Math.PI / 2.0;
					tY = 2.0 * Math.Atan2(y, w);
					tZ = 0.0;
				}
				else
				{
					tX = Math.Asin(tSinX);
					tY = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
					tZ = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				}
				return new Vector3(Degrees(tX), Degrees(tY), Degrees(tZ));
			}
			set
			{
				this = Euler(value);
			}
		}

		private static float Degrees(double pRadians)
		{
			double tDegrees = pRadians * 180.0 / Math.PI;
			tDegrees = tDegrees % 360.0;
			if (tDegrees < 0.0)
			{
				tDegrees += 360.0;
			}
			if (tDegrees > 359.9995)
			{
				tDegrees = 0.0;
			}
			// Each angle is rounded to three decimals, and a value within 0.0005 of 360 becomes 0.
			// Unity's eulerAngles returns unrounded angles from 0 up to 360.
			return (float)Math.Round(tDegrees, 3);
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			float tNorm = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;
			if (tNorm <= 0f)
			{
				return identity;
			}
			return new Quaternion(-rotation.x / tNorm, -rotation.y / tNorm, -rotation.z / tNorm, rotation.w / tNorm);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 tForward = forward.normalized;
			Vector3 tRight = Vector3.Cross(Vector3.up, tForward);
			if (tRight.sqrMagnitude < 1e-8f)
			{
				tRight = Vector3.right;
			}
			tRight = tRight.normalized;
			Vector3 tUp = Vector3.Cross(tForward, tRight);
			float tTrace = tRight.x + tUp.y + tForward.z;
			Quaternion tResult;
			if (tTrace > 0f)
			{
				float s = (float)Math.Sqrt(tTrace + 1f) * 2f;
				tResult = new Quaternion((tUp.z - tForward.y) / s, (tForward.x - tRight.z) / s, (tRight.y - tUp.x) / s, 0.25f * s);
			}
			else if (tRight.x > tUp.y && tRight.x > tForward.z)
			{
				float s = (float)Math.Sqrt(1f + tRight.x - tUp.y - tForward.z) * 2f;
				tResult = new Quaternion(0.25f * s, (tUp.x + tRight.y) / s, (tForward.x + tRight.z) / s, (tUp.z - tForward.y) / s);
			}
			else if (tUp.y > tForward.z)
			{
				float s = (float)Math.Sqrt(1f + tUp.y - tRight.x - tForward.z) * 2f;
				tResult = new Quaternion((tUp.x + tRight.y) / s, 0.25f * s, (tForward.y + tUp.z) / s, (tForward.x - tRight.z) / s);
			}
			else
			{
				float s = (float)Math.Sqrt(1f + tForward.z - tRight.x - tUp.y) * 2f;
				tResult = new Quaternion((tForward.x + tRight.z) / s, (tForward.y + tUp.z) / s, 0.25f * s, (tRight.y - tUp.x) / s);
			}
			return tResult;
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float tSign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
			Quaternion tResult = new Quaternion(a.x + (b.x * tSign - a.x) * t, a.y + (b.y * tSign - a.y) * t,
				a.z + (b.z * tSign - a.z) * t, a.w + (b.w * tSign - a.w) * t);
			float tLength = (float)Math.Sqrt(tResult.x * tResult.x + tResult.y * tResult.y + tResult.z * tResult.z + tResult.w * tResult.w);
			if (tLength <= 0f)
			{
				return identity;
			}
			return new Quaternion(tResult.x / tLength, tResult.y / tLength, tResult.z / tLength, tResult.w / tLength);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Quaternion tPoint = new Quaternion(point.x, point.y, point.z, 0f);
			Quaternion tResult = rotation * tPoint * new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
			return new Vector3(tResult.x, tResult.y, tResult.z);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")";
		}
	}
}
