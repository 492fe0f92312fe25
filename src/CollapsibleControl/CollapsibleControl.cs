using System;
using System.Windows.Forms;

namespace Pridario.Controls.CollapsibleControl
{
	/// <summary>
	/// Stacks its items one under the other, each under its header, in a panel that scrolls when
	/// they are taller than it.
	/// </summary>
	public class CollapsibleControl : Control
	{
		private CollapsibleControlCollection items;
		private Panel panel = new Panel();

		public CollapsibleControl()
		{
			this.items = new CollapsibleControlCollection(this);
			this.panel.AutoScroll = true;
			this.panel.Dock = DockStyle.Fill;
			this.panel.Resize += new EventHandler(this.Panel_Resize);
			this.Controls.Add(this.panel);
		}

		/// <summary>
		/// Raised with the panel's width and client width when the sections are stacked.
		/// </summary>
		internal event CollapsibelControlResizeEventHandler ControlResize;

		/// <summary>
		/// The sections of the control; adding one adds its header and body to the panel.
		/// </summary>
		public CollapsibleControlCollection Items
		{
			get{ return this.items;}
		}

		internal Panel Panel
		{
			get{ return this.panel;}
		}

		/// <summary>
		/// Fits the sections to the panel's client width, then stacks each header with its body,
		/// while expanded, right below it.
		/// </summary>
		internal void Panel_Resize(object sender, EventArgs e)
		{
			if (this.ControlResize != null)
			{
				this.ControlResize(this, new CollapsibelControlResizeEventArgs(this.panel.Width, this.panel.ClientSize.Width));
			}
			int top = this.panel.AutoScrollPosition.Y;
			foreach (CollapsibleItem item in this.items)
			{
				item.Header.Location = new System.Drawing.Point(this.panel.AutoScrollPosition.X, top);
				top += item.Header.Height;
				bool expanded = item.Header.State == ListHeaderState.Expanded;
				item.Visible = expanded;
				if (expanded)
				{
					item.Location = new System.Drawing.Point(this.panel.AutoScrollPosition.X, top);
					top += item.Height;
				}
			}
		}

		internal void ListHeaderStateChanged(object sender, ListHeaderStateChangedEventArgs e)
		{
			this.Panel_Resize(sender, e);
		}
	}
}
