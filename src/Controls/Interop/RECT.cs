/*
 * Win32 RECT, laid out field for field as user32 expects; embedded in TOOLINFO.
 */
using System.Runtime.InteropServices;

namespace Nokia.TeltaLor.Controls.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
