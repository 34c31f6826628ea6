namespace InstantNotePlus
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// Provides a web browser window
	/// </summary>
	public class WebBrowserPanel : System.Windows.Forms.UserControl
	{
		#region Interops

		#region "Enums"

		/// <summary>
		/// Values for the cmd argument of GetWindow. GW_MAX repeats the last value.
		/// </summary>
		public enum GetWindowFlags
		{
			GW_HWNDFIRST = 0,
			GW_HWNDLAST = 1,
			GW_HWNDNEXT = 2,
			GW_HWNDPREV = 3,
			GW_OWNER = 4,
			GW_CHILD = 5,
			GW_MAX = 5
		}

		#endregion

		#region "Declare Functions"

		[DllImport("coredll.dll")]
		public static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount); 

		[DllImport( "coredll.dll" )]
		public static extern IntPtr GetWindow(IntPtr hwnd, int cmd);
 
		[DllImport( "coredll.dll" )]
		public static extern bool DestroyWindow(IntPtr hwnd);

		[DllImport( "coredll.dll" )]
		static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

		#endregion

		#region "Structures"
		/// <summary>
		/// The field order matches the Win32 left, top, right, bottom layout. For a client
		/// rectangle, left and top are 0, so Right and Bottom equal the size.
		/// </summary>
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		#endregion

		#endregion

		#region IComponent implementation

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Web Browser

		/// <summary>
		/// The <see cref="WebBrowser"> control hosted by the <see cref="WebBrowserPanel.
		/// One can navigate through the Web documents by using this control.
		/// </summary>
		public System.Windows.Forms.WebBrowser WebBrowser;
		
		#endregion

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.WebBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// WebBrowser
			// 
			this.WebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.WebBrowser.Location = new System.Drawing.Point(0, 0);
			this.WebBrowser.Name = "WebBrowser";
			this.WebBrowser.Size = new System.Drawing.Size(148, 148);
			// 
			// WebBrowserPanel
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.WebBrowser);
			this.Name = "WebBrowserPanel";
			this.Size = new System.Drawing.Size(148, 148);
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructed Method

		/// <summary>
		/// Constructor
		/// </summary>
		public WebBrowserPanel()
		{
			InitializeComponent();

			// Browser client size without any scroll bars

			WebBrowser.Width = this.Width - 2;
			WebBrowser.Height = this.Height;

			// Finds the browser's status bar window, destroys it, and gives its height to the
			// browser so the page fills that space.
			IntPtr hWndStatusBar = FindHwndByClass("MSPIE Status", WebBrowser.Handle);
			if (hWndStatusBar != IntPtr.Zero)
			{
				RECT rect = new RECT();
				// The height is read before DestroyWindow, because the handle is no longer valid
				// afterwards.
				GetClientRect(hWndStatusBar, out rect);
				DestroyWindow(hWndStatusBar);
				WebBrowser.Height += rect.Bottom;
			}
		}

		#endregion

		#region "Functions"
		/// <summary>
		/// Depth-first search: checks parentHwnd itself, then each child subtree in sibling order.
		/// It returns the first match or IntPtr.Zero, and recursion depth equals the window
		/// nesting.
		/// </summary>
		public static IntPtr FindHwndByClass(string strClass, IntPtr parentHwnd)
		{
			// Class names longer than 255 characters are truncated and will not match.
			StringBuilder sb = new StringBuilder(256);

			if (WebBrowserPanel.GetClassName(parentHwnd, sb, sb.Capacity) > 0)
			{
				if(sb.ToString() == strClass)
				{
					return parentHwnd;
				}
			}

			for (IntPtr hWndChild = WebBrowserPanel.GetWindow(parentHwnd, (int)WebBrowserPanel.GetWindowFlags.GW_CHILD); hWndChild != IntPtr.Zero; 
				 hWndChild = WebBrowserPanel.GetWindow(hWndChild, (int)WebBrowserPanel.GetWindowFlags.GW_HWNDNEXT))
			{
				IntPtr hWnd = FindHwndByClass(strClass, hWndChild);
				if (hWnd != IntPtr.Zero)
				{
					return hWnd;
				}
			}

			return IntPtr.Zero;
		}

		#endregion
	}
}
