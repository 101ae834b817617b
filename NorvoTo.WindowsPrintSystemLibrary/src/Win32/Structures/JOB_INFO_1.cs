using System;
using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    /// <summary>
    /// Strings marshal as pointers to native text. Field order must follow the native JOB_INFO_1,
    /// with Submitted embedded inline.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal class JOB_INFO_1 : JOB_INFO_BASE
    {
        public Int32 JobId;
        public string pPrinterName;
        public string pMachineName;
        public string pUserName;
        public string pDocument;
        public string pDatatype;
        public string pStatus;
        public JOB_STATUS Status;
        public Int32 Priority;
        public Int32 Position;
        public Int32 TotalPages;
        public Int32 PagesPrinted;
        public SYSTEMTIME Submitted;
    }
}
