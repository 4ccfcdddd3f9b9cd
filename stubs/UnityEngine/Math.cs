// A stand-in for the Unity engine: vectors, rotations, colours, maths, random numbers and time.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		//Rotates by z, then x, then y degrees, as Unity's euler angles do.
		public static Quaternion Euler(Vector3 euler) {
			return Axis(0f, 1f, 0f, euler.y) * Axis(1f, 0f, 0f, euler.x) * Axis(0f, 0f, 1f, euler.z);
		}

		static Quaternion Axis(float x, float y, float z, float degrees) {
			float half = degrees * (float)Math.PI / 360f, s = (float)Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			//v + 2w(u x v) + 2u x (u x v), with u the vector part of q
			float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
			return new Vector3(v.x + 2f * (q.w * cx + q.y * cz - q.z * cy),
				v.y + 2f * (q.w * cy + q.z * cx - q.x * cz),
				v.z + 2f * (q.w * cz + q.x * cy - q.y * cx));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }

		public static float InverseLerp(float a, float b, float value) {
			return Clamp((value - a) / (b - a), 0f, 1f);
		}

		//A critically damped spring towards target that settles in about smoothTime, stepped over one frame.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
			float omega = 2f / smoothTime, change = current - target, decay = (float)Math.Exp(-omega * Time.deltaTime);
			float pull = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * pull) * decay;
			return target + (change + pull) * decay;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		//The upper bound is left out.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Time {
		//Every frame is one fixed step.
		public const float deltaTime = 0.02f;
		internal static int frameCount;

		public static float time { get { return frameCount * deltaTime; } }
	}
}
