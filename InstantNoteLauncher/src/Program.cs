/*
 * Acts on the first command-line argument of a Windows Mobile launcher. With "Delete" it removes
 * every Pocket Outlook appointment whose subject equals strAppointmentSubject, then deletes the
 * Data folder beside the executable. With "AppRunAtTime" it passes INAction.exe to
 * CommonDLL.Process.FindAndKillProcess and then starts that executable from the launcher's folder.
 * With no arguments it brings a window titled strAppointmentSubject to the front, or starts
 * INPlus.exe if no such window exists. Exceptions are logged through CommonDLL.debugAlarm and not
 * rethrown.
 */
using System;
using System.Diagnostics;
using System.Text;

using System.IO;
using System.Reflection;




namespace InstantNoteLauncher
{
	class Program
	{

        /// <summary>
        /// Show-window command codes; only SW_MAXIMIZE and SW_SHOW are passed below.
        /// </summary>
        const uint SW_HIDE = 0;
        const uint SW_SHOWNORMAL = 1;
        const uint SW_SHOWNOACTIVATE = 4;
        const uint SW_SHOW = 5;
        const uint SW_MINIMIZE = 6;
        const uint SW_SHOWNA = 8;
        const uint SW_SHOWMAXIMIZED = 11;
        const uint SW_MAXIMIZE = 12;
        const uint SW_RESTORE = 13;


        [System.Runtime.InteropServices.DllImport("coredll", SetLastError = false)]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("coredll", SetLastError = false)]
        public static extern bool ShowWindow(IntPtr hWnd, uint iCmdShow);

        [System.Runtime.InteropServices.DllImport("coredll", SetLastError = false)]
        public static extern bool GetWindowRect(uint hWnd, Byte[] rect);



        /// <summary>
        /// Returns IntPtr.Zero when no window matches, which Main tests to choose between
        /// activating and launching.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(
			string lpClassName, // Pointer to a null-terminated string to class name.
			string lpWindowName // Pointer to a null-terminated string to window name.
		);
		

		/// <summary>
		/// Folder under the launcher's directory, deleted recursively by the Delete command.
		/// </summary>
		public  const string strFolderName = "Data";


		/// <summary>
		/// Used both as the appointment subject filter and as the window title searched for.
		/// </summary>
		public  const string strAppointmentSubject = "InstantNote+";


		static void Main(string[] args)
		{

			try
			{

				if(args != null)
				{
					if(args.Length > 0)
					{

						// Any first argument other than these two cases does nothing; a null args
						// array also does nothing.
						switch (args[0])
						{
							case "Delete":
                                {


                                    // The directory of the executing assembly's first module is
                                    // the launcher's own folder.
                                    string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\" + strFolderName;

                                    Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();
                                    // Yields the exact-match filter [Subject] = "InstantNote+".
                                    string strFilter = string.Format("[Subject] = \"{0}\"", strAppointmentSubject);




                                    Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection appointments = session.Appointments.Items.Restrict(strFilter);
                                    if (appointments != null)
                                    {


                                        // Deletes item 0 each pass instead of indexing forward;
                                        // the loop ends only once Count reaches zero.
                                        while (appointments.Count > 0)
                                        {
                                            appointments[0].Delete();
                                        }
                                    }
                                    session.Dispose();

                                    // Recursive delete; if the folder is missing the exception
                                    // goes to the outer catch after the appointments are already
                                    // gone.
                                    Directory.Delete(strPath, true);

                                }

                                break;
                                #region AppRunAtTime
                            case "AppRunAtTime":
                                try
                                {



                                    // Runs before the start below, with the same executable name.
                                    CommonDLL.Process.FindAndKillProcess("INAction.exe");


                                    StringBuilder str = new StringBuilder(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));
                                    str.Append("\\INAction.exe");

                               

                                    Process proc = new Process();
                                    proc.StartInfo.FileName = str.ToString();

                                    proc.Start();




                                }
                                catch (Exception ex)
                                {
                                    // The _Launch prefix keeps AppRunAtTime failures apart from
                                    // those logged by the outer catch.
                                    CommonDLL.debugAlarm.write("AlarmLaucher_Program_Main()_Launch: " + ex.Message);
                                }

                                break;
                                #endregion
                        }

					}
					else
					{




                    string strAbsoluteFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);


                    // A null class name matches any window class, so only the exact title decides.
                    IntPtr result = FindWindow(null, strAppointmentSubject);
                    if (!result.Equals(IntPtr.Zero))
                    {


                                        
                                                                    
                        // Maximize, then show, then foreground, so the existing window ends up
                        // visible and active.
                        ShowWindow(result, SW_MAXIMIZE);//Unable to run on Emulator
                        ShowWindow(result, SW_SHOW);
                        SetForegroundWindow(result);
                    }
                    else
                    {
                        string file = strAbsoluteFolderPath + @"\INPlus.exe";
                        // If INPlus.exe is absent, nothing starts and nothing is logged.
                        if (System.IO.File.Exists(file))
                        {
                            Process proc = new Process();
                            proc.StartInfo.FileName = file;
                            // The argument passed to INPlus.exe is the launcher's own name.
                            proc.StartInfo.Arguments = "InstantNoteLauncher";
                            proc.Start();





                        }
                    }
					

				
					}

				}
			}
			catch(Exception ex)
			{
                // Catches failures from Delete and from the no-argument path; AppRunAtTime
                // failures are logged by its own catch.
                CommonDLL.debugAlarm.write("AlarmLaucher_Program_Main() : " + ex.Message);
			}
		}
	}
}
