/*
 * dwICC flags; ICC_TAB_CLASSES loads the tab and tool tip classes.
 */
using System;

namespace Nokia.TeltaLor.Controls.Interop
{
    [Flags]
    internal enum INITCOMMONCONTROLSEX_dwICC
    {
        ICC_TAB_CLASSES = 0x00000008
    }
}
