using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The controls share one X display under Mono, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Puts a control in a shown form and clicks controls as a user would.
	/// </summary>
	internal static class TestWindow
	{
		public static Form Show(Control control, int width, int height) {
			Form form = new Form();
			form.ClientSize = new System.Drawing.Size(width, height);
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			return form;
		}

		/// <summary>
		/// Raises Click on a control that has no PerformClick.
		/// </summary>
		public static void Click(Control control) {
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(control, new object[] { EventArgs.Empty });
		}
	}
}
