using System;
using System.Windows.Forms;

namespace InstantNoteAction
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[MTAThread]
		static void Main()
		{
			// All work starts in frmAction's Load handler. Run returns once Application.Exit is
			// called, either from performActions or from the note thread.
			Application.Run(new frmAction());
		}
	}
}
