/*
 * Latin text uses the base processor's one-mesh-per-character rule through one lazily created
 * shared instance.
 */
using UnityEngine;

namespace MelvaVio.IndicText{
	public class TLatinTextProcessor : TIndicTextProcessor {
		protected static TLatinTextProcessor _instance = null;
		//singleton class
		public static TLatinTextProcessor Instance{
			get{
				if (_instance == null) {
					_instance = new TLatinTextProcessor ();
				} 
				return _instance;
			}
		}
	}
}
