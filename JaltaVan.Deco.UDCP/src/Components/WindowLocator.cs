using System.Drawing;
using System.Windows.Forms;

namespace JaltaVan.Deco.UDCP.Components
{
    /// <summary>
    /// Checks whether a window position lies on one of the available screens
    /// </summary>
    public static class WindowLocator
    {
        /// <summary>
        /// Returns the passed position (top, left) when it lies on a screen, otherwise (0, 0)
        /// </summary>
        public static int[] OnScreen(int Top, int Left)
        {
            // Only the top-left corner is checked, not the whole window.
            Screen[] screens = Screen.AllScreens;
            bool found = false;

            for (int i = 0; i <= screens.GetUpperBound(0); i++)
            {
                Rectangle bounds = screens[i].Bounds;
                // Edges are inclusive: with a screen at Top 0 and Height 1080, Top 1080 still
                // counts.
                if (Top >= bounds.Top && Top <= bounds.Top + bounds.Height
                    && Left >= bounds.Left && Left <= bounds.Left + bounds.Width)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                Top = 0;
                Left = 0;
            }

            // Order is top, then left.
            return new int[] { Top, Left };
        }
    }
}
