/*
 * Paints a two-colour linear gradient over a rectangle of a Graphics surface by passing its device
 * context to the native gradient call wrapped by Win32Helper.
 */
using System;
using System.Drawing;


namespace InstantNotePlus
{
    public sealed class GradientFill
    {
        /// <summary>
        /// Each value is cast and passed straight through as the native mode argument, so 0 and 1
        /// must not change.
        /// </summary>
        public enum FillDirection { LeftToRight = 0, TopToBottom = 1 }

        public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor,
          FillDirection fillDir)
        {
            //Create the gradient vertex points
            Win32Helper.TRIVERTEX[] tv = new Win32Helper.TRIVERTEX[2];
            tv[0] = new Win32Helper.TRIVERTEX(rc.X, rc.Y, startColor);
            tv[1] = new Win32Helper.TRIVERTEX(rc.Right, rc.Bottom, endColor);
            Win32Helper.GRADIENT_RECT[] gRect = { new Win32Helper.GRADIENT_RECT(0, 1) };

            // The device context stays locked until ReleaseHdc, so the native call must finish
            // before the Graphics object is used again.
            IntPtr hdc = gr.GetHdc();
            bool ret = Win32Helper.GradientFill(hdc, tv, (uint)tv.Length, gRect, (uint)gRect.Length, (uint)fillDir);
            gr.ReleaseHdc(hdc);
            return ret;
        }
    }
}
