/*
 * Checks that a Harmonica stacks its node buttons 20 pixels apart, paints them, opens the clicked
 * node under its button and closes the node open before, and keeps buttons and nodes together
 * through edits to the collection. Most tests show the harmonica in a 200 by 300 form; the CopyTo
 * test needs no window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pridario.Controls.Harmonica;
using Xunit;

namespace Tests
{
	public class HarmonicaTests
	{
		/// <summary>
		/// Each node gets a list box so that it has content to show when opened.
		/// </summary>
		private static HarmonicaNode Node(string text) {
			HarmonicaNode node = new HarmonicaNode();
			node.Text = text;
			node.Controls.Add(new ListBox());
			return node;
		}

		private static int[] ButtonTops(params HarmonicaNode[] nodes) {
			return nodes.Select(node => node.NodeButton.Top).ToArray();
		}

		[Fact]
		public void FillStacksEveryButtonAndHidesTheContent() {
			Harmonica harmonica = new Harmonica();
			using(TestWindow.Show(harmonica, 200, 300)) {
				HarmonicaNode[] nodes = { Node("a"), Node("b"), Node("c") };
				harmonica.Nodes.AddRange(nodes);

				// The layout moves each button 20 pixels down from the one before.
				Assert.Equal(new[] { 0, 20, 40 }, ButtonTops(nodes));
				Assert.All(nodes, node => Assert.Same(harmonica, node.NodeButton.Parent));
				// The test expects each button to span the full width at the 20-pixel stride
				// height.
				Assert.All(nodes, node => Assert.Equal(new Size(200, 20), node.NodeButton.Size));
				Assert.Equal(new[] { "a", "b", "c" }, nodes.Select(node => node.NodeButton.Text));
				// No node is open until a click, so every node is hidden.
				Assert.All(nodes, node => Assert.False(node.Visible));
			}
		}

		[Fact]
		public void AButtonBelowTheFirstPaintsItsBorderAndText() {
			Harmonica harmonica = new Harmonica();
			using(TestWindow.Show(harmonica, 200, 300)) {
				// The wide text gives dark pixels near the middle of the button for the check
				// below.
				HarmonicaNode[] nodes = { Node("a"), Node("b"), Node("WWWW") };
				harmonica.Nodes.AddRange(nodes);
				Bitmap bitmap = new Bitmap(200, 20);

				nodes[2].NodeButton.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 20));

				// The test expects a black border at the left edge and the bottom-right corner.
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(0, 10).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(199, 19).ToArgb());
				// Expects some dark text pixel between x 80 and 119 on the middle row.
				Assert.Contains(Enumerable.Range(80, 40), x => bitmap.GetPixel(x, 10).GetBrightness() < 0.5f);

				// A narrower button should move its border in to x 149 and fill its background
				// with the new BackColor.
				nodes[2].NodeButton.Width = 150;
				nodes[2].NodeButton.BackColor = Color.White;
				nodes[2].NodeButton.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 20));

				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(149, 19).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
			}
		}

		[Fact]
		public void ClickOpensThatNodeUnderItsButtonAndClosesTheOther() {
			Harmonica harmonica = new Harmonica();
			using(TestWindow.Show(harmonica, 200, 300)) {
				HarmonicaNode[] nodes = { Node("a"), Node("b"), Node("c") };
				harmonica.Nodes.AddRange(nodes);

				// The node button has no PerformClick, so the click is raised through TestWindow.
				TestWindow.Click(nodes[1].NodeButton);

				Assert.True(nodes[1].Visible);
				// b opens under the buttons at 0 and 20, so it sits at 40 with a height of 300 - 3
				// × 20 = 240. That puts c's button at 40 + 240 = 280.
				Assert.Equal(new Rectangle(0, 40, 200, 240), nodes[1].Bounds);
				Assert.Equal(new[] { 0, 20, 280 }, ButtonTops(nodes));

				TestWindow.Click(nodes[0].NodeButton);

				Assert.Equal(new[] { true, false, false }, nodes.Select(node => node.Visible));
				Assert.Equal(new Rectangle(0, 20, 200, 240), nodes[0].Bounds);
				// When a opens at 20 instead, b's button drops to 20 + 240 = 260 and c's stays at
				// 280.
				Assert.Equal(new[] { 0, 260, 280 }, ButtonTops(nodes));
			}
		}

		[Fact]
		public void InsertRemoveAndClearKeepTheHarmonicaInStep() {
			Harmonica harmonica = new Harmonica();
			using(TestWindow.Show(harmonica, 200, 300)) {
				HarmonicaNode a = Node("a"), b = Node("b"), c = Node("c"), x = Node("x"), y = Node("y");
				harmonica.Nodes.AddRange(new[] { a, b });
				// Through IList, Add returns the new index, here 2.
				Assert.Equal(2, ((System.Collections.IList)harmonica.Nodes).Add(c));

				harmonica.Nodes.Insert(1, y);
				harmonica.Nodes[1] = x;
				harmonica.Nodes.Remove(Node("stranger"));
				// Replacing y by index must detach it from the harmonica.
				Assert.Null(y.Parent);
				Assert.Equal(new[] { 0, 20, 40, 60 }, ButtonTops(a, x, b, c));
				Assert.Same(harmonica, x.NodeButton.Parent);

				harmonica.Nodes.Remove(a);
				harmonica.Nodes.RemoveAt(1);
				Assert.Equal(new[] { 0, 20 }, ButtonTops(x, c));
				// The test compares in hash order, so the order of the Controls collection is not
				// checked. What must match is that each remaining node is there with its button,
				// and that a's and b's buttons are gone.
				Assert.Equal(new Control[] { x, x.NodeButton, c, c.NodeButton }.OrderBy(control => control.GetHashCode()),
					harmonica.Controls.Cast<Control>().OrderBy(control => control.GetHashCode()));

				harmonica.Nodes.Clear();
				// Clearing must remove the buttons too, not just the nodes.
				Assert.Empty(harmonica.Controls);
			}
		}

		[Fact]
		public void CopyToWritesEveryNodeFromTheArraysIndex() {
			Harmonica harmonica = new Harmonica();
			HarmonicaNode[] nodes = { Node("a"), Node("b"), Node("c") };
			harmonica.Nodes.AddRange(nodes);
			HarmonicaNode[] copy = new HarmonicaNode[4];

			harmonica.Nodes.CopyTo(copy, 1);

			Assert.Equal(new[] { null, nodes[0], nodes[1], nodes[2] }, copy);
			// Three nodes do not fit in a 3-slot array from index 1.
			Assert.Throws<ArgumentException>(() => harmonica.Nodes.CopyTo(new HarmonicaNode[3], 1));
			harmonica.Nodes.Clear();
			// An empty collection copies into an empty array without error.
			harmonica.Nodes.CopyTo(new HarmonicaNode[0], 0);
		}
	}
}
