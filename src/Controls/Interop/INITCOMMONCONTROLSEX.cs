/*
 * Argument of InitCommonControlsEx; dwSize must hold the struct's marshalled size.
 */
using System.Runtime.InteropServices;

namespace Nokia.TeltaLor.Controls.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct INITCOMMONCONTROLSEX
    {
        public int dwSize;
        public INITCOMMONCONTROLSEX_dwICC dwICC;
    }
}
