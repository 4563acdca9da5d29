using UnityEngine;
using UnityEngine.UI;

namespace MelvaVio.IndicText{
	/// <summary>
	/// Telugu key board.
	/// </summary>
	public class TeluguKeyBoard : MonoBehaviour {

		private TIndicText m_text = null;
		// Use this for initialization
		void Start () {
			m_text = GetComponent<TIndicText> ();
		}

		/// <summary>
		/// Raises the input event.
		/// </summary>
		/// <param name="input">Input.</param>
		public void OnInput(string input){
			// m_text stays null until Start finds a TIndicText on this GameObject. Input that
			// arrives before that, or with none present, is dropped.
			if (m_text != null) {
				m_text.Text += input;
				//regenerating, since nothing else does at run time
				m_text.UniscribeText ();
			}
		}
	}
}
