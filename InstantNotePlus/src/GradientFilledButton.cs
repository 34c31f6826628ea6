using System;
using System.Drawing;
using System.Windows.Forms;

namespace InstantNotePlus
{
    /// <summary>
    /// A slot of the day grid: a gradient from StartColor to EndColor with its text in the
    /// middle and, where asked, a line along its bottom or right edge.
    /// </summary>
    public class GradientFilledButton : Control
    {
        private Color m_clrStart = Color.White;
        private Color m_clrEnd = Color.White;
        private GradientFill.FillDirection m_fillDirection = GradientFill.FillDirection.LeftToRight;
        public bool DrawLineAtBottom = false;
        public bool DrawLineAtRight = false;

        public Color StartColor
        {
            get { return m_clrStart; }
            set { m_clrStart = value; Invalidate(); }
        }

        public Color EndColor
        {
            get { return m_clrEnd; }
            set { m_clrEnd = value; Invalidate(); }
        }

        public GradientFill.FillDirection FillDirection
        {
            get { return m_fillDirection; }
            set { m_fillDirection = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            GradientFill.Fill(e.Graphics, rc, m_clrStart, m_clrEnd, m_fillDirection);
            // The gradient covers the whole slot, so the text and lines are drawn whole too.
            e.Graphics.ResetClip();

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            using (SolidBrush brText = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, brText, rc, sf);
            }
            using (Pen penLine = new Pen(ForeColor))
            {
                if (DrawLineAtBottom)
                    e.Graphics.DrawLine(penLine, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
                if (DrawLineAtRight)
                    e.Graphics.DrawLine(penLine, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
            }
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }
    }
}
