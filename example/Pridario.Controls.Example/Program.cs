/*
 * Builds a 720 by 400 window that puts a NavigationPane, a Harmonica and a CollapsibleControl in
 * three 240-pixel columns, each filled with three items, then runs it. The two helpers build the
 * item content: centred labels for the pane and filling list boxes for the other two controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pridario.Controls.CollapsibleControl;
using Pridario.Controls.Harmonica;
using Pridario.Controls.NavigationPane;

namespace Example
{
	/// <summary>
	/// Shows a NavigationPane, a Harmonica and a CollapsibleControl side by side, each with three
	/// items.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main() {
			Form form = new Form();
			form.Text = "Pridario.Controls";
			form.ClientSize = new Size(720, 400);

			NavigationPane pane = new NavigationPane();
			// The columns start at 0, 240 and 480, and together fill the 720-pixel client width.
			pane.SetBounds(0, 0, 240, 400);
			form.Controls.Add(pane);
			pane.Items.AddRange(new NavigationPaneItem[] {
				new NavigationPaneItem(Label("Mail: 3 unread messages"), "Mail"),
				new NavigationPaneItem(Label("Calendar: meeting at 10"), "Calendar"),
				new NavigationPaneItem(Label("Contacts: 12 people"), "Contacts") });

			Harmonica harmonica = new Harmonica();
			harmonica.SetBounds(240, 0, 240, 400);
			form.Controls.Add(harmonica);
			foreach(string text in new string[] { "Colours", "Shapes", "Sizes" }) {
				HarmonicaNode node = new HarmonicaNode();
				node.Text = text;
				// The list fills the node, and shows only while that node is open.
				node.Controls.Add(List(text + " one", text + " two", text + " three"));
				harmonica.Nodes.Add(node);
			}

			CollapsibleControl collapsible = new CollapsibleControl();
			collapsible.SetBounds(480, 0, 240, 400);
			form.Controls.Add(collapsible);
			foreach(string text in new string[] { "Name", "Address", "Notes" }) {
				CollapsibleItem item = new CollapsibleItem();
				item.Header.Text = text;
				// The control stacks this 80-pixel body under the header while the header is
				// expanded.
				item.Height = 80;
				item.Controls.Add(List("Your " + text.ToLower(), "goes here"));
				collapsible.Items.Add(item);
			}

			// Blocks until the form is closed.
			Application.Run(form);
		}

		/// <summary>
		/// The label is not docked here, because the pane docks whatever it shows to fill its
		/// display area.
		/// </summary>
		private static Control Label(string text) {
			Label label = new Label();
			label.Text = text;
			label.TextAlign = ContentAlignment.MiddleCenter;
			return label;
		}

		private static Control List(params string[] lines) {
			ListBox list = new ListBox();
			list.Dock = DockStyle.Fill;
			list.Items.AddRange(lines);
			return list;
		}
	}
}
