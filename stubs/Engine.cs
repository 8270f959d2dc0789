// A stand-in for the Unity engine: scene objects, components, and Engine for its loop and physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		public static implicit operator bool( Object obj ) {
			return obj != null;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		internal List<Component> components = new List<Component>();

		public GameObject( string name ) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add( this );
		}

		public void SetActive( bool value ) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add( component );
			component.Send( "Awake" );
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindWithTag( string tag ) {
			return Engine.scene.FirstOrDefault( gameObject => gameObject.activeSelf && gameObject.tag == tag );
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		// Calls a method by name, private ones too, as the engine does.
		internal void Send( string methodName, params object[] args ) {
			GetType().GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )?.Invoke( this, args );
		}
	}

	public class Collider : Component {
	}

	public class MonoBehaviour : Component {

		public void Invoke( string methodName, float time ) {
			InvokeRepeating( methodName, time, 0.0f );
		}

		public void InvokeRepeating( string methodName, float time, float repeatRate ) {
			Engine.calls.Add( new Engine.Call( this, methodName, repeatRate ) { time = Engine.time + time } );
		}

		public void CancelInvoke( string methodName ) {
			Engine.calls.RemoveAll( call => call.target == this && call.methodName == methodName );
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation;

		public void Translate( float x, float y, float z ) {
			position = position + rotation * new Vector3( x, y, z );
		}

		// Turns the forward axis, +z, towards the point.
		public void LookAt( Vector3 worldPosition ) {
			Vector3 d = worldPosition - position;
			float degrees = 180.0f / MathF.PI;
			rotation = Quaternion.Euler( -MathF.Atan2( d.y, MathF.Sqrt( d.x * d.x + d.z * d.z ) ) * degrees, MathF.Atan2( d.x, d.z ) * degrees, 0.0f );
		}
	}

	public static class Engine {

		// A repeat rate of 0 calls once.
		internal record Call( MonoBehaviour target, string methodName, float repeatRate ) {
			public double time;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Call> calls = new List<Call>();
		// Scaled game time, so a frozen time holds every Invoke.
		internal static double time;

		// 60 frames a second: Update on active objects, then the calls due, inactive or not.
		public static void Play( float seconds ) {
			for ( int frame = (int)Math.Round( seconds * 60.0f ); frame > 0; --frame ) {
				Time.deltaTime = Time.timeScale / 60.0f;
				time += Time.deltaTime;
				foreach ( GameObject gameObject in scene.ToArray() )
					foreach ( Component component in gameObject.components.ToArray() )
						if ( gameObject.activeSelf )
							component.Send( "Update" );

				foreach ( Call call in calls.ToArray() ) {
					if ( call.time > time + 0.0001 || !calls.Contains( call ) )
						continue;
					if ( call.repeatRate > 0.0f )
						call.time += call.repeatRate;
					else
						calls.Remove( call );
					call.target.Send( call.methodName );
				}
			}
		}

		// A collider enters an active trigger, as physics tells it.
		public static void Enter( GameObject trigger, Collider other ) {
			if ( trigger.activeSelf )
				foreach ( Component component in trigger.components.ToArray() )
					component.Send( "OnTriggerEnter", other );
		}

		// Empties the scene and lets time run, as a new play does.
		public static void Clear() {
			scene.Clear();
			calls.Clear();
			Time.timeScale = 1.0f;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text = string.Empty;
		public Color color = new Color( 0.0f, 0.0f, 0.0f );
	}
}
