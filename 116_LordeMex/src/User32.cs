using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Stands in for the three user32.dll calls the bordered widgets (ZentevikComboBox,
    /// ZentevikDataGridView, ZentevikMaskedTextBox) make when they paint; user32 is not there
    /// under Mono. The same work through Windows Forms itself: a device context of the window's
    /// Graphics, and a message handed to the window's own message handling.
    /// </summary>
    internal static class User32
    {
        private static readonly Dictionary<IntPtr, Graphics> Taken = new Dictionary<IntPtr, Graphics>();

        internal static IntPtr GetWindowDC(IntPtr hWnd)
        {
            Graphics graphics = Control.FromHandle(hWnd).CreateGraphics();
            IntPtr hDC = graphics.GetHdc();
            Taken[hDC] = graphics;
            return hDC;
        }

        internal static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            Graphics graphics;
            if (!Taken.TryGetValue(hDC, out graphics))
            {
                return 0;
            }
            Taken.Remove(hDC);
            graphics.ReleaseHdc(hDC);
            graphics.Dispose();
            return 1;
        }

        internal static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Message message = Message.Create(hWnd, (int)msg, wParam, lParam);
            Control.FromHandle(hWnd).WindowTarget.OnMessage(ref message);
            return message.Result;
        }
    }
}
