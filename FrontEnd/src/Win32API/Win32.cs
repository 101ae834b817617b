using System;
using System.Runtime.InteropServices;

namespace Win32API
{
    /// <summary>
    /// The print spooler calls that PrinterMonitor makes (winspool.drv).
    /// </summary>
    public static class Win32
    {
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinterImport(string pPrinterName, out IntPtr phPrinter, PRINTER_DEFAULTS pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern bool ClosePrinterImport(IntPtr hPrinter);

        /// <summary>
        /// Opens a printer, or the local print server for a null name; throws Win32Exception when the spooler refuses.
        /// </summary>
        public static void OpenPrinter(string printerName, out IntPtr handle, PRINTER_DEFAULTS defaults)
        {
            if (!OpenPrinterImport(printerName, out handle, defaults))
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        public static bool ClosePrinter(IntPtr handle)
        {
            return ClosePrinterImport(handle);
        }
    }

    /// <summary>
    /// The data type, device mode and access asked for when a printer is opened.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class PRINTER_DEFAULTS
    {
        public string pDatatype;
        public IntPtr pDevMode;
        public int DesiredAccess;
    }

    /// <summary>
    /// A failed spooler call, with its Win32 error code.
    /// </summary>
    public class Win32Exception : System.ComponentModel.Win32Exception
    {
        public Win32Exception(int error) : base(error)
        {
        }
    }
}
