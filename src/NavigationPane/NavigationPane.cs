using System;
using System.Windows.Forms;

namespace Pridario.Controls.NavigationPane
{
	/// <summary>
	/// Shows a button for each of its items above a display area. Clicking a button shows that
	/// item's display control in the display area.
	/// </summary>
	public class NavigationPane : Control
	{
		private NavigationPaneCollection items;

		public NavigationPane() {
			this.items = new NavigationPaneCollection(this);
			this.NodeContainer = new SplitContainer();
			this.NodeContainer.Dock = DockStyle.Fill;
			this.NodeContainer.Orientation = Orientation.Horizontal;
			// The button panel keeps its height when the pane grows, and may hold no button at all.
			this.NodeContainer.FixedPanel = FixedPanel.Panel1;
			this.NodeContainer.Panel1MinSize = 0;
			this.NodeContainer.Panel1.ControlAdded += new ControlEventHandler(this.Panel1_ControlAdded);
			this.NodeContainer.Panel2.ControlAdded += new ControlEventHandler(this.Panel2_ControlAdded);
			this.Controls.Add(this.NodeContainer);
		}

		/// <summary>
		/// Raised when an item's button is clicked, after its display control is shown.
		/// </summary>
		public event NavigationButtonClickEventHandler PaneButtonClick;

		/// <summary>
		/// The items of the pane; adding one adds its button.
		/// </summary>
		public NavigationPaneCollection Items {
			get {
				return this.items;
			}
		}

		/// <summary>
		/// The display control being shown, or null before the first item is added.
		/// </summary>
		public Control CurrentControl { get; internal set; }

		/// <summary>
		/// Panel1 holds the item buttons, Panel2 the display control being shown.
		/// </summary>
		internal SplitContainer NodeContainer { get; private set; }

		internal void navigationButton_Click(object sender, NavigationButtonClickEventArgs e) {
			this.CurrentControl = e.NextControl;
			this.NodeContainer.Panel2.Controls.Clear();
			this.NodeContainer.Panel2.Controls.Add(this.CurrentControl);
			if(this.PaneButtonClick != null) {
				this.PaneButtonClick(this, e);
			}
		}

		/// <summary>
		/// Places the splitter right under the last button.
		/// </summary>
		internal void ResetSplitterdistance() {
			int buttonsHeight = 0;
			foreach(Control button in this.NodeContainer.Panel1.Controls) {
				buttonsHeight += button.Height;
			}
			this.NodeContainer.SplitterDistance = buttonsHeight;
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			foreach(NavigationPaneItem item in this.items) {
				item.Width = this.Width;
			}
		}

		private void Panel1_ControlAdded(object sender, ControlEventArgs e) {
			// Docking places the rearmost child on top, so each new button is brought to the front
			// to stand below the others.
			e.Control.BringToFront();
		}

		private void Panel2_ControlAdded(object sender, ControlEventArgs e) {
			e.Control.Dock = DockStyle.Fill;
		}
	}
}
