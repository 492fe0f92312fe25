/*
 * Carries the DisplayControl of a clicked NavigationPaneItem to PaneClick handlers; it is set once
 * and read-only.
 */
using System;
using System.Windows.Forms;

namespace Pridario.Controls.NavigationPane
{
	public class NavigationButtonClickEventArgs : EventArgs
	{
		private Control nextControl;
		
		public NavigationButtonClickEventArgs(Control nextControl) {
			this.nextControl = nextControl;
		}
		
		public Control NextControl {
			get { return nextControl; }
		}
	}
}
