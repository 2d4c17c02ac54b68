/*
 * Wraps a raw window handle so it can be passed wherever IWin32Window is expected.
 */
using System;
using System.Windows.Forms;

namespace calmeno.Controls
{
	public class WindowWrapper : IWin32Window
	{
		private IntPtr _hwnd;

		public WindowWrapper(IntPtr handle)
		{
			_hwnd = handle;
		}

		public IntPtr Handle
		{
			get { return _hwnd; }
		}
	}
}
