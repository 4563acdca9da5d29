using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// The Indictext font is a scriptable object that stores the textures, materials and strings required to display text in the screen.
/// This class only servese as a storage unit.
/// </summary>
public class TIndicFontAsset : ScriptableObject {

	/// <summary>
	/// A boolean value used to init once only.
	/// </summary>
	private bool IsInit = false;
	[SerializeField]
	[HideInInspector]
	private List<TCharacterNode> m_characters = new List<TCharacterNode>();
	[SerializeField]
	[HideInInspector]
	private string m_fontName = "";
	[SerializeField]
	[HideInInspector]
	private string m_vertion = "0.1";
	[SerializeField]
	[HideInInspector]
	private string m_designerInfo = "";
	[SerializeField]
	//holds the character textures
	private Texture2D m_texture = null;
	[SerializeField]
	//holds the character marterial
	private Material m_mateial = null;
	[SerializeField]
	[HideInInspector]
	/// <summary>
	/// The dictionary used to index TCharacterNode values faster than a regular array.
	/// </summary>
	private Dictionary<string,TCharacterNode> m_index = new Dictionary<string, TCharacterNode>();
	[SerializeField]
	[HideInInspector]
	/// <summary>
	/// The desige size at which the font was designed.
	/// </summary>
	private float m_desigeSize = 0f;
	/// <summary>
	/// Init the specified fontname, vertion, designSize and designerInfo.
	/// </summary>
	/// <param name="fontname">Fontname.</param>
	/// <param name="vertion">Vertion.</param>
	/// <param name="designSize">Design size.</param>
	/// <param name="designerInfo">Designer info.</param>
	public void Init(string fontname, string vertion, float designSize, string designerInfo){
		// Only the first call on an instance sets these fields. Later calls are ignored without
		// any warning.
		if (!IsInit) {
			//you can't init more than once
			this.m_fontName = fontname;
			this.m_vertion = vertion;
			this.m_desigeSize = designSize;
			this.m_designerInfo = designerInfo;
			IsInit = true;
		}
	}
	/// <summary>
	/// Gets the name of the font.
	/// </summary>
	/// <value>The name of the font.</value>
	public string FontName{
		get{
			return m_fontName;
		}
	}
	/// <summary>
	/// Gets the vertion.
	/// </summary>
	/// <value>The vertion.</value>
	public string Vertion{
		get{
			return m_vertion;
		}
	}
	/// <summary>
	/// Gets the size of the desige.
	/// </summary>
	/// <value>The size of the desige.</value>
	public float DesigneSize{
		get{
			return m_desigeSize;
		}
	}
	/// <summary>
	/// Gets the designer info.
	/// </summary>
	/// <value>The designer info.</value>
	public string DesignerInfo{
		get{
			return m_designerInfo;
		}
	}

	//gets and sets textures
	public Texture2D FontTexture{
		get{
			return m_texture;
		}
		set{
			m_texture = value;
		}
	}
	//gets and sets materials
	public Material FontMaterial{
		get{
			return m_mateial;
		}
		set{
			m_mateial = value;
		}
	}

	/// <summary>
	/// Adds a new TCharacter node.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="vertices">Vertices.</param>
	/// <param name="uvs">Uvs.</param>
	/// <param name="triangles">Triangles.</param>
	/// <param name="pivot">Pivot.</param>
	public void AddNode(string name,Vector3[] vertices, Vector2[] uvs, int[] triangles,Vector2 pivot){
		//check to see whether a TCharacterNode already exist, if not then add the node, otherwise throw a warning
		if (GetNode (name) == null) {
			// m_index is not serialized, so after a reload it holds only the nodes added since.
			// AddNode checks for duplicates through m_characters, which GetNode searches.
			TCharacterNode node = new TCharacterNode (name, vertices, uvs, triangles, pivot);
			m_characters.Add (node);
			m_index.Add (name, node);
		} else {
			// A duplicate name is only logged, and the node already stored under that name is kept
			// unchanged.
			Debug.LogWarning(name+" alredy exists in the font! Please verify for duplicate objects with same name.");
		}
	}

	/// <summary>
	/// Removes the node.
	/// </summary>
	/// <param name="name">Name.</param>
	public void RemoveNode(string name){
		// Removing a name that is not present does nothing.
		TCharacterNode node = GetNode (name);
		if (node != null) {
			m_characters.Remove (node);
			m_index.Remove (name);
		}
	}

	/// <summary>
	/// Gets the node.
	/// </summary>
	/// <returns>The node.</returns>
	/// <param name="name">Name.</param>
	public TCharacterNode GetNode(string name){
		// Linear search over m_characters. Returns the first node whose name matches exactly, or
		// null when none does.
		return m_characters.Find (item => item.Name==name);
	}

	/// <summary>
	/// Sets the texture.
	/// </summary>
	/// <param name="tex">Tex.</param>
	public void SetTexture(Texture2D tex){
		// Same effect as assigning FontTexture.
		m_texture = tex;
	}
	/// <summary>
	/// Sets the material.
	/// </summary>
	/// <param name="mat">Mat.</param>
	public void SetMaterial(Material mat){
		// Same effect as assigning FontMaterial.
		m_mateial = mat;
	}
}
