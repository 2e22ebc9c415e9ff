/*
 * Fills the client area with a vertical gradient from ColorTop to ColorBottom before the base
 * Paint handlers draw on top.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Bediensoftware
{
    /// <summary>
    /// Panel, dessen Hintergrund senkrecht von ColorTop nach ColorBottom verläuft.
    /// </summary>
    public class GradientPanel : Panel
    {
        public Color ColorTop { get; set; }
        public Color ColorBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A zero-sized rectangle would make the gradient brush constructor throw, for example
            // while the panel is collapsed.
            if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, ColorTop, ColorBottom, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            base.OnPaint(e);
        }
    }
}
