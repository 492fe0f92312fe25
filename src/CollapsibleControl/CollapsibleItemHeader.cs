using System;
using System.Windows.Forms;

namespace Pridario.Controls.CollapsibleControl
{
	/// <summary>
	/// The header of a collapsible item. It shows its Text, and a click folds or unfolds its item.
	/// </summary>
	public class CollapsibleItemHeader : Button
	{
		private ListHeaderState state = ListHeaderState.Expanded;

		/// <summary>
		/// Raised after a click has changed State.
		/// </summary>
		public event ListHeaderStateChangedEventHandler ListHeaderStateChanged;

		/// <summary>
		/// Expanded while the item shows, Collapsed while it is folded.
		/// </summary>
		public ListHeaderState State
		{
			get{ return this.state;}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			this.state = this.state == ListHeaderState.Expanded ? ListHeaderState.Collapsed : ListHeaderState.Expanded;
			if (this.ListHeaderStateChanged != null)
			{
				this.ListHeaderStateChanged(this, new ListHeaderStateChangedEventArgs(this.state));
			}
		}

		internal void OnResize(object sender, CollapsibelControlResizeEventArgs e)
		{
			this.Width = e.ParentClientWidth;
		}
	}
}
