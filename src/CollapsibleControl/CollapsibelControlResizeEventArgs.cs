/*
 * Carries a parent's outer width and client width to handlers of a resize notification; both are
 * fixed at construction.
 */
using System;

namespace Pridario.Controls.CollapsibleControl
{
	internal class CollapsibelControlResizeEventArgs : EventArgs
	{
		private int parentWidth;
		private int parentClientWidth;
		/// <summary>
		/// Both values are stored as given, without checks.
		/// </summary>
		public CollapsibelControlResizeEventArgs(int parentWidth, int parentClientWidth)
		{
			this.parentWidth = parentWidth;
			this.parentClientWidth = parentClientWidth;
		}

		public int ParentWidth
		{
			get{ return this.parentWidth;}
		}

		public int ParentClientWidth
		{
			get{ return this.parentClientWidth;}
		}
		
	}
}
