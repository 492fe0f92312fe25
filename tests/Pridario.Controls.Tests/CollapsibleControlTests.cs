/*
 * Checks that a CollapsibleControl stacks each header with its expanded body below it, folds a
 * section on a header click, keeps the stack through insert, replace, remove and clear, and fits
 * widths to its scrolling panel. Each test shows the control, docked, in a form of a given size
 * before adding items.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pridario.Controls.CollapsibleControl;
using Xunit;

namespace Tests
{
	public class CollapsibleControlTests
	{
		/// <summary>
		/// The height given is the body's height, and each new header starts Expanded.
		/// </summary>
		private static CollapsibleItem Item(string text, int height) {
			CollapsibleItem item = new CollapsibleItem();
			item.Header.Text = text;
			item.Height = height;
			return item;
		}

		/// <summary>
		/// Each header stands right under the section before it, and an expanded body right
		/// under its header.
		/// </summary>
		private static void AssertStacked(CollapsibleControl control, params CollapsibleItem[] items) {
			// Walks down from 0 like the control's own stacking does while the panel is
			// unscrolled. For example, with header height h and bodies of 50 and 60, a's header
			// sits at 0, its body at h, and b's header at h + 50.
			Assert.Equal(items, control.Items.Cast<CollapsibleItem>());
			int top = 0;
			foreach(CollapsibleItem item in items) {
				Assert.Equal(top, item.Header.Top);
				top = item.Header.Bottom;
				// A collapsed body adds no height, so the next header follows straight under this
				// header.
				if(item.Header.State == ListHeaderState.Expanded) {
					Assert.Equal(top, item.Top);
					top = item.Bottom;
				}
			}
		}

		[Fact]
		public void FillStacksTheSectionsAcrossThePanel() {
			CollapsibleControl control = new CollapsibleControl();
			using(TestWindow.Show(control, 200, 400)) {
				CollapsibleItem[] items = { Item("a", 50), Item("b", 60), Item("c", 70) };
				// The test expects even the Custom item to start at the panel's client width;
				// Custom only keeps its width through later resizes.
				items[2].StrechStyle = CollapsibleItemStrechStyle.Custom;
				control.Items.AddRange(items);

				AssertStacked(control, items);
				Assert.All(items, item => Assert.Equal(control.Panel.ClientSize.Width, item.Width));
				Assert.All(items, item => Assert.Equal(control.Panel.ClientSize.Width, item.Header.Width));
			}
		}

		[Fact]
		public void HeaderClickFoldsAndUnfoldsItsSection() {
			CollapsibleControl control = new CollapsibleControl();
			using(TestWindow.Show(control, 200, 400)) {
				CollapsibleItem a = Item("a", 50), b = Item("b", 60), x = Item("x", 70);
				control.Items.AddRange(new[] { a, b });
				control.Items.Insert(1, x);

				a.Header.PerformClick();
				// With a and x both folded, b's header should sit right under x's header.
				x.Header.PerformClick();

				Assert.Equal(ListHeaderState.Collapsed, a.Header.State);
				Assert.False(a.Visible);
				Assert.False(x.Visible);
				AssertStacked(control, a, x, b);

				// A second click turns a back to Expanded and pushes x and b down again.
				a.Header.PerformClick();

				Assert.Equal(ListHeaderState.Expanded, a.Header.State);
				Assert.True(a.Visible);
				AssertStacked(control, a, x, b);
			}
		}

		[Fact]
		public void InsertRemoveAndClearKeepTheSectionsStacked() {
			CollapsibleControl control = new CollapsibleControl();
			using(Form form = TestWindow.Show(control, 200, 400)) {
				CollapsibleItem a = Item("a", 50), b = Item("b", 50), c = Item("c", 50), x = Item("x", 50), y = Item("y", 50);
				control.Items.AddRange(new[] { a, b, c });

				control.Items.Insert(1, y);
				// Replacing by index should take y out, and removing an item that was never added
				// should change nothing.
				control.Items[1] = x;
				control.Items.Remove(Item("stranger", 50));
				AssertStacked(control, a, x, b, c);
				CollapsibleItem[] copy = new CollapsibleItem[5];
				// Copying from index 1 leaves slot 0 null.
				control.Items.CopyTo(copy, 1);
				Assert.Equal(new[] { null, a, x, b, c }, copy);
				form.ClientSize = new System.Drawing.Size(150, 400);
				Assert.All(new[] { a, x, b, c }, item => Assert.Equal(control.Panel.ClientSize.Width, item.Width));

				control.Items.Remove(a);
				// After a is removed the order is x, b, c, so index 1 removes b.
				control.Items.RemoveAt(1);
				AssertStacked(control, x, c);
				// Removing a section must take its header and its body out of the panel.
				Assert.False(control.Panel.Controls.Contains(a.Header));
				Assert.False(control.Panel.Controls.Contains(b));

				control.Items.Clear();
				Assert.Empty(control.Panel.Controls);
				form.ClientSize = new System.Drawing.Size(120, 400);
				// A cleared item should keep the 150 it had, rather than follow the panel to 120.
				Assert.Equal(150, x.Width);
				// Copying an empty collection into an empty array should not throw.
				control.Items.CopyTo(new CollapsibleItem[0], 0);
			}
		}

		[Fact]
		public void StrechSectionsFollowThePanelAndTheTallOnesScroll() {
			CollapsibleControl control = new CollapsibleControl();
			using(Form form = TestWindow.Show(control, 200, 300)) {
				CollapsibleItem strech = Item("strech", 100);
				CollapsibleItem custom = Item("custom", 100);
				custom.StrechStyle = CollapsibleItemStrechStyle.Custom;
				control.Items.Add(strech);
				Assert.Equal(1, control.Items.Add(custom));
				custom.Width = 80;

				// Headers always take the client width, so custom's header reaches 250 while its
				// body stays at 80.
				form.ClientSize = new System.Drawing.Size(250, 300);

				Assert.Equal(250, strech.Width);
				Assert.Equal(250, custom.Header.Width);
				Assert.Equal(80, custom.Width);

				// The bodies now add up to 100 + 100 + 200 = 400, more than the 300-pixel height,
				// so a vertical scroll bar must appear.
				control.Items.Add(Item("tall", 200));

				Assert.True(control.Panel.VerticalScroll.Visible);
				// The scroll bar narrows the client width, and the Strech item should follow it
				// through the panel's Resize.
				Assert.Equal(control.Panel.ClientSize.Width, strech.Width);
			}
		}
	}
}
