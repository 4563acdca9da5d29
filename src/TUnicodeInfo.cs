using UnityEngine;


/// <summary>
/// Tells the script table of a character, so the text generator can hand each run to its language processor.
/// </summary>
public static class TUnicodeInfo {
	/// <summary>
	/// Gets the table type of the letter. It never returns None, which the generator keeps for "no run yet".
	/// </summary>
	/// <returns>The table type.</returns>
	/// <param name="letter">Letter.</param>
	public static EUnicodeTableType GetCodeType(char letter){
		//telugu block
		if (letter >= '\u0C00' && letter <= '\u0C7F') {
			return EUnicodeTableType.Telugu;
		}
		//tamil block
		if (letter >= '\u0B80' && letter <= '\u0BFF') {
			return EUnicodeTableType.Tamil;
		}
		//basic latin up to latin extended-b, so spaces, digits and punctuation are drawn by the latin rules
		if (letter <= '\u024F') {
			return EUnicodeTableType.Latin;
		}
		return EUnicodeTableType.Other;
	}
}
