/*
 * TOOLINFO flags: uId holds a window handle; tracking places the tip.
 */
using System;

namespace Nokia.TeltaLor.Controls.Interop
{
    [Flags]
    internal enum TOOLINFO_uFlags
    {
        TTF_IDISHWND = 0x0001,
        TTF_TRACK = 0x0020
    }
}
