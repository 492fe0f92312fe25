/*
 * Walks a CollapsibleControlCollection by position, reading Count and the indexer anew on each
 * call.
 */
using System;
using System.Collections;

namespace Pridario.Controls.CollapsibleControl
{	
	public class CollapsibleControlEnumerator : IEnumerator {
		private CollapsibleControlCollection collection;
		private int index = -1;
		
		public CollapsibleControlEnumerator(CollapsibleControlCollection collection) {
			this.collection = collection;
		}

		public Object Current {
			get {
				// If items were removed since the last move, index is pulled back to the new last
				// item.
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
			// A failed step is undone, leaving index on the last item, or at -1 when empty.
			index--;
			return false;
		}
		
		public void Reset() {
			index = -1;
		}
	}
}
