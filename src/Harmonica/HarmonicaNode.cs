using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pridario.Controls.Harmonica
{
	/// <summary>
	/// A node of a Harmonica: it holds the content controls that show while the node is open, and
	/// its Text is shown on its button.
	/// </summary>
	[ToolboxItem(false)]
	public class HarmonicaNode : System.Windows.Forms.Control
	{
		public HarmonicaNode() {
			this.NodeButton = new HarmonicaNodeButton();
		}

		/// <summary>
		/// The button that the Harmonica shows for this node.
		/// </summary>
		public HarmonicaNodeButton NodeButton { get; private set; }

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			this.NodeButton.Text = this.Text;
			this.NodeButton.Invalidate();
		}
	}
}
