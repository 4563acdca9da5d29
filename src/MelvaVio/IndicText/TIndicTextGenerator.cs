using System.Collections.Generic;
using UnityEngine;

namespace MelvaVio.IndicText{
	#region indictextgenerator class
	public class TLine {
		//width of the line
		public float Width;
		//min height of the line
		public float HeightMin;
		//max height of the line
		public float HeightMax;
		//height of the line ( maxheight - minheight )
		public float Height{
			get{
				// HeightMin and HeightMax start at 0 and are only pushed outward, so HeightMin
				// stays at or below 0 and HeightMax at or above 0. Height therefore always spans
				// the baseline.
				return HeightMax - HeightMin;
			}
		}
		//meshes of all the characters exclusive of diacritics
		public List<Mesh> Characters = new List<Mesh>();
	}

	/// <summary>
	/// Indic font options.
	/// </summary>
	[System.Serializable]
	public class TIndicFontOptions{
		//the indic font to be used
		public TIndicFontAsset IndicFont;
		//the font color
		public Color Color;
		//the font size
		public float Size;
		//distance between letters
		public float LetterSpace;
		//distance between lines
		public float LineSpace;
		//horizantal alignment
		public EHorizantalAlignment HAlign;
		//vertical alignment
		public EVerticalAlignment VAlign;
		//textbox size ( Rectangular box consists of textbox size with reference to the transform position
		public Vector3 TextBoxSize;
		//best fit
		public bool BestFit;
	}

	/// <summary>
	/// All state is static and shared, so only one GenerateText call can run at a time. CleanUp
	/// resets the lists at the end of each call.
	/// </summary>
	public static class TIndicTextGenerator {
		private static List<TLine> m_Lines;
		//FOnt options
		private static TIndicFontOptions m_Options;
		//mesh of all the characters
		private static List<Mesh> m_Characters;
		//list of all the new line indexes
		private static List<int> m_Lineindexes;
		//current tokin for a language based rule checking
		private static string m_CurrentToken;
		//type of the current token
		private static EUnicodeTableType m_CurrentTokenType;
		//total characters/mesh generated
		private static long m_TotalCharacters;

		/// <summary>
		/// Generates the text.
		/// </summary>
		/// <param name="text">Text.</param>
		/// <param name="fontOps">Font ops.</param>
		public static void GenerateText(string text,TIndicFontOptions fontOps,Transform t,ref Mesh m_Mesh){
			// The order of steps matters. Layout needs the meshes, positioning needs the lines
			// built by layout, and combining needs the placed vertices. CleanUp destroys the
			// per-character meshes only after their data is copied into m_Mesh.
			m_Options = fontOps;
			m_Mesh.Clear ();
			GenerateFullText (text);
			SetCharacterPositions (SetLayout ());
			CombineTextMeshes(t,ref m_Mesh);
			CleanUp ();
		}

		private static void GenerateFullText(string text){
			
			//initizliaing the character list and the new line indexes list
			m_Characters = new List<Mesh> ();
			m_Lineindexes = new List<int> ();

			//initializing the total characters count to 0
			m_TotalCharacters = 0;

			//initilizing all the current token related values
			m_CurrentToken = "";
			m_CurrentTokenType = EUnicodeTableType.None;

			// Characters are grouped into runs of the same Unicode table type, and each run goes
			// whole to its language processor. A \n flushes the run and records
			// m_Characters.Count, the index of the first mesh on the next line. A trailing
			// newline, or a second one in a row, adds no empty line, because SetLayout only breaks
			// where a mesh exists at that index.
			foreach (char letter in text) {
				//ignore caariage return \r
				if (letter == '\r') {
					// Skipping \r makes \r\n and \n break lines the same way.
					continue;
				}
				//new line character \n
				if (letter == '\n') {
					//generate the character meshes for the exisitng token
					m_Characters.AddRange(GenerateLanguageText (m_CurrentToken,m_Options.IndicFont,m_CurrentTokenType));
					//add new line index
					m_Lineindexes.Add (m_Characters.Count); 
					//clears the current token
					m_CurrentToken = "";
					//resets the current token type
					m_CurrentTokenType = EUnicodeTableType.None;
					//moving to the next letter like continue
					continue;
				}

				//identifying for any language changes
				var type = TUnicodeInfo.GetCodeType (letter);
				//if current token type is None and current token is empty dont ignore this condition, it cannot be null or empty
				if (m_CurrentTokenType == EUnicodeTableType.None && m_CurrentToken == "") {
					// At the start, and after a newline, the run takes the type of its first
					// letter, so that letter never flushes an empty run.
					m_CurrentTokenType = type;
				} 
				//if type is not changes, that means continues to use the existing rules of current token type
				if (type == m_CurrentTokenType) {
					
					m_CurrentToken += letter.ToString ();

				} else {
					//if type is changed, generate a new piece of mesh for the current token
					m_Characters.AddRange(GenerateLanguageText (m_CurrentToken,m_Options.IndicFont,m_CurrentTokenType));
					// The letter whose type differs starts the new run.
					m_CurrentToken = letter.ToString ();
					m_CurrentTokenType = type;
				}
			}

			//in a case of end of teext reach, generate the last token
			m_Characters.AddRange(GenerateLanguageText (m_CurrentToken,m_Options.IndicFont,m_CurrentTokenType));
			m_CurrentToken = "";
			m_CurrentTokenType = EUnicodeTableType.None;
		}

