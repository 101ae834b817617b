using System;
using System.Runtime.InteropServices;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    /// <summary>
    /// No strings, so no CharSet; three Int32s in native order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class JOB_INFO_3 : JOB_INFO_BASE
    {
        public Int32 JobId;
        public Int32 NextJobId;
        public Int32 Reserved;
    }
}
