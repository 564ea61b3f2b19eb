/*
 * Win32 POINT in pixels, converted in place by ClientToScreen.
 */
using System.Runtime.InteropServices;

namespace Nokia.TeltaLor.Controls.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int x;
        public int y;
    }
}
