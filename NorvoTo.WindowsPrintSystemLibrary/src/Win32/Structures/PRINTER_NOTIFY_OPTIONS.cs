using System;
using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    /// <summary>
    /// Asks FindFirstPrinterChangeNotification for the given job fields: one
    /// PRINTER_NOTIFY_OPTIONS_TYPE of JOB_NOTIFY_TYPE, built in unmanaged memory that lives as long
    /// as this object.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class PRINTER_NOTIFY_OPTIONS
    {
        public Int32 Version = 2;
        public Int32 Flags;
        public Int32 Count;
        public IntPtr pTypes;

        public PRINTER_NOTIFY_OPTIONS(JOB_NOTIFY_FIELD[] fields)
        {
            // PRINTER_NOTIFY_OPTIONS_TYPE: Type and Reserved0 (2 bytes each), Reserved1, Reserved2
            // and Count (4 bytes each), then the pointer to the field array.
            IntPtr pFields = Marshal.AllocHGlobal(2 * fields.Length);
            for (int i = 0; i < fields.Length; i++)
                Marshal.WriteInt16(pFields, 2 * i, (short)fields[i]);

            pTypes = Marshal.AllocHGlobal(16 + IntPtr.Size);
            Marshal.WriteInt16(pTypes, 0, (short)PrinterNotificationType.JOB_NOTIFY_TYPE);
            Marshal.WriteInt16(pTypes, 2, 0);
            Marshal.WriteInt32(pTypes, 4, 0);
            Marshal.WriteInt32(pTypes, 8, 0);
            Marshal.WriteInt32(pTypes, 12, fields.Length);
            Marshal.WriteIntPtr(pTypes, 16, pFields);
            Count = 1;
        }

        ~PRINTER_NOTIFY_OPTIONS()
        {
            Marshal.FreeHGlobal(Marshal.ReadIntPtr(pTypes, 16));
            Marshal.FreeHGlobal(pTypes);
        }
    }
}
