/*
 * Checks that the modal WarningDialog returns the result of the button pressed.
 */
using System.Linq;
using System.Windows.Forms;
using Nokia.TeltaLor.UI.Controls.WarningDialog;
using Xunit;

namespace Nokia.TeltaLor.Tests.UI
{
    public class WarningDialogTests
    {
        [Fact]
        public void ShowDialogReturnsTheResultOfThePressedButton()
        {
            using (var dialog = new WarningDialog("Retry?", "Download", MessageBoxButtons.YesNoCancel, null))
            {
                // Shown fires after the modal dialog opens, so pressing No here ends ShowDialog
                // without user input.
                dialog.Shown += (sender, e) => dialog.Controls.OfType<Button>().Single(button => button.Text == "No").PerformClick();
                Assert.Equal(DialogResult.No, dialog.ShowDialog());
            }
        }
    }
}