		/// <summary>
		/// Generates the language text.
		/// </summary>
		/// <returns>The language text.</returns>
		/// <param name="text">Text.</param>
		/// <param name="font">Font.</param>
		/// <param name="type">Type.</param>
		private static List<Mesh> GenerateLanguageText(string text,TIndicFontAsset font,EUnicodeTableType type){
			//empty mesh list to generate a blank word in case the language does not match or is not listed
			List<Mesh> meshes = new List<Mesh> ();
			//processing the text based upon the type of languages used
			switch (type) {
			case EUnicodeTableType.Latin:
				//use latin language rules for latin words
				meshes = TLatinTextProcessor.Instance.UniscribeText (text,font);
				break;
			case EUnicodeTableType.Telugu:
				//use telugu language rules for printing telugu text
				meshes = TTeluguTextProcessor.Instance.UniscribeText (text,font);
				break;
			case EUnicodeTableType.Tamil:
				//use tamil language rules for printing tamil text
				meshes = TTamilTextProcessor.Instance.UniscribeText (text,font);
				break;
			}
			// Any other type, including None, returns the empty list, so those characters produce
			// no mesh and take no space.
			return meshes;
		}

		/// <summary>
		/// Sets the layout.
		/// </summary>
		/// <returns>The layout.</returns>
		private static Vector3 SetLayout(){
			//initializing the line list and a new TLine object
			m_Lines = new List<TLine> ();
			TLine newline = new TLine();
			//position is a temporery variable to walk through the character meshes and set its position based upon all the criterias like text align etc.
			Vector3 position = Vector3.zero;
			// index counts meshes across all lines, matching the positions stored in
			// m_Lineindexes.
			int index = -1;
			//cycle through each character of the specified text
			foreach (Mesh character in m_Characters) {
				//increment the index to track charactera
				index++;
				//calculate the character width based upon the character size and the letter space
				float xAdvance = (character.bounds.size.x + m_Options.LetterSpace)*m_Options.Size;
				//check if the character is a new line character
				if (m_Lineindexes.Contains (index)) {
					//account for the last letter space then add the line width, linespace, letter pwidth and line height to position.y to form a new y position 
					newline.Width -= m_Options.LetterSpace * m_Options.Size;
					//the x extent is the width of the widest line
					position.x = Mathf.Max (position.x, newline.Width);
					// position.y sums line heights plus the scaled LineSpace. With Size 2,
					// LineSpace 0.5 and a line spanning -0.4 to 1.6, it grows by 2.0 + 1.0 = 3.0.
					position.y += newline.Height + m_Options.LineSpace * m_Options.Size;
					//add the new line to the line pool and create another new line class then reset
					m_Lines.Add (newline);
					newline = new TLine ();
				}
				//if the character is not a new line character, add the character width to the line width
				newline.Width += xAdvance;

				//calculate the min and max height of the character
				float chMinH = character.bounds.min.y * m_Options.Size;
				// Glyph bounds are in font units and are scaled by Size here. For example,
				// bounds.y from -0.2 to 0.8 at Size 2 gives -0.4 to 1.6.
				float chMaxH = character.bounds.max.y * m_Options.Size;
				//check to see whether these fit in the line otherwise add it to the existing line
				if (newline.HeightMin > chMinH) {
					newline.HeightMin = chMinH;
				}
				if (newline.HeightMax < chMaxH) {
					newline.HeightMax = chMaxH;
				}

				//add the character mesh ti a new new line
				newline.Characters.Add (character);
				//increment the total characters/meshes count
				m_TotalCharacters += 1;
			}
			//make sure to account the last leterspace,add line height and line pool to the position list
			newline.Width -= m_Options.LetterSpace * m_Options.Size;
			position.x = Mathf.Max (position.x, newline.Width);
			// The last line adds no LineSpace after it.
			position.y += newline.Height;
			m_Lines.Add (newline);

			//if best fit is not enabled, use the position variable to resize text box value
			if (!m_Options.BestFit) {
				// This changes only the options object. TIndicText grows its own TextBoxSize
				// separately, from the rendered bounds.
				m_Options.TextBoxSize.x = Mathf.Max (m_Options.TextBoxSize.x, position.x);
				m_Options.TextBoxSize.y = Mathf.Max (m_Options.TextBoxSize.y, position.y);
			}

			// The returned extent feeds best fit and the Middle and Bottom vertical alignment.
			return position;
		}

