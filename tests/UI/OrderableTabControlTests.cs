/*
 * Checks that dropping a dragged tab page onto another tab moves it into that tab's place. The
 * drop is simulated by calling the protected OnDragDrop through reflection.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.TeltaLor.UI.Controls;
using Xunit;

namespace Nokia.TeltaLor.Tests.UI
{
    public class OrderableTabControlTests
    {
        [Fact]
        public void ATabDroppedOntoAnotherTakesItsPlace()
        {
            using (var form = new Form())
            using (var tabs = new OrderableTabControl())
            {
                tabs.TabPages.AddRange(new[] { new TabPage("A"), new TabPage("B"), new TabPage("C") });
                form.Controls.Add(tabs);
                // Showing the form and pumping messages lays out the tabs so GetTabRect returns
                // real positions.
                form.Show();
                Application.DoEvents();

                // The point 5 pixels inside tab A is converted to screen coordinates, which
                // DragEventArgs carries.
                Point drop = tabs.PointToScreen(tabs.GetTabRect(0).Location + new Size(5, 5));
                var drag = new DragEventArgs(new DataObject(tabs.TabPages[2]), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tabs, new object[] { drag });

                // Page C dropped on A takes index 0 and pushes A and B right.
                Assert.Equal("CAB", string.Concat(tabs.TabPages.Cast<TabPage>().Select(page => page.Text)));
            }
        }
    }
}
