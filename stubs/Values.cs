// A stand-in for the Unity engine: value types, Mathf, Time and PlayerPrefs (in memory).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3( float x, float y, float z ) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +( Vector3 a, Vector3 b ) {
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public static Vector3 operator -( Vector3 a, Vector3 b ) {
			return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z );
		}

		public override string ToString() {
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	// Holds the Euler angles themselves, each in [0, 360).
	public struct Quaternion {

		public Vector3 eulerAngles;

		public static Quaternion Euler( float x, float y, float z ) {
			return new Quaternion { eulerAngles = new Vector3( _Wrap( x ), _Wrap( y ), _Wrap( z ) ) };
		}

		static float _Wrap( float angle ) {
			return ( angle % 360.0f + 360.0f ) % 360.0f;
		}

		// About z, then x, then y, the engine's order.
		public static Vector3 operator *( Quaternion rotation, Vector3 point ) {
			_Turn( ref point.x, ref point.y, rotation.eulerAngles.z );
			_Turn( ref point.y, ref point.z, rotation.eulerAngles.x );
			_Turn( ref point.z, ref point.x, rotation.eulerAngles.y );
			return point;
		}

		// Turns the first axis towards the second.
		static void _Turn( ref float from, ref float to, float angle ) {
			float radians = angle * MathF.PI / 180.0f;
			float turned = from * MathF.Cos( radians ) - to * MathF.Sin( radians );
			to = from * MathF.Sin( radians ) + to * MathF.Cos( radians );
			from = turned;
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color( float r, float g, float b ) : this( r, g, b, 1.0f ) {
		}

		public Color( float r, float g, float b, float a ) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
		}
	}

	public static class Mathf {

		// One frame of a critically damped spring, solved exactly.
		public static float SmoothDamp( float current, float target, ref float currentVelocity, float smoothTime ) {
			// Unlike Unity's SmoothDamp, this one has no maximum speed and no check that stops the
			// value from passing the target, and it uses the exact exponential rather than an
			// approximation.
			float omega = 2.0f / smoothTime;
			float decay = MathF.Exp( -omega * Time.deltaTime );
			float push = ( currentVelocity + omega * ( current - target ) ) * Time.deltaTime;
			currentVelocity = ( currentVelocity - omega * push ) * decay;
			return target + ( current - target + push ) * decay;
		}

		public static float SmoothDampAngle( float current, float target, ref float currentVelocity, float smoothTime ) {
			return SmoothDamp( current, target + MathF.Round( ( current - target ) / 360.0f ) * 360.0f, ref currentVelocity, smoothTime );
		}
	}

	public static class Time {

		// The frame's time, scaled by timeScale.
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	public static class PlayerPrefs {

		static Dictionary<string, int> _ints = new Dictionary<string, int>();

		public static int GetInt( string key ) {
			return _ints.GetValueOrDefault( key );
		}

		public static void SetInt( string key, int value ) {
			_ints[ key ] = value;
		}
	}
}