		/// <summary>
		/// Sets the character positions.
		/// </summary>
		/// <param name="TextRect">Text rect.</param>
		private static void SetCharacterPositions(Vector3 TextRect){
			float scale = 1;
			//if best fit enabled, calculate the perfect fit scale 
			if (m_Options.BestFit) {
				// Best fit can only shrink the text; see GetBestFitScale.
				scale = GetBestFitScale (TextRect);
			}
			//apply the scale to the vectortextrect and font size
			TextRect *= scale;
			// Size is scaled after layout, so the stored line widths and heights are scaled
			// separately in the loop below.
			m_Options.Size *= scale;
			//reset to current position
			Vector3 currentPosition = Vector3.zero;

			//if TextBox alignment verticaly is top, set y to textbox height/2
			if (m_Options.VAlign == EVerticalAlignment.Top) {
				// Vertical start: Top begins at the box's top edge, Middle centres on the text
				// height, and Bottom rises from the box's bottom edge by the text height.
				currentPosition.y = m_Options.TextBoxSize.y/2f;
			} 
			//if TextBox alignment verticaly is middle, set y to TextRect height/2
			else if (m_Options.VAlign == EVerticalAlignment.Middle) {
				currentPosition.y = TextRect.y / 2f;
			} 
			//if bottom, the defect by the blank space between TextBoxHeight and the text y-vector
			else {
				currentPosition.y = -(m_Options.TextBoxSize.y /2f )+ TextRect.y;
			}

			//cycle through each line
			foreach (TLine Line in m_Lines) {
				//multiply line size,line height-max,line height-min with  scale
				Line.Width *= scale;
				// For each line the cursor drops by Height, then rises by |HeightMin| to the
				// baseline. With Top, box height 10 and a line spanning -0.4 to 1.6: 5 − 2 = 3,
				// then +0.4 = 3.4, so the glyphs span 3.0 to 5.0. After the characters are placed,
				// it drops by LineSpace*Size + |HeightMin| to the next line's top.
				Line.HeightMax *= scale;
				Line.HeightMin *= scale;

				//decrement the current position by line height
				currentPosition.y -= Line.Height;
				//increment the y vector by the min height, so it can properly fit into the line height avoiding any alignment misses
				currentPosition.y += Mathf.Abs(Line.HeightMin);

				//horizantal alignment checks
				if (m_Options.HAlign == EHorizantalAlignment.Left) {
					//if TextBox alignment horizantaly is left, set x to TextBox width/2
					currentPosition.x = -(m_Options.TextBoxSize.x / 2f);
				} else if (m_Options.HAlign == EHorizantalAlignment.Center) {
					//if TextBox alignment horizantaly is center, set x to Line width/2
					currentPosition.x = -Line.Width/2f;
				} else {
					//if TextBox alignment horizantaly is right, account for the textbox width, then set the rest of the width defect by substracing line width
					currentPosition.x = m_Options.TextBoxSize.x / 2f - Line.Width;
				}

				//cycles throgh each character in the line
				foreach (Mesh character in Line.Characters) {
					//set x to x-min to null the extra unusable space
					currentPosition.x -= character.bounds.min.x*m_Options.Size;
					//move the vertices to the current position
					Vector3[] vertices = character.vertices;
					// character.vertices returns a copy, so the edited array must be assigned back
					// below. Each vertex is scaled by Size and then offset, so after the
					// bounds.min.x shift above, the glyph's left edge sits on the cursor.
					for(int i =0; i < vertices.Length;i++) {
						Vector3 vertice = vertices[i];
						vertice *= m_Options.Size;
						vertice += currentPosition;
						vertices [i] = vertice;
					}
					//increment x vector
					currentPosition.x += (character.bounds.max.x  + m_Options.LetterSpace)*m_Options.Size;
					//assign the new vertices to the character
					character.vertices = vertices;
				}

				//increment the y vector by substracting the total space from old y vector
				currentPosition.y -= m_Options.LineSpace*m_Options.Size + Mathf.Abs(Line.HeightMin);
			}
		}

