//a stand-in for the Unity engine's meshes: only the members that the indic text scripts call; nothing is rendered
using System;
using System.Collections.Generic;

namespace UnityEngine{
	public class Mesh : Object {
		//the setters keep copies and the getters hand out copies, so an edited array must be assigned back
		private Vector3[] m_vertices = new Vector3[0];
		private Vector2[] m_uv = new Vector2[0];
		private int[] m_triangles = new int[0];
		private Color[] m_colors = new Color[0];

		public Vector3[] vertices{
			get{
				return (Vector3[])m_vertices.Clone ();
			}
			set{
				m_vertices = (Vector3[])value.Clone ();
			}
		}
		public Vector2[] uv{
			get{
				return (Vector2[])m_uv.Clone ();
			}
			set{
				m_uv = (Vector2[])value.Clone ();
			}
		}
		//assigning the triangles also computes the bounds
		public int[] triangles{
			get{
				return (int[])m_triangles.Clone ();
			}
			set{
				m_triangles = (int[])value.Clone ();
				RecalculateBounds ();
			}
		}
		public Color[] colors{
			get{
				return (Color[])m_colors.Clone ();
			}
			set{
				m_colors = (Color[])value.Clone ();
			}
		}
		public Bounds bounds { get; private set; }

		public void RecalculateBounds(){
			bounds = Bounds.Enclosing (m_vertices);
		}
		//no normals are kept, since nothing here lights the mesh
		public void RecalculateNormals(){
		}
		public void Clear(){
			m_vertices = new Vector3[0];
			m_uv = new Vector2[0];
			m_triangles = new int[0];
			m_colors = new Color[0];
			bounds = new Bounds ();
		}
		//every instance's vertices through its matrix, its uvs, and its triangles offset by the vertices before it
		public void CombineMeshes(CombineInstance[] combine){
			List<Vector3> vertices = new List<Vector3> ();
			List<Vector2> uvs = new List<Vector2> ();
			List<int> triangles = new List<int> ();
			foreach (CombineInstance instance in combine) {
				foreach (int index in instance.mesh.m_triangles) {
					triangles.Add (index + vertices.Count);
				}
				foreach (Vector3 vertex in instance.mesh.m_vertices) {
					vertices.Add (instance.transform.MultiplyPoint (vertex));
				}
				uvs.AddRange (instance.mesh.m_uv);
			}
			Clear ();
			m_vertices = vertices.ToArray ();
			m_uv = uvs.ToArray ();
			m_triangles = triangles.ToArray ();
			RecalculateBounds ();
		}
	}

	public struct CombineInstance {
		public Mesh mesh { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh { get; set; }
	}

	public class MeshRenderer : Component {
		//the world bounds of the mesh on this game object's filter
		public Bounds bounds{
			get{
				Matrix4x4 matrix = transform.localToWorldMatrix;
				return Bounds.Enclosing (Array.ConvertAll (GetComponent<MeshFilter> ().sharedMesh.vertices, matrix.MultiplyPoint));
			}
		}
	}
}
