namespace EmbeddedWebBrowserPL.Tests
{
    using System.Drawing;
    using System.Windows.Forms;
    using EmbeddedWebBrowserPL.View;
    using Xunit;

    /// <summary>
    /// Tests of the renderer that draws the context menu in the system colours
    /// </summary>
    public class RendererForHighContrastTests
    {
        /// <summary>
        /// An item's text is drawn in the menu text colour, and in the highlight text colour once it is selected.
        /// </summary>
        [Fact]
        public void ItemTextTakesTheSystemColourOfItsSelection()
        {
            var renderer = new RendererForHighContrast();
            using (var menu = new ContextMenuStrip())
            using (var bitmap = new Bitmap(100, 20))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var item = new ToolStripMenuItem("Zoom");
                menu.Items.Add(item);
                var args = new ToolStripItemTextRenderEventArgs(graphics, item, item.Text, new Rectangle(0, 0, 100, 20), Color.Red, item.Font, TextFormatFlags.Left);

                renderer.DrawItemText(args);
                Assert.Equal(SystemColors.MenuText, args.TextColor);

                item.Select();
                renderer.DrawItemText(args);
                Assert.Equal(SystemColors.HighlightText, args.TextColor);
            }
        }
    }
}
