/*
 * Declares the user32 and comctl32 imports that the balloon tool tip relies on. Handles are passed
 * as HandleRef so that the managed owner of each handle stays alive for the length of the call.
 * Bool results are marshalled as the 4-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.TeltaLor.Controls.Interop
{
    /// <summary>
    /// The user32 and comctl32 functions that the balloon tool tip calls.
    /// </summary>
    internal static class UnsafeNativeMethods
    {
        [DllImport("comctl32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool InitCommonControlsEx(ref INITCOMMONCONTROLSEX lpInitCtrls);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(HandleRef hWnd, HandleRef hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPos_uFlags uFlags);

        /// <summary>
        /// The SendMessage overloads differ only in how wParam and lParam are marshalled, so each
        /// message uses the overload that matches its parameters. Passing ref marshals the TOOLINFO
        /// in and out, so messages that fill it in write back to the caller's struct.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, ref TOOLINFO lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// With CharSet.Unicode the call binds to SendMessageW and the string goes out as UTF-16.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ClientToScreen(HandleRef hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(HandleRef hWnd, GetAncestor_gaFlags gaFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DestroyWindow(HandleRef hWnd);
    }
}
