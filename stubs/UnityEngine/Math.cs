// Stand-in for Unity's math types (UnityEngine): vectors, quaternions, colours, rectangles, Mathf
// and Random, with the members the game's scripts call.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public float sqrMagnitude => x * x + y * y + z * z;
	public float magnitude => MathF.Sqrt(sqrMagnitude);
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => a * d;
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	/// <summary>
	/// Equals uses the approximate == test here, unlike Unity, whose Vector3.Equals compares
	/// components exactly.
	/// </summary>
	public override bool Equals(object o) => o is Vector3 v && this == v;
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

	// Turns the direction of a toward b by angle and blends the lengths linearly.
	public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
		t = Mathf.Clamp01(t);
		float ma = a.magnitude, mb = b.magnitude;
		if (ma < 1e-5f || mb < 1e-5f) return Lerp(a, b, t);
		Vector3 na = a / ma, nb = b / mb;
		float omega = MathF.Acos(Mathf.Clamp(Dot(na, nb), -1, 1));
		float s = MathF.Sin(omega);
		if (s < 1e-5f) return Lerp(a, b, t);
		Vector3 dir = na * (MathF.Sin((1 - t) * omega) / s) + nb * (MathF.Sin(t * omega) / s);
		return dir * (ma + (mb - ma) * t);
	}
	public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
}

public struct Vector4 {
	public float x, y, z, w;
	public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Vector4 zero => new Vector4(0, 0, 0, 0);
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	// Unity's order: around z, then x, then y (degrees).
	public static Quaternion Euler(float ex, float ey, float ez) {
		var q = System.Numerics.Quaternion.CreateFromYawPitchRoll(ey * Mathf.Deg2Rad, ex * Mathf.Deg2Rad, ez * Mathf.Deg2Rad);
		return new Quaternion(q.X, q.Y, q.Z, q.W);
	}
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
	public Vector3 eulerAngles { get {
		float ex = MathF.Asin(Mathf.Clamp(-2 * (y * z - w * x), -1, 1));
		float ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
		float ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
		return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
	} }
	/// <summary>
	/// Prints Euler angles in degrees, unlike Unity, whose Quaternion.ToString prints the x, y, z
	/// and w components.
	/// </summary>
	public override string ToString() => eulerAngles.ToString();
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Rect {
	public float x { get; set; }
	public float y { get; set; }
	public float width { get; set; }
	public float height { get; set; }
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public static class Mathf {
	public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
	public static float Abs(float f) => MathF.Abs(f);
	public static float Max(float a, float b) => MathF.Max(a, b);
	public static int RoundToInt(float f) => (int)MathF.Round(f, MidpointRounding.ToEven);
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
	public static float LerpAngle(float a, float b, float t) {
		float delta = Repeat(b - a, 360);
		if (delta > 180) delta -= 360;
		return a + delta * Clamp01(t);
	}

	// A critically damped spring that reaches target in about smoothTime seconds.
	public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
		smoothTime = MathF.Max(0.0001f, smoothTime);
		float dt = Time.deltaTime;
		float omega = 2f / smoothTime;
		float ox = omega * dt;
		float exp = 1f / (1f + ox + 0.48f * ox * ox + 0.235f * ox * ox * ox);
		float change = current - target;
		float temp = (currentVelocity + omega * change) * dt;
		currentVelocity = (currentVelocity - omega * temp) * exp;
		float result = target + (change + temp) * exp;
		if ((target - current > 0) == (result > target)) {
			result = target;
			currentVelocity = 0;
		}
		return result;
	}
}

public static class Random {
	static readonly System.Random random = new System.Random();
	/// <summary>
	/// NextDouble stays below 1, so max is never returned, unlike Unity, whose float Range includes
	/// max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
}
}
