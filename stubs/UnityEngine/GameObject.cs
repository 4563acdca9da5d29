//a stand-in for the Unity engine's game objects and components: only the members that the indic text scripts, the example and the tests call
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine{
	public class GameObject : Object {
		private List<Component> m_components = new List<Component> ();

		public GameObject(){
			AddComponent<Transform> ();
		}
		public Transform transform{
			get{
				return GetComponent<Transform> ();
			}
		}
		public T AddComponent<T>() where T : Component{
			return (T)AddComponent (typeof(T));
		}
		//adds the components that the type requires first, then sends the new one Awake, as the engine does
		public Component AddComponent(Type type){
			foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true)) {
				if (GetComponent (required.m_Type) == null) {
					AddComponent (required.m_Type);
				}
			}
			//a game object has one transform, so a rect transform takes the plain one's place
			if (typeof(Transform).IsAssignableFrom (type)) {
				m_components.Remove (transform);
			}
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			m_components.Add (component);
			Send (component, "Awake", null);
			return component;
		}
		public T GetComponent<T>() where T : Component{
			return (T)GetComponent (typeof(T));
		}
		public Component GetComponent(Type type){
			return m_components.Find (type.IsInstanceOfType);
		}
		//calls the method of that name, public or not, on each component that has one
		public void SendMessage(string methodName, object value = null){
			foreach (Component component in m_components.ToArray ()) {
				Send (component, methodName, value);
			}
		}
		private static void Send(Component component, string methodName, object value){
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform{
			get{
				return gameObject.transform;
			}
		}
		public T GetComponent<T>() where T : Component{
			return gameObject.GetComponent<T> ();
		}
	}
	public class Behaviour : Component {
	}
	public class MonoBehaviour : Behaviour {
	}

	//no parents here, so the world position is the local one
	public class Transform : Component {
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Matrix4x4 localToWorldMatrix{
			get{
				return Matrix4x4.TRS (position, rotation, localScale);
			}
		}
	}
	public class RectTransform : Transform {
		public Vector2 pivot { get; set; } = new Vector2 (0.5f, 0.5f);
		public Rect rect { get; set; }
	}
}
