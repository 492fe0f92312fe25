using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Pridario.Controls.NavigationPane
{
	/// <summary>
	/// Pairs a display control with a one-button ToolStrip. Clicking the button raises PaneClick,
	/// which carries that display control.
	/// </summary>
	public class NavigationPaneItem
	{
/*
		Items that are in the navigation pane. They have a control that they will display when clicked.
		The text and image were moved here to allow the button to grow and shrink with the pane.
		Should the navigation pane not need to shrink, this could go back to using plain Buttons,
		or the images and text could be moved back to the Collection.

		See Window Forms FAQ for original ToolStripButton code.
*/

		private ToolStrip toolStrip;
		private ToolStripButton toolStripButton;
		private NavigationButtonClickEventHandler paneClick;

		public NavigationPaneItem() {
			this.DisplayControl = new Control();
			this.toolStripButton = new ToolStripButton();
			this.toolStrip = new ToolStrip();
			
			// Layout stays suspended while the strip and button are set up. It is then resumed
			// without a layout pass and laid out once, with the final sizes.
			this.toolStrip.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.Add(this.toolStripButton);
			this.toolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStrip.Location = new Point(0, 0);
			// The strip is 2 wider and 5 taller than the 175 by 50 button, so the button fits
			// inside with a small margin.
			this.toolStrip.Size = new Size(177, 55);
			// 
			// toolStripButton
			// 
			this.toolStripButton.ImageAlign = ContentAlignment.MiddleLeft;
			// Magenta pixels in the assigned image are drawn as transparent.
			this.toolStripButton.ImageTransparentColor = Color.Magenta;
			this.toolStripButton.Size = new Size(175, 50);
			this.toolStripButton.Text = "button";
			this.toolStripButton.TextAlign = ContentAlignment.MiddleRight;
			// Overlay lets the left-aligned image and the right-aligned text share the same area
			// of the button.
			this.toolStripButton.TextImageRelation = TextImageRelation.Overlay;
			this.toolStripButton.Click += new EventHandler(this.toolStripButton_Click);
			
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
		}

		public NavigationPaneItem(Control display, string text) {
			this.DisplayControl = display;
			this.toolStripButton = new ToolStripButton();
			this.toolStrip = new ToolStrip();
			
			this.toolStrip.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.Add(this.toolStripButton);
			this.toolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStrip.Location = new Point(0, 0);
			this.toolStrip.Size = new Size(177, 55);
			// 
			// toolStripButton
			// 
			this.toolStripButton.ImageAlign = ContentAlignment.MiddleLeft;
			this.toolStripButton.ImageTransparentColor = Color.Magenta;
			this.toolStripButton.Size = new Size(175, 50);
			this.toolStripButton.Text = text;
			this.toolStripButton.TextAlign = ContentAlignment.MiddleRight;
			this.toolStripButton.TextImageRelation = TextImageRelation.Overlay;
			// Clicks are routed through toolStripButton_Click so subscribers receive the display
			// control, not only the button.
			this.toolStripButton.Click += new EventHandler(this.toolStripButton_Click);
			
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
		}

		public Control DisplayControl { get; set; }

		/// <summary>
		/// Exposes the ToolStrip, not the inner button. Text, Image and Width always write to the
		/// button created in the constructor.
		/// </summary>
		public ToolStrip Button {
			get {
				return this.toolStrip;
			}
			set {
				this.toolStrip = value;
			}
		}

		public Image Image {
			set {
				this.toolStripButton.Image = value;
			}
		}

		/// <summary>
		/// Applies to both the button and the display control, so DisplayControl must not be null.
		/// </summary>
		public int Width {
			set {
				this.toolStripButton.Width = value;
				this.DisplayControl.Width = value;
			}
		}

		/*
			The default Browsable and DesignerSerializationVisibliy values do not allow
			for text to be visually edited in the designer, nor do they allow the setter to be
			called. Overriding them cures said problem ^_^.
		*/
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Text {
			set {
				this.toolStripButton.Text = value;
			}
		}

		/// <summary>
		/// Nothing is raised without subscribers. The sender passed on is the ToolStripButton, not
		/// this item.
		/// </summary>
		private void toolStripButton_Click(Object sender, EventArgs e) {
			if(paneClick != null) {
				paneClick(sender, new NavigationButtonClickEventArgs(DisplayControl));
			}
		}
		
		/*
			Uses explicit synchonization to allow interaction with the NavigationPane's
			PaneButtonClick event delegator.
		*/
		public event NavigationButtonClickEventHandler PaneClick {
			// Synchronized makes add and remove lock on this instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				paneClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				paneClick -= value;
			}
		}
	}
}
