using System;
using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal class JOB_INFO_2 : JOB_INFO_BASE
    {
        public Int32 JobId;
        public string pPrinterName;
        public string pMachineName;
        public string pUserName;
        public string pDocument;
        public string pNotifyName;
        public string pDatatype;
        public string pPrintProcessor;
        public string pParameters;
        public string pDriverName;
        /// <summary>
        /// Kept as a raw pointer: the DEVMODE, with its driver bytes, is not marshalled with this
        /// class.
        /// </summary>
        public IntPtr pDevMode;
        public string pStatus;
        public IntPtr pSecurityDescriptor;
        public JOB_STATUS Status;
        public Int32 Priority;
        public Int32 Position;
        /// <summary>
        /// StartTime and UntilTime count minutes after midnight UTC.
        /// </summary>
        public Int32 StartTime;
        public Int32 UntilTime;
        public Int32 TotalPages;
        public Int32 Size;
        public SYSTEMTIME Submitted;
        public Int32 Time;
        public Int32 PagesPrinted;
    }
}
