using System;
using System.Windows.Forms;

namespace Pridario.Controls.CollapsibleControl
{
	/// <summary>
	/// A section of a CollapsibleControl: a caller fills it with content, which shows under its
	/// Header while the header is expanded.
	/// </summary>
	public class CollapsibleItem : Control
	{
		private CollapsibleItemHeader header = new CollapsibleItemHeader();
		private CollapsibleItemStrechStyle strechStyle = CollapsibleItemStrechStyle.Strech;

		/// <summary>
		/// The header that folds and unfolds this item.
		/// </summary>
		public CollapsibleItemHeader Header
		{
			get{ return this.header;}
		}

		/// <summary>
		/// With Strech the item is as wide as the control's panel; with Custom it keeps its width.
		/// </summary>
		public CollapsibleItemStrechStyle StrechStyle
		{
			get{ return this.strechStyle;}
			set{ this.strechStyle = value;}
		}

		internal void OnResize(object sender, CollapsibelControlResizeEventArgs e)
		{
			if (this.strechStyle == CollapsibleItemStrechStyle.Strech)
			{
				this.Width = e.ParentClientWidth;
			}
		}
	}
}
