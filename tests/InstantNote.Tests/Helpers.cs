using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstantNote.Tests
{
    /// <summary>
    /// Each test starts on a fresh phone: its own HOME for the device's files, none of the
    /// suite's registry keys and an empty Data folder beside the programs (Bell.wav aside).
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(CommonDLL.Constants).Assembly.Location);
        public static readonly string Data = Path.Combine(Bin, "Data");
        protected readonly string Home;

        protected PhoneTest()
        {
            Home = Path.Combine(Path.GetTempPath(), "wm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Home, ".wmdevice"));
            Environment.SetEnvironmentVariable("HOME", Home);
            foreach (string strKey in new[] { @"Software\InstantNotePlus", @"Software\System", @"ControlPanel\Owner" })
                Registry.CurrentUser.DeleteSubKeyTree(strKey, false);
            Directory.CreateDirectory(Data);
            foreach (string strDir in Directory.GetDirectories(Data))
                Directory.Delete(strDir, true);
            foreach (string strFile in Directory.GetFiles(Data).Where(f => Path.GetFileName(f) != "Bell.wav"))
                File.Delete(strFile);
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        /// <summary>The lines the phone stand-ins logged: messages sent, sounds played, numbers dialled.</summary>
        protected string[] DeviceLog()
        {
            string strLog = Path.Combine(Home, ".wmdevice", "log");
            return File.Exists(strLog) ? File.ReadAllLines(strLog) : new string[0];
        }

        protected void WriteDevice(string strName, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Home, ".wmdevice", strName), lines);
        }

        protected string ReadDevice(string strName)
        {
            string strPath = Path.Combine(Home, ".wmdevice", strName);
            return File.Exists(strPath) ? File.ReadAllText(strPath) : "";
        }

        private static MemberInfo[] Members(Type type, string strName)
        {
            for (; type != null; type = type.BaseType)
            {
                MemberInfo[] members = type.GetMember(strName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                if (members.Length > 0)
                    return members;
            }
            throw new MissingMemberException(strName);
        }

        /// <summary>Calls a method, private ones too; o may be a Type for a static method.</summary>
        public static object Call(object o, string strMethod, params object[] args)
        {
            Type type = o as Type ?? o.GetType();
            MethodInfo method = Members(type, strMethod).OfType<MethodInfo>().First(m => m.GetParameters().Length == args.Length);
            return method.Invoke(o is Type ? null : o, args);
        }

        /// <summary>Raises a click handler as a user's click does.</summary>
        public static void Click(object o, string strHandler, object sender = null)
        {
            Call(o, strHandler, sender, EventArgs.Empty);
        }

        public static T Get<T>(object o, string strField)
        {
            Type type = o as Type ?? o.GetType();
            MemberInfo member = Members(type, strField)[0];
            object target = o is Type ? null : o;
            return (T)(member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target, null));
        }

        public static void Set(object o, string strField, object value)
        {
            ((FieldInfo)Members(o.GetType(), strField)[0]).SetValue(o, value);
        }

        /// <summary>Lets the message loop run for a while.</summary>
        public static void Pump(int iMilliseconds)
        {
            DateTime dtEnd = DateTime.Now.AddMilliseconds(iMilliseconds);
            while (DateTime.Now < dtEnd)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Starts a program of the suite with mono, on the given phone.</summary>
        public static Process Start(string strDir, string strExe, string strArgs = "")
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(strDir, strExe) + "\" " + strArgs);
            info.UseShellExecute = false;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_PATH"] = strDir;
            info.EnvironmentVariables["LD_LIBRARY_PATH"] = strDir;
            return Process.Start(info);
        }

        /// <summary>The command lines of the running processes.</summary>
        public static List<string> CommandLines()
        {
            List<string> lines = new List<string>();
            foreach (string strDir in Directory.GetDirectories("/proc"))
            {
                try { lines.Add(File.ReadAllText(Path.Combine(strDir, "cmdline")).Replace('\0', ' ')); }
                catch (Exception) { }
            }
            return lines;
        }

        [DllImport("coredll.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")]
        private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, int[] attributes);

        [DllImport("libX11.so.6")]
        private static extern int XStoreName(IntPtr display, IntPtr window, string name);

        /// <summary>Renames every window with that title, such as the hidden windows of closed dialogs.</summary>
        public static void RetitleWindows(string strTitle)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            for (IntPtr hWindow = FindWindow(null, strTitle); hWindow != IntPtr.Zero; hWindow = FindWindow(null, strTitle))
            {
                XStoreName(display, hWindow, "closed");
                XCloseDisplay(display);
                display = XOpenDisplay(IntPtr.Zero);
            }
            XCloseDisplay(display);
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, long mask, long[] xevent);

        /// <summary>Closes a window as its title bar's close button does (WM_DELETE_WINDOW).</summary>
        public static void CloseWindow(IntPtr hWindow)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            long[] xevent = new long[24]; // a 64-bit XClientMessageEvent
            xevent[0] = 33; // ClientMessage
            xevent[4] = (long)hWindow;
            xevent[5] = (long)XInternAtom(display, "WM_PROTOCOLS", false);
            xevent[6] = 32;
            xevent[7] = (long)XInternAtom(display, "WM_DELETE_WINDOW", false);
            XSendEvent(display, hWindow, false, 0, xevent);
            XCloseDisplay(display);
        }

        /// <summary>Whether the X server shows the window (its map state is IsViewable).</summary>
        public static bool IsShown(IntPtr hWindow)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            int[] attributes = new int[64];
            XGetWindowAttributes(display, hWindow, attributes);
            XCloseDisplay(display);
            return attributes[23] == 2; // map_state of the 64-bit XWindowAttributes
        }
    }

    /// <summary>
    /// Answers the windows that the code under test opens modally, in the order they come:
    /// a message box or frmMessageBox is read into Seen and closed (a Yes/No box with
    /// Answer); every other dialog gets the next step, or is cancelled when none is left.
    /// Only the newest one answers, and only the windows that opened after it.
    /// </summary>
    public class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        private readonly Queue<Action<Form>> m_steps;
        private readonly HashSet<Form> m_done = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private static readonly List<Dialogs> s_active = new List<Dialogs>();

        public Dialogs(params Action<Form>[] steps)
        {
            m_steps = new Queue<Action<Form>>(steps);
            m_done.UnionWith(Application.OpenForms.Cast<Form>());
            s_active.Add(this);
            m_timer.Interval = 50;
            m_timer.Tick += delegate { Answer_Open(); };
            m_timer.Start();
        }

        private void Answer_Open()
        {
            if (s_active[s_active.Count - 1] != this)
                return;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal || !m_done.Add(form))
                    continue;
                if (form is CommonDLL.frmMessageBox)
                {
                    Seen.Add(PhoneTest.Get<Label>(form, "lblMessage").Text);
                    form.Close();
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    Seen.Add(PhoneTest.Get<string>(form, "msgbox_text"));
                    form.DialogResult = Answer;
                }
                else if (m_steps.Count > 0)
                {
                    // Run after this tick returns, so that the dialogs a step opens are answered too.
                    Action<Form> step = m_steps.Dequeue();
                    form.BeginInvoke((MethodInvoker)delegate { step(form); });
                }
                else
                {
                    Seen.Add("unexpected " + form.Name);
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {
            s_active.Remove(this);
            m_timer.Dispose();
        }
    }
}