		/// <summary>
		/// Combines the text meshes.
		/// </summary>
		private static void CombineTextMeshes(Transform t,ref Mesh m_Mesh){
			//creating an array of combine instance of the size of total characters/meshes
			CombineInstance[] combine = new CombineInstance[m_TotalCharacters];
			//current index variable to walk throgh the combine variable
			int index = 0;
			//cycle through all the lines
			for (int i = 0; i < m_Lines.Count; i++) {
				//cycle through all the characters 
				for (int j = 0; j < m_Lines[i].Characters.Count; j++) {
					//assign the mesh to the combiver instance 
					combine [index].mesh = m_Lines [i].Characters [j];
					//combiner transform to the localtoworld matrix value of the main transform
					combine [index].transform = t.localToWorldMatrix;
					//increment the index
					index++;
				}
			}
			//combine the meshes to create a single merged mesh and assign it to the Mesh vatiable created in the Text component
			m_Mesh.CombineMeshes (combine);
		}

		/// <summary>
		/// Cleans up.
		/// </summary>
		private static void CleanUp(){
			//clear the lines list and new index list
			m_Lines.Clear ();
			// The lists are static and reused by the next call, so they must be emptied. Destroy
			// cannot be used outside play mode, so the editor path uses DestroyImmediate. The
			// meshes are no longer needed, because CombineMeshes has already copied their data
			// into the target mesh.
			m_Lineindexes.Clear ();
			//cycle through each character
			for (int i = 0; i < m_Characters.Count; i++) {
				//destroy them to avoid any memory leakages and garbages,this is must operation for every dynamically created resources
				if (Application.isPlaying) {
					//the runtime destroy is for runtime text gen
					GameObject.Destroy (m_Characters [i]);
				} else {
					//the editor destroy is for editor text gen
					GameObject.DestroyImmediate (m_Characters [i]);
				}
			}
			//finaly clear the main list
			m_Characters.Clear ();
		}

		/// <summary>
		/// Gets the best fit scale.
		/// </summary>
		/// <returns>The best fit scale.</returns>
		/// <param name="TextRect">Text rect.</param>
		private static float GetBestFitScale(Vector3 TextRect){
			//setting all the three variables to 1
			float XScale = 1f, YScale = 1f,scale = 1f;
			//aspect ratio based upon width
			if (m_Options.TextBoxSize.x < TextRect.x) {
				// An axis scale drops below 1 only when the text exceeds the box on that axis. The
				// smaller of the two keeps both axes inside. A box of 10×4 with text of 20×2 gives
				// XScale 0.5 and YScale 1, so the scale is 0.5.
				XScale = m_Options.TextBoxSize.x / TextRect.x;
			} 
			//aspect ratio based upon height
			if (m_Options.TextBoxSize.y < TextRect.y) {
				YScale = m_Options.TextBoxSize.y / TextRect.y;
			} 
			//choosing the best fit based upon perfect aspect ratio
			if (XScale <= YScale) {
				//retruning the x/width scale
				scale = XScale;
			} else {
				//returning the y/height scale
				scale = YScale;
			}
			// The result is at most 1, so text smaller than the box is never enlarged.
			return scale;
		}
	}
	#endregion
}
