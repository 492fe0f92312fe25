/*
 * Checks that a NavigationPane lists its item buttons in order above the display area, shows the
 * first added item's display, switches the display on a click and raises PaneButtonClick, and
 * keeps buttons and display in step through edits and resizes. Tests show the pane in a 200 by 400
 * form, except the CopyTo test, which needs none.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pridario.Controls.NavigationPane;
using Xunit;

namespace Tests
{
	public class NavigationPaneTests
	{
		private static NavigationPaneItem Item(string text) {
			// A bare label serves as the item's display control.
			return new NavigationPaneItem(new Label(), text);
		}

		private static Control[] ButtonsTopToBottom(NavigationPane pane) {
			// The panel brings each new button to the front for docking, so the collection order
			// runs backwards. Sorting by Top gives the order on screen.
			return pane.NodeContainer.Panel1.Controls.Cast<Control>().OrderBy(c => c.Top).ToArray();
		}

		private static void ClickItem(NavigationPaneItem item) {
			// Clicks the first entry in the item's Button Items, not the Button itself.
			item.Button.Items[0].PerformClick();
		}

		[Fact]
		public void FillShowsButtonsInOrderAndTheFirstDisplay() {
			NavigationPane pane = new NavigationPane();
			using(TestWindow.Show(pane, 200, 400)) {
				NavigationPaneItem[] items = { Item("a"), Item("b"), Item("c") };
				pane.Items.AddRange(items);

				Assert.Equal(items.Select(i => i.Button), ButtonsTopToBottom(pane));
				// The splitter should sit right under the last button, at the sum of the button
				// heights.
				Assert.Equal(items.Sum(i => i.Button.Height), pane.NodeContainer.SplitterDistance);
				// The first item added is shown without any click.
				Assert.Same(items[0].DisplayControl, pane.CurrentControl);
				Assert.Equal(new Control[] { items[0].DisplayControl }, pane.NodeContainer.Panel2.Controls.Cast<Control>());
				// The display area docks what it holds to fill, so the display's bounds equal the
				// area's client rectangle.
				Assert.Equal(pane.NodeContainer.Panel2.ClientRectangle, items[0].DisplayControl.Bounds);
			}
		}

		[Fact]
		public void ClickShowsThatItemsDisplayAndRaisesPaneButtonClick() {
			NavigationPane pane = new NavigationPane();
			using(TestWindow.Show(pane, 200, 400)) {
				NavigationPaneItem first = Item("a");
				NavigationPaneItem inserted = Item("b");
				pane.Items.Add(first);
				pane.Items.Add(Item("c"));
				// Inserting at 1 should place b's button between a's and c's.
				pane.Items.Insert(1, inserted);
				Control raised = null;
				// Records the control that the event reports, so the test can check it against
				// CurrentControl.
				pane.PaneButtonClick += (sender, e) => raised = e.NextControl;

				ClickItem(inserted);

				Assert.Same(inserted.DisplayControl, pane.CurrentControl);
				Assert.Same(inserted.DisplayControl, raised);
				Assert.Equal(new Control[] { inserted.DisplayControl }, pane.NodeContainer.Panel2.Controls.Cast<Control>());
				Assert.Equal(pane.NodeContainer.Panel2.ClientRectangle, inserted.DisplayControl.Bounds);

				ClickItem(first);

				// The display area is cleared before each switch, so it holds only the newest
				// display.
				Assert.Equal(new Control[] { first.DisplayControl }, pane.NodeContainer.Panel2.Controls.Cast<Control>());
			}
		}

		[Fact]
		public void ItemMadeWithoutArgumentsSwitchesThePane() {
			NavigationPane pane = new NavigationPane();
			using(TestWindow.Show(pane, 200, 400)) {
				// The item is made empty, then given its display and text before it is added, and
				// it must still switch the pane.
				NavigationPaneItem item = new NavigationPaneItem();
				item.DisplayControl = new Label();
				item.Text = "late";
				pane.Items.Add(Item("a"));
				pane.Items.Add(item);

				ClickItem(item);

				Assert.Same(item.DisplayControl, pane.CurrentControl);
			}
		}

		[Fact]
		public void InsertRemoveAndClearKeepThePaneInStep() {
			NavigationPane pane = new NavigationPane();
			using(TestWindow.Show(pane, 200, 400)) {
				NavigationPaneItem a = Item("a"), b = Item("b"), c = Item("c"), x = Item("x"), y = Item("y");
				pane.Items.AddRange(new NavigationPaneItem[] { a, b, c });

				pane.Items.Insert(1, y);
				pane.Items[1] = x;
				pane.Items.Remove(Item("stranger"));
				Assert.Equal(new[] { a.Button, x.Button, b.Button, c.Button }, ButtonsTopToBottom(pane));
				// Inserting and replacing items should not change the display, which stays on a's.
				Assert.Equal(new Control[] { a.DisplayControl }, pane.NodeContainer.Panel2.Controls.Cast<Control>());
				// The splitter must follow the buttons after edits as well as after adds.
				Assert.Equal(ButtonsTopToBottom(pane).Sum(button => button.Height), pane.NodeContainer.SplitterDistance);
				ClickItem(x);
				Assert.Same(x.DisplayControl, pane.CurrentControl);
				// Shows a again, so the removal below takes out the display on show.
				ClickItem(a);

				pane.Items.Remove(a);
				// After a is removed the order is x, b, c, so index 1 removes b.
				pane.Items.RemoveAt(1);
				Assert.Equal(new[] { x.Button, c.Button }, ButtonsTopToBottom(pane));
				Assert.DoesNotContain(a.DisplayControl, pane.NodeContainer.Panel2.Controls.Cast<Control>());
				Assert.DoesNotContain(b.DisplayControl, pane.NodeContainer.Panel2.Controls.Cast<Control>());

				pane.Items.Clear();
				Assert.Empty(pane.NodeContainer.Panel1.Controls);
				// Clearing must empty both the button panel and the display area.
				Assert.Empty(pane.NodeContainer.Panel2.Controls);

				NavigationPaneItem next = Item("next");
				// After a clear, the next item is added at index 0 and is shown again as if it
				// were the first.
				Assert.Equal(0, ((System.Collections.IList)pane.Items).Add(next));
				Assert.Same(next.DisplayControl, pane.CurrentControl);
				Assert.Contains(next.DisplayControl, pane.NodeContainer.Panel2.Controls.Cast<Control>());
			}
		}

		[Fact]
		public void ItemsFollowThePanesWidth() {
			NavigationPane pane = new NavigationPane();
			using(Form form = TestWindow.Show(pane, 200, 400)) {
				NavigationPaneItem[] items = { Item("a"), Item("b") };
				pane.Items.AddRange(items);

				form.ClientSize = new System.Drawing.Size(260, 400);

				// The test expects every item's display to reach 260, including the one not on
				// show.
				Assert.All(items, item => Assert.Equal(260, item.DisplayControl.Width));
			}
		}

		[Fact]
		public void CopyToWritesEveryItemFromTheArraysIndex() {
			NavigationPane pane = new NavigationPane();
			NavigationPaneItem[] items = { Item("a"), Item("b"), Item("c") };
			pane.Items.AddRange(items);
			NavigationPaneItem[] copy = new NavigationPaneItem[4];

			pane.Items.CopyTo(copy, 1);

			Assert.Equal(new[] { null, items[0], items[1], items[2] }, copy);
			// Three items do not fit in a 3-slot array from index 1.
			Assert.Throws<ArgumentException>(() => pane.Items.CopyTo(new NavigationPaneItem[3], 1));
			pane.Items.Clear();
			// An empty collection copies into an empty array without error.
			pane.Items.CopyTo(new NavigationPaneItem[0], 0);
		}
	}
}
