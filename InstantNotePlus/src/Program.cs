/*
 * Starts the application by running the message loop on a new frmMainAlarm built from the
 * command-line arguments.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile;
using Microsoft.Win32;

namespace InstantNotePlus
{
    static class Program
    {
        // The main entry point for the application.
        [MTAThread]
        static void Main( string[] args )
        {
            System.Windows.Forms.Application.Run( new frmMainAlarm( args ) );
        }
    }
}
