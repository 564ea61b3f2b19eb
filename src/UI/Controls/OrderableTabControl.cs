using System.Drawing;
using System.Windows.Forms;

namespace Nokia.TeltaLor.UI.Controls
{
    /// <summary>
    /// A tab control whose tabs can be dragged into another order: a tab dropped onto another
    /// takes its place. The owner sets AllowDrop.
    /// </summary>
    public class OrderableTabControl : TabControl
    {
        /// <summary>
        /// Mouse events come only over the tab headers, where a press selects the tab under the
        /// mouse: moving with the button held drags it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && this.SelectedTab != null)
            {
                this.DoDragDrop(this.SelectedTab, DragDropEffects.Move);
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            // Only this control's own tabs are moved.
            TabPage dragged = drgevent.Data.GetData(typeof(TabPage)) as TabPage;
            drgevent.Effect = dragged != null && dragged.Parent == this ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            TabPage dragged = (TabPage)drgevent.Data.GetData(typeof(TabPage));
            Point point = this.PointToClient(new Point(drgevent.X, drgevent.Y));
            for (int i = 0; i < this.TabCount; i++)
            {
                if (this.GetTabRect(i).Contains(point))
                {
                    this.TabPages.Remove(dragged);
                    this.TabPages.Insert(i, dragged);
                    this.SelectedTab = dragged;
                    return;
                }
            }
        }
    }
}
