using System;
using System.Windows.Forms;

namespace Pridario.Controls.Harmonica
{
	/// <summary>
	/// An accordion: the buttons of its nodes stand one under the other, and clicking a button
	/// opens its node under it and closes the one open before.
	/// </summary>
	public class Harmonica : System.Windows.Forms.Control
	{
		private HarmonicaNodeCollection nodes;
		private HarmonicaNode openNode;

		public Harmonica() {
			this.nodes = new HarmonicaNodeCollection(this);
		}

		/// <summary>
		/// The nodes of the harmonica; adding one adds it and its button.
		/// </summary>
		public HarmonicaNodeCollection Nodes {
			get{ return this.nodes; }
		}

		protected override void OnControlAdded(ControlEventArgs e) {
			base.OnControlAdded(e);
			HarmonicaNode node = e.Control as HarmonicaNode;
			if(node != null) {
				node.NodeButton.Click += new EventHandler(this.NodeButton_Click);
				this.Controls.Add(node.NodeButton);
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e) {
			base.OnControlRemoved(e);
			HarmonicaNode node = e.Control as HarmonicaNode;
			if(node != null) {
				node.NodeButton.Click -= new EventHandler(this.NodeButton_Click);
				this.Controls.Remove(node.NodeButton);
			}
		}

		/// <summary>
		/// Stacks the buttons in the collection's order, with the open node's content between its
		/// button and the next one, taking the height that the buttons leave.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent) {
			base.OnLayout(levent);
			int top = 0;
			foreach(HarmonicaNode node in this.nodes) {
				node.NodeButton.Top = top;
				top += 20;
				node.Visible = node == this.openNode;
				if(node == this.openNode) {
					node.SetBounds(0, top, this.Width, this.Height - this.nodes.Count * 20);
					top += node.Height;
				}
			}
		}

		private void NodeButton_Click(object sender, EventArgs e) {
			foreach(HarmonicaNode node in this.nodes) {
				if(node.NodeButton == sender) {
					this.openNode = node;
				}
			}
			this.PerformLayout();
		}
	}
}
