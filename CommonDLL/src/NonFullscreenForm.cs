using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonDLL
{
    /// <summary>
    /// The base of the small forms that do not cover the whole screen.
    /// </summary>
    public class NonFullscreenForm : Form
    {
        private bool m_bCenterFormOnScreen = false;

        /// <summary>
        /// When true, the form is placed in the middle of the screen's working area, now and
        /// each time it loads.
        /// </summary>
        public bool CenterFormOnScreen
        {
            get { return m_bCenterFormOnScreen; }
            set
            {
                m_bCenterFormOnScreen = value;
                if (value)
                    centerForm();
            }
        }

        private void centerForm()
        {
            Rectangle rtScreen = Screen.PrimaryScreen.WorkingArea;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(rtScreen.Left + (rtScreen.Width - Width) / 2, rtScreen.Top + (rtScreen.Height - Height) / 2);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (m_bCenterFormOnScreen)
                centerForm();
            base.OnLoad(e);
        }
    }
}
