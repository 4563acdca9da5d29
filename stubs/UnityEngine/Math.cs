//a stand-in for the Unity engine's math types: only the members that the indic text scripts call
using System;
using System.Collections.Generic;

namespace UnityEngine{
	public struct Vector2 {
		public float x;
		public float y;
		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero{
			get{
				return new Vector2 (0f, 0f);
			}
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero{
			get{
				return new Vector3 (0f, 0f, 0f);
			}
		}
		public static Vector3 one{
			get{
				return new Vector3 (1f, 1f, 1f);
			}
		}
		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		/// <summary>
		/// Unity rounds each component to a fixed number of decimals; this prints the full value,
		/// so one unit reads "(1, 0, 0)".
		/// </summary>
		public override string ToString(){
			return FormattableString.Invariant ($"({x}, {y}, {z})");
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;
		public Quaternion(float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity{
			get{
				return new Quaternion (0f, 0f, 0f, 1f);
			}
		}
	}

	public struct Matrix4x4 {
		//the transformed x, y and z axes and the translation; the bottom row is always 0,0,0,1
		private Vector3 m_x;
		private Vector3 m_y;
		private Vector3 m_z;
		private Vector3 m_position;

		//translation, rotation and scale, the scale applied first
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s){
			Matrix4x4 m = new Matrix4x4 ();
			m.m_x = new Vector3 (1f - 2f * (q.y * q.y + q.z * q.z), 2f * (q.x * q.y + q.w * q.z), 2f * (q.x * q.z - q.w * q.y)) * s.x;
			m.m_y = new Vector3 (2f * (q.x * q.y - q.w * q.z), 1f - 2f * (q.x * q.x + q.z * q.z), 2f * (q.y * q.z + q.w * q.x)) * s.y;
			m.m_z = new Vector3 (2f * (q.x * q.z + q.w * q.y), 2f * (q.y * q.z - q.w * q.x), 1f - 2f * (q.x * q.x + q.y * q.y)) * s.z;
			m.m_position = pos;
			return m;
		}
		public Vector3 MultiplyPoint(Vector3 point){
			return m_x * point.x + m_y * point.y + m_z * point.z + m_position;
		}
	}

	public struct Bounds {
		public Vector3 min { get; set; }
		public Vector3 max { get; set; }
		public Vector3 size{
			get{
				return max - min;
			}
		}
		//the smallest box holding all the points; an empty box at the origin when there are none
		internal static Bounds Enclosing(IList<Vector3> points){
			Vector3 min = points.Count > 0 ? points [0] : Vector3.zero, max = min;
			foreach (Vector3 p in points) {
				min = new Vector3 (Math.Min (min.x, p.x), Math.Min (min.y, p.y), Math.Min (min.z, p.z));
				max = new Vector3 (Math.Max (max.x, p.x), Math.Max (max.y, p.y), Math.Max (max.z, p.z));
			}
			return new Bounds { min = min, max = max };
		}
	}

	public struct Rect {
		public float width { get; set; }
		public float height { get; set; }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white{
			get{
				return new Color (1f, 1f, 1f, 1f);
			}
		}
		/// <summary>
		/// Unity's yellow has a green just under 1 and a blue just over 0; here it is exactly 1, 1,
		/// 0, 1.
		/// </summary>
		public static Color yellow{
			get{
				return new Color (1f, 1f, 0f, 1f);
			}
		}
		/// <summary>
		/// Unity's colour equality is approximate, within a small epsilon; this one is exact per
		/// channel.
		/// </summary>
		public static bool operator ==(Color a, Color b){
			return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
		}
		public static bool operator !=(Color a, Color b){
			return !(a == b);
		}
		public override bool Equals(object other){
			return other is Color && this == (Color)other;
		}
		public override int GetHashCode(){
			return HashCode.Combine (r, g, b, a);
		}
		/// <summary>
		/// Unity rounds each channel to three decimals; this prints it unrounded.
		/// </summary>
		public override string ToString(){
			return FormattableString.Invariant ($"RGBA({r}, {g}, {b}, {a})");
		}
	}

	public static class Mathf {
		public static float Max(float a, float b){
			return Math.Max (a, b);
		}
		public static float Abs(float f){
			return Math.Abs (f);
		}
	}
}
