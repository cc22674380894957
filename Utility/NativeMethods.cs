/*
 * Imports kernel32 calls that load a DLL at run time, look up an export by name and free the DLL.
 * The handle from LoadLibrary feeds the other two calls.
 */
using System;
using System.Runtime.InteropServices;

namespace urDrive.Utility
{
    public static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
