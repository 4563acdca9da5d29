using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MelvaVio.IndicText;

/// <summary>
/// Plays the engine's part: builds a font of blank placeholder glyphs, puts a text on a game object,
/// sends it its messages and prints the mesh it makes.
/// </summary>
public static class Program {
	public static void Main(string[] args){
		TIndicFontAsset font = ScriptableObject.CreateInstance<TIndicFontAsset> ();
		font.Init ("Placeholder", "0.1", 1f, "");
		//every single character up to the end of the telugu block, tamil's included
		for (char letter = ' '; letter <= '\u0C7F'; letter++) {
			AddGlyph (font, letter.ToString ());
		}
		//tamil and telugu consonants with each vowel sign or virama, and telugu's stacked consonants
		AddSyllables (font, '\u0B95', '\u0BB9', '\u0BBE', '\u0BCD');
		AddSyllables (font, '\u0C15', '\u0C39', '\u0C3E', '\u0C4D');
		for (char consonant = '\u0C15'; consonant <= '\u0C39'; consonant++) {
			AddGlyph (font, "\u0C4D" + consonant);
		}

		GameObject textObject = new GameObject ();
		TIndicText text = textObject.AddComponent<TIndicText> ();
		TeluguKeyBoard keyboard = textObject.AddComponent<TeluguKeyBoard> ();
		text.IndicFont = font;
		text.Text = args.Length > 0 ? args [0] : "Hello నమస్కారం வணக்கம்";
		//the editor's message on a field change, then the first frame
		textObject.SendMessage ("OnValidate");
		textObject.SendMessage ("Start");
		textObject.SendMessage ("Update");
		if (args.Length > 1) {
			foreach (char letter in args [1]) {
				keyboard.OnInput (letter.ToString ());
			}
		}

		GameObject uiObject = new GameObject ();
		TIndicUIText uiText = uiObject.AddComponent<TIndicUIText> ();
		uiText.itext = text;
		List<UIVertex> vbo = new List<UIVertex> ();
		uiObject.SendMessage ("OnFillVBO", vbo);

		Mesh mesh = textObject.GetComponent<MeshFilter> ().sharedMesh;
		Console.WriteLine ("mesh: " + mesh.vertices.Length + " vertices, " + mesh.triangles.Length / 3 + " triangles");
		Console.WriteLine ("bounds: " + mesh.bounds.min + " to " + mesh.bounds.max);
		Console.WriteLine ("text box: " + text.TextBoxSize);
		Console.WriteLine ("ui vertices: " + vbo.Count);
	}

	//a blank unit square for the key
	static void AddGlyph(TIndicFontAsset font, string key){
		Vector3[] vertices = { new Vector3 (0f, 0f, 0f), new Vector3 (1f, 0f, 0f), new Vector3 (1f, 1f, 0f), new Vector3 (0f, 1f, 0f) };
		Vector2[] uvs = { new Vector2 (0f, 0f), new Vector2 (1f, 0f), new Vector2 (1f, 1f), new Vector2 (0f, 1f) };
		font.AddNode (key, vertices, uvs, new int[] { 0, 1, 2, 2, 3, 0 }, new Vector2 (0.5f, 0.5f));
	}

	static void AddSyllables(TIndicFontAsset font, char firstConsonant, char lastConsonant, char firstSign, char lastSign){
		for (char consonant = firstConsonant; consonant <= lastConsonant; consonant++) {
			for (char sign = firstSign; sign <= lastSign; sign++) {
				AddGlyph (font, consonant.ToString () + sign);
			}
		}
	}
}
