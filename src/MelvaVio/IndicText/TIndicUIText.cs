/*
 * Feeds the mesh built by a TIndicText into Unity UI: each rebuild clears the vertex list, then
 * adds one UIVertex per vertex of that component's shared mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MelvaVio.IndicText{
	[ExecuteInEditMode]
	public class TIndicUIText : Graphic {
		public TIndicText itext;
		public MeshFilter m_Filter;

		protected override void OnFillVBO (List<UIVertex> vbo)
		{
			Vector2 corner1 = Vector2.zero, corner2 = Vector2.zero;
			corner1.x = 0f;
			corner1.y = 0f;
			corner2.x = 1f;
			corner2.y = 1f;

			corner1.x -= rectTransform.pivot.x;
			corner1.y -= rectTransform.pivot.y;
			corner2.x -= rectTransform.pivot.x;
			corner2.y -= rectTransform.pivot.y;

			corner1.x *= rectTransform.rect.width;
			corner1.y *= rectTransform.rect.height;
			corner2.x *= rectTransform.rect.width;
			corner2.y *= rectTransform.rect.height;

			vbo.Clear();

			var vert = UIVertex.simpleVert;

			if (itext != null) {
				// m_Filter is re-fetched from itext on every fill, so any value assigned to it is
				// replaced.
				m_Filter = itext.GetComponent<MeshFilter> ();
				foreach (Vector3 vertice in m_Filter.sharedMesh.vertices) {
					// Positions are scaled by 100 and every vertex takes this Graphic's color; the
					// mesh's triangles and colors are not read.
					vert.position = vertice*100;
		            vert.color = color;
		            vbo.Add(vert);
				}
			}
		}
	}
}
