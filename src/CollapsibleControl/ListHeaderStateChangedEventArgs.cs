/*
 * Hands the ListHeaderState given at construction to handlers of a header state change; it stays
 * fixed afterward.
 */
using System;

namespace Pridario.Controls.CollapsibleControl
{
	public class ListHeaderStateChangedEventArgs :EventArgs
	{
		private ListHeaderState _state;
		public ListHeaderStateChangedEventArgs(ListHeaderState state)
		{
			this._state = state;
		}

		public ListHeaderState State
		{
			get{return this._state;}
		}
	}
}
