/*
 * Converts a WPF size in device-independent units to screen pixels.
 */
using System;
using System.Windows;
using System.Drawing;

namespace Ixmebex.UIControls
{
    class WinformUtils
    {
        public static System.Windows.Size ConvertDIUToPixels(System.Windows.Size diu)
        {
            var pixels = new System.Windows.Size(0, 0);
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // At 144 DPI, a width of 100 becomes 100 × 1.5 = 150; results are truncated to
                // whole numbers.
                pixels.Width = (int)(diu.Width * (g.DpiX / 96.0));
                pixels.Height = (int)(diu.Height * (g.DpiY / 96.0));
            }
            return pixels;
        }
    }
}
