/*
 * Checks that clicking the collapser on a CollapsibleSplitContainer's splitter collapses Panel2
 * and that a second click restores the earlier splitter distance. Mouse clicks are simulated by
 * calling the protected OnMouseDown and OnMouseUp through reflection.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Nokia.TeltaLor.UI.Controls;
using Xunit;

namespace Nokia.TeltaLor.Tests.UI
{
    public class CollapsibleSplitContainerTests
    {
        private static void Click(Control control, Point point)
        {
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
            }
        }

        [Fact]
        public void AClickOnTheCollapserCollapsesThePanelAndAnotherRestoresIt()
        {
            // The 4×30 collapser image offset by 10 spans y 10 to 40, so a click at y 15 hits it.
            // Panel2MinSize 0 lets Panel2 shrink to zero width.
            using (var container = new CollapsibleSplitContainer { Size = new Size(400, 300), Panel2MinSize = 0, SplitterCollapserImageNormal = new Bitmap(4, 30), SplitterCollapserImageOffset = new Point(0, 10) })
            {
                container.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
                container.SplitterDistance = 250;

                // x 253 lies on the splitter, which starts at 250.
                Click(container, new Point(253, 15));
                Assert.Equal(0, container.Panel2.Width);

                // Once collapsed the splitter sits at the right edge, 400 − 4 = 396, so this click
                // hits the collapser again.
                Click(container, new Point(396, 15));
                Assert.Equal(250, container.SplitterDistance);
            }
        }
    }
}
