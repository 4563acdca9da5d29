using UnityEngine;

namespace MelvaVio.IndicText{
	[RequireComponent(typeof(MeshRenderer))]
	[RequireComponent(typeof(MeshFilter))]
	[ExecuteInEditMode]
	public class TIndicText : MonoBehaviour {
		//the text to be displayed
		public string Text = "";
		//the indic font to be used
		public TIndicFontAsset IndicFont;
		//the color of the text
		public Color FontColor = Color.white;
		//the character size, note: we recommend to use the CalculateFontSize method
		public float FontSize = 1f;
		//the textbox size.Defines the size of a rectangular area where the text is must be placed
		public Vector3 TextBoxSize = new Vector3(10f,10f,10f);
		//horizantal alignment.For more info please check the enum details
		public EHorizantalAlignment HAlign;
		//vertical alignment.For more info please check the enum details
		public EVerticalAlignment VAlign;
		//distance between each character
		public float LetterSpace;
		//distance between each line
		public float LineSpace;
		//if enabled it will scale the text to match its bounding box size to form a best fit design
		public bool BestFit;

		private Color _fontColor = Color.white;

		private MeshRenderer m_Renderer;
		private MeshFilter m_Filter;
		private Mesh m_Mesh;

		void Awake () {
			//initializing basic components and references required for generating the text
			m_Renderer = GetComponent<MeshRenderer> ();
			m_Filter = GetComponent<MeshFilter> ();
			// The component owns this mesh. UniscribeText does nothing while it is still null, so
			// a call that runs before Awake produces no output.
			m_Mesh = new Mesh ();
			m_Filter.sharedMesh = m_Mesh;
			//uniscribing the text
			UniscribeText ();
		}
		void Update (){
			// Only a colour change triggers regeneration here. In the editor, OnValidate covers
			// other inspector edits.
			if (_fontColor != FontColor) {
				//detecting for any changes happened in the text color
				UniscribeText ();
				_fontColor = FontColor;
			}
		}

		void OnDrawGizmos() {
			//it shows textbox size, which is the size of the rectangular region where the text must be placed
			Gizmos.color = Color.yellow;
			Vector3 position = transform.position;
			if (HAlign == EHorizantalAlignment.Left) {
				position.x -= TextBoxSize.x;
			} else if (HAlign == EHorizantalAlignment.Right) {
				position.x += TextBoxSize.x;
			}
			Gizmos.DrawWireCube (transform.position, TextBoxSize);
			Gizmos.color = Color.white;
		}

		/// <summary>
		/// Uniscribes the text.
		/// </summary>
		public void UniscribeText(){
			//initializing basic components and references required for generating the text
			m_Renderer = GetComponent<MeshRenderer> ();
			m_Filter = GetComponent<MeshFilter> ();

			if (IndicFont != null && m_Renderer != null && m_Filter != null && m_Mesh!=null) {
				//saving all th position properties as temporery variable
				Vector3 pos = transform.position;
				Quaternion rot = transform.rotation;
				Vector3 scale = transform.localScale;
				//setting positon at 0,0,0
				transform.position = Vector3.zero;
				transform.rotation = Quaternion.identity;
				transform.localScale = Vector3.one;

				//extracting all the required options
				TIndicFontOptions options = new TIndicFontOptions ();
				options.Size = this.FontSize;
				options.HAlign = this.HAlign;
				options.VAlign = this.VAlign;
				options.IndicFont = this.IndicFont;
				options.TextBoxSize = this.TextBoxSize;
				options.LetterSpace = this.LetterSpace;
				options.LineSpace = this.LineSpace;
				options.BestFit = this.BestFit;
				//generating the text
				TIndicTextGenerator.GenerateText (Text,options,transform,ref m_Mesh);
				SetColor (m_Mesh);

				//if best fit is not enabled, then resizing textboxsize to the bounding box size of the text
				if (!BestFit) {
					// The transform is identity at this point, so world bounds equal local size.
					// This writes back to the serialized TextBoxSize, so the box can only grow
					// with the text, never shrink.
					TextBoxSize.x = Mathf.Max (TextBoxSize.x, m_Renderer.bounds.size.x);
					TextBoxSize.y = Mathf.Max (TextBoxSize.y, m_Renderer.bounds.size.y);
				}

				//returning old position properties
				transform.position = pos;
				transform.rotation = rot;
				transform.localScale = scale;
			} 
		}
		void SetColor(Mesh mesh){
			// One colour per vertex. The array length must match the vertex count for Mesh.colors
			// to accept it.
			Color[] colors = new Color[mesh.vertices.Length];
			for (int i = 0; i < colors.Length; i++) {
				colors [i] = FontColor;
			}
			mesh.colors = colors;
		}
		void OnValidate(){
			//calls uniscribe function on any text changes in the inspector
			UniscribeText ();
		}
	}
}
