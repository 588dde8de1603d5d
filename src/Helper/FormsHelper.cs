using System;
using System.Drawing;
using System.Windows.Forms;

namespace Helper
{
    /// <summary>
    /// Sizes a control whose children are stacked vertically (docked top or bottom).
    /// </summary>
    public static class FormsHelper
    {
        /// <summary>
        /// The minimum size holds every child at its minimum height (its height when it has none)
        /// and the widest child, plus the frame around the client area.
        /// </summary>
        public static void ResizeVerticalControlMinFitsMinChildren(Control c)
        {
            int height = 0;
            int width = 0;
            foreach (Control child in c.Controls)
            {
                height += child.MinimumSize.Height > 0 ? child.MinimumSize.Height : child.Height;
                width = Math.Max(width, child.MinimumSize.Width > 0 ? child.MinimumSize.Width : child.Width);
            }
            Size frame = c.Size - c.ClientSize;
            c.MinimumSize = new Size(width + frame.Width, height + frame.Height);
        }

        /// <summary>
        /// The client area is as high as the children together and at least as wide as the widest.
        /// </summary>
        public static void ResizeVerticalControlFitChildren(Control c)
        {
            int height = 0;
            int width = c.ClientSize.Width;
            foreach (Control child in c.Controls)
            {
                height += child.Height;
                width = Math.Max(width, child.Width);
            }
            c.ClientSize = new Size(width, height);
        }
    }
}
