/*
 * Enumerates a NavigationPaneCollection by position, rereading Count and the indexer each time, so
 * later changes to the collection show through.
 */
using System;
using System.Collections;

namespace Pridario.Controls.NavigationPane
{
	public class NavigationPaneEnumerator : IEnumerator
	{
		private NavigationPaneCollection collection;
		private int index = -1;
		
		public NavigationPaneEnumerator(NavigationPaneCollection collection) {
			this.collection = collection;
		}
		
		public Object Current {
			get {
				// Clamping keeps Current on the last item after removals.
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
			// Past the end, index stays at Count - 1, so repeated MoveNext calls keep returning
			// false.
			index--;
			return false;
		}
		
		public void Reset() {
			index = -1;
		}
	}
}
