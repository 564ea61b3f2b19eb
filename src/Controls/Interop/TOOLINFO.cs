/*
 * Win32 TOOLINFO for tool tip messages, sent by reference through SendMessage. cbSize must be set
 * to the marshalled size. The Unicode charset matches the Unicode SendMessage imports, so lpszText
 * goes out as UTF-16.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.TeltaLor.Controls.Interop
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TOOLINFO
    {
        public int cbSize;
        public TOOLINFO_uFlags uFlags;
        public IntPtr hwnd;
        public IntPtr uId;
        public RECT rect;
        public IntPtr hinst;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszText;
        public IntPtr lParam;
        public IntPtr lpReserved;
    }
}
