using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MelvaVio.IndicText;
using Xunit;

//the generator's state is static and the tests read the console, so they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IndicTextTests {
	//every glyph is a unit square whose uvs hold its key's index here, so a mesh tells which keys it drew
	static readonly string[] Keys = { "A", "B", "W", "H", "i", " ", "ఆ", "ా", "క", "కా", "స", "్త", "ం", "౧", "గ", "క్", "க", "கா", "ட்", "ஃ", "௧" };

	/// <summary>
	/// Keys are added in array order, so Drawn reads a uv x of 7 back as Keys[7], the sign "ా".
	/// </summary>
	static TIndicFontAsset Font(){
		TIndicFontAsset font = ScriptableObject.CreateInstance<TIndicFontAsset> ();
		for (int i = 0; i < Keys.Length; i++) {
			Vector2 uv = new Vector2 (i, 0f);
			font.AddNode (Keys [i], Square (), new Vector2[] { uv, uv, uv, uv }, new int[] { 0, 1, 2, 2, 3, 0 }, new Vector2 (0.5f, 0.5f));
		}
		return font;
	}

	static Vector3[] Square(){
		return new Vector3[] { new Vector3 (0f, 0f, 0f), new Vector3 (1f, 0f, 0f), new Vector3 (1f, 1f, 0f), new Vector3 (0f, 1f, 0f) };
	}

	//a text on a game object, generated as the example does it
	static TIndicText Text(string text, Action<TIndicText> setup = null){
		TIndicText component = new GameObject ().AddComponent<TIndicText> ();
		component.IndicFont = Font ();
		component.Text = text;
		if (setup != null) {
			setup (component);
		}
		// Sent after the setup, so the mesh the test reads already reflects every field the setup
		// changed.
		component.gameObject.SendMessage ("OnValidate");
		return component;
	}

	static Mesh MeshOf(TIndicText text){
		return text.GetComponent<MeshFilter> ().sharedMesh;
	}

	//the keys drawn, a square each
	static string Drawn(TIndicText text){
		Vector2[] uv = MeshOf (text).uv;
		// Each square has four vertices, so uv.Length / 4 is the square count; the first uv of
		// each gives its key. For example, x values 3 then 4 give "H|i".
		return string.Join ("|", Enumerable.Range (0, uv.Length / 4).Select (i => Keys [(int)uv [i * 4].x]));
	}

	//the lower left corner of each square
	static string Corners(TIndicText text){
		Vector3[] vertices = MeshOf (text).vertices;
		// Vertex 0 of every Square is its (0, 0) corner, so after placement it is the lower left;
		// "-5,4" means x -5 and y 4.
		return string.Join (" ", Enumerable.Range (0, vertices.Length / 4).Select (i => vertices [i * 4].x + "," + vertices [i * 4].y));
	}

	/// <summary>
	/// The finally restores the real console writer even when the action throws, so later tests do
	/// not print into a dead writer.
	/// </summary>
	static string Printed(Action action){
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter ();
		Console.SetOut (writer);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return writer.ToString ();
	}

	[Fact]
	public void FontAssetInitsOnceAndKeepsTheFirstNodeOfAName(){
		TIndicFontAsset font = ScriptableObject.CreateInstance<TIndicFontAsset> ();
		font.Init ("First", "1.0", 12f, "designer");
		font.Init ("Second", "2.0", 24f, "other");
		Assert.Equal ("First", font.FontName);
		Assert.Equal (12f, font.DesigneSize);

		Vector3[] first = Square ();
		font.AddNode ("A", first, new Vector2[4], new int[0], Vector2.zero);
		string warning = Printed (() => font.AddNode ("A", Square (), new Vector2[4], new int[0], Vector2.zero));
		Assert.Contains ("A alredy exists in the font!", warning);
		Assert.Same (first, font.GetNode ("A").Vertices);
		font.RemoveNode ("A");
		Assert.Null (font.GetNode ("A"));

		Texture2D texture = new Texture2D ();
		Material material = new Material ();
		font.SetTexture (texture);
		font.SetMaterial (material);
		Assert.Same (texture, font.FontTexture);
		Assert.Same (material, font.FontMaterial);
	}

	[Fact]
	public void RendersLatinTeluguAndTamilIntoOneColouredMesh(){
		//the greek letter is of no table that has rules, so it draws nothing
		TIndicText text = Text ("Hi క క கΩA", t => t.FontColor = Color.yellow);
		Mesh mesh = MeshOf (text);
		Assert.Equal ("H|i| |క| |క| |க|A", Drawn (text));
		// Nine squares of two triangles each, three indices per triangle, give 54.
		Assert.Equal (9 * 6, mesh.triangles.Length);
		Assert.All (mesh.colors, c => Assert.Equal (Color.yellow, c));
		Assert.Equal (mesh.vertices.Length, mesh.colors.Length);

		// With no font, generation leaves the mesh without vertices.
		Assert.Empty (MeshOf (Text ("A", t => t.IndicFont = null)).vertices);
	}

	[Fact]
	public void TeluguJoinsSignsStacksConsonantsAndDropsMissingKeys(){
		//a vowel sign after a vowel stands alone; గా is not in the font, so that letter is dropped
		TIndicText text = Text ("ఆాకాస్తకం౧గాక్");
		// Traced: ఆ, then a lone ా, కా joined, స్త split into స and the stacked ్త, క, ం, ౧, గా
		// dropped, and క్ joined.
		Assert.Equal ("ఆ|ా|కా|స|్త|క|ం|౧|క్", Drawn (text));
	}

	[Fact]
	public void MergedMarksAreDrawnFromTheirOwnVertices(){
		Mesh mesh = MeshOf (Text ("స్త"));
		// The two squares use indices 0 to 7, so the stacked mark's triangles point at its own
		// four vertices, offset past the base's, not at the base's.
		Assert.Equal (Enumerable.Range (0, 8), mesh.triangles.Distinct ().OrderBy (i => i));
		//the stacked consonant sits right of the base by half the base's width, through its pivot
		Assert.Equal (new Vector3 (1.5f, 1f, 0f).ToString (), mesh.bounds.size.ToString ());
	}

	[Fact]
	public void TamilJoinsSignsAndPulliButStacksNothing(){
		TIndicText text = Text ("காட்கஃ௧");
		// கா and ட் join; க, the aytham and the digit each stand alone.
		Assert.Equal ("கா|ட்|க|ஃ|௧", Drawn (text));
	}

	[Theory]
	[InlineData (EHorizantalAlignment.Left, EVerticalAlignment.Top, "-5,4 -4,4")]
	[InlineData (EHorizantalAlignment.Center, EVerticalAlignment.Middle, "-1,-0.5 0,-0.5")]
	[InlineData (EHorizantalAlignment.Right, EVerticalAlignment.Bottom, "3,-5 4,-5")]
	public void AlignsTheTextInItsBox(EHorizantalAlignment hAlign, EVerticalAlignment vAlign, string corners){
		TIndicText text = Text ("AB", t => {
			t.HAlign = hAlign;
			t.VAlign = vAlign;
		});
		Assert.Equal (corners, Corners (text));
	}

	[Fact]
	public void LetterAndLineSpaceScaleWithTheSizeOnEveryLine(){
		// "\r\n" and "\n" each end a line and draw no square. With size 2 and a letter space of 1,
		// the first line is 2 + 1 + 2 = 5 wide, so it starts at x 0 and B at 3.
		TIndicText text = Text ("AB\r\nA\nA", t => {
			t.FontSize = 2f;
			t.LetterSpace = 0.5f;
			t.LineSpace = 0.5f;
			t.HAlign = EHorizantalAlignment.Right;
		});
		//each line ends on the box's right edge, x 5, and drops by its height 2 and the line space 1
		Assert.Equal ("0,3 3,3 3,0 3,-3", Corners (text));
	}

	[Fact]
	public void BestFitShrinksTheWidestLineIntoTheBox(){
		TIndicText text = Text ("WWWWWWWWWWWWWWWWWWWW\nW", t => t.BestFit = true);
		// Twenty W's are 20 wide, so best fit scales them down to the box's 10, compared to four
		// decimals since the scaling is in floats; the box itself keeps its width.
		Assert.Equal (10f, MeshOf (text).bounds.size.x, 4);
		Assert.Equal (10f, text.TextBoxSize.x);
	}

	[Fact]
	public void WithoutBestFitTheBoxGrowsToTheWidestLine(){
		TIndicText text = Text ("WWWWWWWWWWWWWWWWWWWW\nW");
		// The box widens to the 20-unit line, so the text starts at -10.
		Assert.Equal (20f, text.TextBoxSize.x);
		Assert.Equal (-10f, MeshOf (text).bounds.min.x);
		text.UniscribeText ();
		// Regenerating a second time keeps that start, so the box does not grow again.
		Assert.Equal (-10f, MeshOf (text).bounds.min.x);
	}

	[Fact]
	public void AColourChangeSeenInUpdateRegeneratesTheMesh(){
		TIndicText text = Text ("A");
		// The first Update, with the colour unchanged, leaves the default white.
		text.gameObject.SendMessage ("Update");
		Assert.Equal (Color.white, MeshOf (text).colors [0]);
		text.FontColor = Color.yellow;
		text.gameObject.SendMessage ("Update");
		Assert.All (MeshOf (text).colors, c => Assert.Equal (Color.yellow, c));
	}

	[Fact]
	public void EditorMessagesRegenerateAndDrawTheTextBox(){
		TIndicText text = Text ("A");
		text.Text = "AB";
		text.gameObject.SendMessage ("OnValidate");
		Assert.Equal ("A|B", Drawn (text));

		string gizmo = Printed (() => text.gameObject.SendMessage ("OnDrawGizmos"));
		// The stub gizmo prints the box at the object's position, 10 wide each way, in yellow.
		Assert.Contains ("Wire cube at (0, 0, 0) of size (10, 10, 10) in RGBA(1, 1, 0, 1)", gizmo);
	}

	[Fact]
	public void KeyBoardTypesIntoTheTextOnceStarted(){
		TIndicText text = Text ("A");
		TeluguKeyBoard keyboard = text.gameObject.AddComponent<TeluguKeyBoard> ();
		keyboard.OnInput ("B");
		// Input before Start leaves the text as it was.
		Assert.Equal ("A", text.Text);

		text.gameObject.SendMessage ("Start");
		keyboard.OnInput ("B");
		Assert.Equal ("AB", text.Text);
		Assert.Equal ("A|B", Drawn (text));
	}

	[Fact]
	public void UITextCopiesTheVerticesScaledInTheGraphicsColour(){
		TIndicText text = Text ("A");
		TIndicUIText ui = new GameObject ().AddComponent<TIndicUIText> ();
		ui.itext = text;
		ui.color = Color.yellow;
		List<UIVertex> vbo = new List<UIVertex> ();
		ui.gameObject.SendMessage ("OnFillVBO", vbo);

		// Each UI vertex is the mesh vertex scaled by 100, compared as strings.
		Assert.Equal (MeshOf (text).vertices.Select (v => (v * 100).ToString ()), vbo.Select (v => v.position.ToString ()));
		Assert.All (vbo, v => Assert.Equal (Color.yellow, v.color));
	}
}
