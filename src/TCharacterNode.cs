using UnityEngine;


/// <summary>
/// TCharacterNode searves as a character/punctuation base object for all the mesh related operations in TIndicText component
/// </summary>
[System.Serializable]
public class TCharacterNode {
	public string Name; 
	public Vector3[] Vertices;
	public Vector2[] UVs;
	public int[] Triangles;
	public Vector2 Pivot;

	/// <summary>
	/// Arrays are kept by reference, not copied. Triangles index into Vertices, and UVs runs
	/// parallel to Vertices.
	/// </summary>
	public TCharacterNode(string name,Vector3[] vertices, Vector2[] uvs, int[] triangles,Vector2 pivot){
		this.Name = name;
		this.Vertices = vertices;
		this.UVs = uvs;
		this.Triangles = triangles;
		this.Pivot = pivot;
	}
}
