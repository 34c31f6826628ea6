using System;
using System.Drawing;

namespace InstantNotePlus
{
    /// <summary>
    /// How a click on an action button or a slot stands; a slot's Tag also counts its notes
    /// with these values (0 none, 1 one).
    /// </summary>
    public enum ButtonStaus
    {
        NotClicked = 0,
        OnClicked = 1
    }

    /// <summary>
    /// The colours of the grid's slots and the images of the six action buttons. No art
    /// exists: each action button is a plain placeholder drawn here with the action's name.
    /// </summary>
    public class ImageClass
    {
        private static readonly string[] strActionNames = { "Record", "Call", "Memo", "SMS", "Email", "Bell" };

        /// <summary>
        /// In the main grid every fifth cell (column 0) is an hour's header.
        /// </summary>
        private static bool isHeader(int iIndex, string strForm)
        {
            return strForm.ToLower() == "frmmain" && iIndex % CommonDLL.Constants.iNumColumnsMain == 0;
        }

        public static Color GetStartColor(int iIndex, string strForm, bool bPortrait, int iMultipler)
        {
            return isHeader(iIndex, strForm) ? Color.FromArgb(10, 40, 80) : Color.FromArgb(36, 101, 155);
        }

        public static Color GetEndColor(int iIndex, string strForm, bool bPortrait, int iMultipler)
        {
            return isHeader(iIndex, strForm) ? Color.FromArgb(36, 101, 155) : Color.FromArgb(110, 170, 220);
        }

        /// <summary>
        /// "CreateApp": a slot holding notes; "CreateAppStart": a selected slot without notes;
        /// "CreateAppIfAlreadyStart": a selected slot holding notes; "BackColor": the form.
        /// </summary>
        public static Color GetSelectionStartColor(string strType)
        {
            switch (strType)
            {
                case "CreateApp": return Color.FromArgb(200, 110, 0);
                case "CreateAppStart": return Color.FromArgb(0, 120, 40);
                case "CreateAppIfAlreadyStart": return Color.FromArgb(150, 0, 40);
                default: return Color.Black;
            }
        }

        public static Color GetSelectionEndColor(string strType)
        {
            switch (strType)
            {
                case "CreateApp": return Color.FromArgb(250, 190, 60);
                case "CreateAppStart": return Color.FromArgb(90, 210, 110);
                case "CreateAppIfAlreadyStart": return Color.FromArgb(230, 80, 110);
                default: return Color.Black;
            }
        }

        /// <summary>
        /// The action button's image, plain or pressed, sized for the current layout.
        /// </summary>
        public static Image GetImageForAction(int iState, int iAction, bool bPortrait, int iMultipler)
        {
            int iWidth = CommonDLL.ScreenResolution.MS_AP_Button_Width;
            int iHeight = CommonDLL.ScreenResolution.MS_AP_Button_Height;
            Bitmap bmp = new Bitmap(Math.Max(iWidth, 1), Math.Max(iHeight, 1));
            bool bPressed = iState == (int)ButtonStaus.OnClicked;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(bPressed ? Color.FromArgb(250, 190, 60) : Color.FromArgb(36, 101, 155));
                g.DrawRectangle(Pens.White, 1, 1, bmp.Width - 3, bmp.Height - 3);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                using (Font font = new Font(FontFamily.GenericSansSerif, 7 * iMultipler, FontStyle.Bold))
                {
                    g.DrawString(strActionNames[iAction], font, bPressed ? Brushes.Black : Brushes.White,
                        new RectangleF(0, 0, bmp.Width, bmp.Height), sf);
                }
            }
            return bmp;
        }
    }
}
