/*
 * Steps through a HarmonicaNodeCollection by index, asking the collection for Count and items on
 * every call.
 */
using System;
using System.Collections;

namespace Pridario.Controls.Harmonica
{	
	public class HarmonicaEnumerator : IEnumerator {
		private int index = -1;
		private HarmonicaNodeCollection collection;
		
		public HarmonicaEnumerator(HarmonicaNodeCollection collection)
		{
			this.collection = collection;
		}

		public Object Current {
			get {
				// A shrunken collection makes the stored index point past the end, so it is
				// clamped to Count - 1.
				if(index >= collection.Count) {
					index = collection.Count - 1;
				}
				return collection[index];
			}
		}
		
		public bool MoveNext() {
			index++;
			if(index < collection.Count) {
				return true;
			}
			// Returning false leaves index on the last valid position, or -1 for an empty
			// collection.
			index--;
			return false;
		}
		
		public void Reset() {
			index = -1;
		}
	}
}
