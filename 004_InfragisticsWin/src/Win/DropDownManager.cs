using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Keeps the one drop-down open on a thread: opening another closes it.
	/// </summary>
	public static class DropDownManager
	{
		[System.ThreadStatic]
		private static ToolStripDropDown currentDropDown;

		[System.ThreadStatic]
		private static Control currentOwner;

		/// <summary>
		/// Shows content in a drop-down under screenRect, for owner, after closing the one open; returns the drop-down's window.
		/// </summary>
		public static ToolStripDropDown DropDown(Control owner, Control content, Rectangle screenRect)
		{
			CloseDropDown(owner);

			ToolStripControlHost host = new ToolStripControlHost(content);
			host.AutoSize = false;
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.Size = content.Size;

			ToolStripDropDown dropDown = new DropDownWindow();
			dropDown.Padding = Padding.Empty;
			dropDown.Items.Add(host);
			dropDown.Closed += delegate
			{
				if (currentDropDown == dropDown)
				{
					currentDropDown = null;
					currentOwner = null;
				}
			};

			currentDropDown = dropDown;
			currentOwner = owner;
			dropDown.Show(new Point(screenRect.Left, screenRect.Bottom));
			return dropDown;
		}

		/// <summary>
		/// The control whose drop-down is open on control's thread, or null.
		/// </summary>
		public static Control GetCurrentDropDownControl(Control control)
		{
			return currentDropDown != null && currentDropDown.Visible ? currentOwner : null;
		}

		/// <summary>
		/// Closes the drop-down open on control's thread.
		/// </summary>
		public static void CloseDropDown(Control control)
		{
			if (currentDropDown != null)
				currentDropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		/// <summary>
		/// Under Mono a drop-down takes the form's keys while shown and gives them back only when it processes its Escape key: closed otherwise, it does so once the key or click that closed it has been handled.
		/// </summary>
		private sealed class DropDownWindow : ToolStripDropDown
		{
			protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
			{
				base.OnClosed(e);
				this.BeginInvoke((MethodInvoker)delegate { this.ProcessDialogKey(Keys.Escape); });
			}
		}
	}
}
