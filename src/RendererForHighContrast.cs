namespace EmbeddedWebBrowserPL.View
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Draws the context menu in the system colours
    /// </summary>
    public class RendererForHighContrast : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Draws a selected item's background in the highlight colour.
        /// </summary>
        /// <param name="e">Render event arguments</param>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected)
            {
                using (var brush = new SolidBrush(SystemColors.Highlight))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
            }
            else
            {
                base.OnRenderMenuItemBackground(e);
            }
        }

        /// <summary>
        /// Draws an item's text in the highlight text colour when it is selected, else in the menu text colour.
        /// </summary>
        /// <param name="e">Text render event arguments</param>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = e.Item.Selected ? SystemColors.HighlightText : SystemColors.MenuText;
            base.OnRenderItemText(e);
        }
    }
}
