//a stand-in for the Unity engine's UI graphics: only the members that the indic text scripts call; nothing is drawn
using System.Collections.Generic;

namespace UnityEngine.UI{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour {
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform{
			get{
				return GetComponent<RectTransform> ();
			}
		}
		//fills the vertex buffer of this graphic; the engine sends it when the graphic is drawn
		protected virtual void OnFillVBO(List<UIVertex> vbo){
		}
	}

	public struct UIVertex {
		public Vector3 position;
		public Color color;
		public static UIVertex simpleVert{
			get{
				return new UIVertex { color = Color.white };
			}
		}
	}
}
