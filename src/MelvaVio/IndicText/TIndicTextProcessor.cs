using System.Collections.Generic;
using UnityEngine;


namespace MelvaVio.IndicText{
	/// <summary>
	/// Indic letter is a plain container class that holds all the rules/matras/chinnalu related to a specific word or a character.
	/// Please notice that in all the languages main character is the only important parameter, all other parameters are optional and may vary from one language to another.
	/// </summary>
	public class TIndicLetter{
		//holds main chracter
		public char Main = '\u007F';
		//holds vowelmatra
		public char VowelMatra = '\u007F';
		//holds all the otthulu, so please consider making the font thickness a bit thinner when a lot of double letters are used
		public List<string> Otthulu = new List<string>();
		//holds anusarga
		public char Anusarga = '\u007F';
		/// <summary>
		/// '\u007F' marks an unset slot, and GenerateLetterMesh skips a letter whose Main still
		/// holds it. ToString still includes unset slots as that character.
		/// </summary>
		public override string ToString ()
		{
			//forming all the parameters into a single character/word using ToString override method
			string s = Main.ToString () + VowelMatra.ToString ();
			foreach (string c in this.Otthulu) {
				s += c;
			}
			s += this.Anusarga.ToString ();
			return s;
		}
	}
	/// <summary>
	/// Indic base text processor is a base class for all the different languages.
	/// This is being called from TIndicTextGenerator with all the rules and uni script related methods are called in this class.
	/// The object is shared between latin, telugu and tamil text processors
	/// </summary>
	public class TIndicTextProcessor {
		//font asset, so we can use chracter nodes to get some required values
		protected TIndicFontAsset m_Font;
		//letter mesh to save character meshes
		protected List<Mesh> m_LetterMeshes = new List<Mesh>();
		//a temporery variable hold letter information
		protected TIndicLetter m_Letter = new TIndicLetter();

		/// <summary>
		/// Protected, so instances come only from subclasses.
		/// </summary>
		protected TIndicTextProcessor(){
		}

		/// <summary>
		/// Uniscribes the text.
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="text">Text.</param>
		/// <param name="font">Font.</param>
		public virtual List<Mesh> UniscribeText(string text,TIndicFontAsset font){
			//clear the letter mesh
			m_LetterMeshes = new List<Mesh>();
			//create a new temporery letter
			m_Letter = new TIndicLetter ();
			//save font into a global value, for further and easy access
			m_Font = font;
			//start uniscribing the text
			UniscribeIndicRules (text);
			//return the character meshes
			return m_LetterMeshes;
		}

		/// <summary>
		/// Uniscribes the indic rules.
		/// </summary>
		/// <param name="text">Text.</param>
		protected virtual void UniscribeIndicRules(string text){
			//cycle through the text
			foreach (char letter in text) {
				//save the letter as main character
				m_Letter.Main = letter;
				//generate the character
				GenerateLetterMesh ();
			}
		}

		//generate character meshes
		protected virtual void GenerateLetterMesh(){
			//if character is empty dont generate
			if (m_Letter.Main != '\u007F') {
				//create a new mesh
				Mesh mesh = new Mesh ();
				//extract the character node
				TCharacterNode node = m_Font.GetNode (m_Letter.Main.ToString ());
				//check to see null
				if (node != null) {
					//assign all the mesh related values
					mesh.vertices = node.Vertices;
					// Mesh setters copy the arrays, so later edits to this mesh leave the font's
					// node unchanged. When no node is found, an empty mesh is still added below.
					// That keeps the mesh count in step with the generator's line indexes, and its
					// zero bounds make it advance only by LetterSpace.
					mesh.uv = node.UVs;
					mesh.triangles = node.Triangles;
					// Bounds are recalculated because layout measures each glyph through
					// mesh.bounds.
					mesh.RecalculateBounds ();
					mesh.RecalculateNormals ();
				}
				//add the mesh to a list
				m_LetterMeshes.Add (mesh);
			}
			//finaly reset the letter for further processing
			m_Letter = new TIndicLetter ();
		}

		//add mesh
		protected void AddToLetterMesh(ref Mesh mesh,string text){
			//return character nodes
			TCharacterNode node = m_Font.GetNode (text);
			//check null
			if (node != null) {
				//when a new diacritic is added to the existing character, it uses the pivot point of the diacritic mesh to align it on top of the character
				Vector2 pivot = new Vector2((1f - node.Pivot.x),(1- node.Pivot.y));
				// The diacritic's Pivot is flipped and then mapped into the base mesh's bounds.
				// With min.x 0, size.x 1 and Pivot.x 0.25, pivot.x becomes 0.75 and every appended
				// vertex moves right by 0.75. Only x is shifted; y and z keep the node's values.
				pivot.x = mesh.bounds.min.x + mesh.bounds.size.x * pivot.x;
				pivot.y = mesh.bounds.min.y + mesh.bounds.size.y * pivot.y;
				Vector3[] appendVert = new Vector3[node.Vertices.Length];
				for (int i = 0; i < node.Vertices.Length; i++) {
					appendVert [i] = new Vector3(node.Vertices [i].x + pivot.x,node.Vertices[i].y,node.Vertices[i].z);
				}

				//utterly hectic code for merging two meshes to form a new mesh
				//generating two new list to form a larger data for the new mesh
				//merges main chracter mesh data tp happended ottulu mesh data
				Vector3[] vertices = new Vector3[mesh.vertices.Length + appendVert.Length];
				// Base vertices stay first, so the existing triangle indices remain valid and the
				// appended ones are offset past them.
				mesh.vertices.CopyTo (vertices, 0);
				appendVert.CopyTo (vertices, mesh.vertices.Length);

				//merges uv of both meshes
				Vector2[] uvs = new Vector2[mesh.uv.Length + node.UVs.Length];
				mesh.uv.CopyTo (uvs, 0);
				node.UVs.CopyTo (uvs, mesh.uv.Length);

				//the appended vertices start after the base vertices
				int baseVertexCount = mesh.vertices.Length;
				int[] appendTri = new int[node.Triangles.Length];
				//offsetting all the second mesh triangles by the vertex count of first mesh
				for (int i = 0; i < node.Triangles.Length;i++) {
					appendTri[i] = node.Triangles[i] + baseVertexCount;
				}
				//marges tritangles together
				int[] triangles = new int[mesh.triangles.Length + appendTri.Length];
				mesh.triangles.CopyTo (triangles, 0);
				appendTri.CopyTo (triangles, mesh.triangles.Length);

				//finaly, create a character mesh and assign final mesh values
				mesh.vertices = vertices;
				mesh.uv = uvs;
				mesh.triangles = triangles;
			}
		}
	}
}
