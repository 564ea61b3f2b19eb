/*
 * Checks that BalloonToolTip shows its text through a native Win32 tool tip and removes it again
 * on Hide. The tests reach its private toolTip field, and that object's window, by reflection.
 * ToolText then asks the native window with TTM_GETTOOLINFO which tool and text it holds. The
 * second test destroys the native window itself before hiding, then recreates the form's handle
 * and checks the window stays gone.
 */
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
        /// <summary>
        /// Tool tip message that copies a tool's TOOLINFO, looked up by its hwnd and uId, into the
        /// caller's structure.
        /// </summary>
        private const int TTM_GETTOOLINFO = 1077;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, int[] toolInfo);

        /// <summary>
        /// Reads a private instance field by name; if no such field exists, GetField returns null
        /// and the call throws.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Asks the native tool tip window for the control's tool and its text, null when it holds
        /// none (TOOLINFO with cbSize, uFlags, hwnd, uId and lpszText set, as a block of ints).
        /// </summary>
        private static string ToolText(IntPtr tipHandle, Control control)
        {
            // Sixteen ints are 64 bytes, the size put in cbSize. The indices follow the 64-bit
            // layout, with hwnd at byte 8, uId at byte 16 and lpszText at byte 48, and each
            // pointer is split into a low and a high int.
            int[] toolInfo = new int[16];
            toolInfo[0] = 64;
            long handle = control.Handle.ToInt64();
            toolInfo[2] = toolInfo[4] = (int)handle;
            toolInfo[3] = toolInfo[5] = (int)(handle >> 32);
            // 2048 bytes hold up to 1024 UTF-16 characters of returned text.
            IntPtr text = Marshal.AllocHGlobal(2048);
            toolInfo[12] = (int)text.ToInt64();
            toolInfo[13] = (int)(text.ToInt64() >> 32);
            try
            {
                // The message returns zero when the window has no such tool or no longer exists,
                // which gives null.
                return SendMessage(new HandleRef(null, tipHandle), TTM_GETTOOLINFO, IntPtr.Zero, toolInfo) != IntPtr.Zero ? Marshal.PtrToStringUni(text) : null;
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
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
                // Lets the shown form process its pending messages before the balloon is placed
                // over the button.
                Application.DoEvents();

                toolTip.Show(button, new Point(10, 10));

                object tip = Field(toolTip, "toolTip");
                Assert.NotNull(tip);
                Assert.Same(button, tip.GetType().GetProperty("Control").GetValue(tip));
                object window = Field(tip, "window");
                IntPtr tipHandle = (IntPtr)window.GetType().GetProperty("Handle").GetValue(window);
                Assert.NotEqual(IntPtr.Zero, tipHandle);
                Assert.Equal("Downloading is starting now.", ToolText(tipHandle, button));
                // Changing Text after Show must update the tool in the native window, not only the
                // managed property.
                toolTip.Text = "Downloading is completed.";
                Assert.Equal("Downloading is completed.", ToolText(tipHandle, button));

                toolTip.Hide();

                // Hide drops the inner object and destroys its window; the old handle then answers
                // no queries, so ToolText gives null.
                Assert.Null(Field(toolTip, "toolTip"));
                Assert.Equal(IntPtr.Zero, window.GetType().GetProperty("Handle").GetValue(window));
                Assert.Null(ToolText(tipHandle, button));
            }
        }

        /// <summary>
        /// A click on the balloon closes its native window, which here is destroyed directly.
        /// Hidden after that, the tool tip no longer follows the form, whose new handle would
        /// otherwise bring the window back.
        /// </summary>
        [Fact]
        public void ABalloonClosedByAClickStaysClosedOnceHidden()
        {
            using (Form form = new Form { StartPosition = FormStartPosition.CenterScreen, Size = new Size(400, 300) })
            using (Button button = new Button { Dock = DockStyle.Fill })
            using (BalloonToolTip toolTip = new BalloonToolTip { Text = "Downloading is starting now." })
            {
                form.Controls.Add(button);
                form.Show();
                Application.DoEvents();
                toolTip.Show(button, new Point(10, 10));
                object window = Field(Field(toolTip, "toolTip"), "window");
                window.GetType().GetMethod("DestroyHandle").Invoke(window, null);

                toolTip.Hide();
                // RecreateHandle is protected, hence the reflection; it gives the form a new
                // handle, as a real handle change would.
                typeof(Control).GetMethod("RecreateHandle", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

                Assert.Equal(IntPtr.Zero, window.GetType().GetProperty("Handle").GetValue(window));
            }
        }
    }
}
