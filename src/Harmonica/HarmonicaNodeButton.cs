using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace Pridario.Controls.Harmonica
{
	[ToolboxItem(false)]
	public class HarmonicaNodeButton : System.Windows.Forms.Control
	{
		private Rectangle rect;
		private Brush brushColor;
		
		public HarmonicaNodeButton() {}
		
		public HarmonicaNodeButton(Control parent) : base() {
			// Takes the parent's full client width and a fixed height of 20.
			this.Size = new Size(parent.ClientRectangle.Width, 20);
			this.Location = new Point(parent.Location.X, parent.Location.Y);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint (e);
			Graphics g = e.Graphics;
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;
			// BrushColor is read before Rect, and its first read is what sets Rect.
			g.FillRectangle(BrushColor, Rect);
			g.DrawString(Text, this.Font, Brushes.Black, 
				new RectangleF(0, 0, Size.Width, Size.Height), 
				strFormat);
			strFormat.Dispose();
			Rectangle rec = Rect;
			// Shrinks by one so the 1-pixel border stays inside. A 100 by 20 rectangle is outlined
			// from 0 to 99 and from 0 to 19.
			rec.Width -=1;
			rec.Height -=1;
			Pen p = new Pen(Color.Black, 1);
			p.DashStyle = DashStyle.Solid;
			g.DrawRectangle(p,rec);
			p.Dispose();
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// The paint rectangle follows the button's size, and the whole button is painted again.
			this.RecreateRectangle();
			this.Invalidate();
		}

		protected override void OnBackColorChanged(EventArgs e) {
			base.OnBackColorChanged(e);
			// The next paint builds the brush again from the new BackColor.
			if(this.brushColor != null) {
				this.brushColor.Dispose();
				this.brushColor = null;
			}
		}
		
		private Rectangle Rect {
			get{ return this.rect;}
			set{ this.rect = value; }
		}
		
		/// <summary>
		/// Built from BackColor on first use and after each BackColor change, and Rect is built
		/// with it at that moment.
		/// </summary>
		private Brush BrushColor {
			get{
				if(this.brushColor == null) {
					this.brushColor = new SolidBrush(this.BackColor);
					this.RecreateRectangle();
				}
				return this.brushColor;
			}
		}
		
		private void RecreateRectangle() {
			// Painting is in the button's own coordinates, so the rectangle starts at (0,0).
			this.Rect = new Rectangle(Point.Empty, Size);
		}
	}
}
