using System;
using System.Runtime.InteropServices;

namespace ReusableLibrary
{
    internal static class NativeMethods
    {
        public const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, bool wParam, int lParam);
    }
}
