//a stand-in for the Unity engine's objects, assets, console, gizmos and attributes: only the members that the indic text scripts call
using System;

namespace UnityEngine{
	public class Object {
		//the garbage collector frees what the engine would destroy, so there is nothing to do
		public static void Destroy(Object obj){
		}
		public static void DestroyImmediate(Object obj){
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject, new(){
			return new T ();
		}
	}

	//empty placeholders: nothing is drawn here
	public class Texture2D : Object {
	}
	public class Material : Object {
	}

	public static class Application {
		//the example and the tests play the engine's part at run time
		public static bool isPlaying{
			get{
				return true;
			}
		}
	}

	public static class Debug {
		public static void LogWarning(object message){
			Console.WriteLine ("Warning: " + message);
		}
	}

	//no scene view here: a gizmo is written to the console
	public static class Gizmos {
		public static Color color { get; set; }
		public static void DrawWireCube(Vector3 center, Vector3 size){
			Console.WriteLine ("Wire cube at " + center + " of size " + size + " in " + color);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type m_Type;
		public RequireComponent(Type requiredComponent){
			m_Type = requiredComponent;
		}
	}
	public class ExecuteInEditMode : Attribute {
	}
	public class SerializeField : Attribute {
	}
	public class HideInInspector : Attribute {
	}
}
