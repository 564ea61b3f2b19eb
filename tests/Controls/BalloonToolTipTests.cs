using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nokia.TeltaLor.Controls;
using Xunit;

namespace Nokia.TeltaLor.Tests.Controls
{
    public class BalloonToolTipTests
    {
        private const int TTM_GETTOOLINFO = 1077;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, int[] toolInfo);

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Asks the native tool tip window whether it holds the control as a tool (TOOLINFO with
        /// cbSize, uFlags, hwnd and uId set, as a block of ints).
        /// </summary>
        private static bool HasTool(IntPtr tipHandle, Control control)
        {
            int[] toolInfo = new int[16];
            toolInfo[0] = 64;
            long handle = control.Handle.ToInt64();
            toolInfo[2] = toolInfo[4] = (int)handle;
            toolInfo[3] = toolInfo[5] = (int)(handle >> 32);
            return SendMessage(new HandleRef(null, tipHandle), TTM_GETTOOLINFO, IntPtr.Zero, toolInfo) != IntPtr.Zero;
        }

        [Fact]
        public void ShowAddsTheControlToANativeTipAndHideDestroysIt()
        {
            using (Form form = new Form { StartPosition = FormStartPosition.CenterScreen, Size = new Size(400, 300) })
            using (Button button = new Button { Dock = DockStyle.Fill })
            using (BalloonToolTip toolTip = new BalloonToolTip { Title = "Downloads", Text = "Downloading is starting now." })
            {
                form.Controls.Add(button);
                form.Show();
                Application.DoEvents();

                toolTip.Show(button, new Point(10, 10));

                object tip = Field(toolTip, "toolTip");
                Assert.NotNull(tip);
                Assert.Same(button, tip.GetType().GetProperty("Control").GetValue(tip));
                object window = Field(tip, "window");
                IntPtr tipHandle = (IntPtr)window.GetType().GetProperty("Handle").GetValue(window);
                Assert.NotEqual(IntPtr.Zero, tipHandle);
                Assert.True(HasTool(tipHandle, button));

                toolTip.Hide();

                Assert.Null(Field(toolTip, "toolTip"));
                Assert.Equal(IntPtr.Zero, window.GetType().GetProperty("Handle").GetValue(window));
                Assert.False(HasTool(tipHandle, button));
            }
        }
    }
}
