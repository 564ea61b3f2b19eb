/*
 * SetWindowPos flags; each one keeps size, position or activation unchanged.
 */
using System;

namespace Nokia.TeltaLor.Controls.Interop
{
    [Flags]
    internal enum SetWindowPos_uFlags
    {
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOACTIVATE = 0x0010
    }
}
