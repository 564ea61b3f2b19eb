/*
 * Win32 values for default window placement, tooltip delay types and SetWindowPos z-order handles.
 * The balloon tooltip uses HWND_NOTOPMOST.
 */
using System;

namespace Nokia.TeltaLor.Controls.Interop
{
    internal static class NativeConstants
    {
        public const int CW_USEDEFAULT = -2147483648;

        public const int TTDT_AUTOMATIC = 0;
        public const int TTDT_RESHOW = 1;
        public const int TTDT_AUTOPOP = 2;
        public const int TTDT_INITIAL = 3;

        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
    }
}
