/*
 * Wraps a Win32 printer handle from winspool.drv, opened either for a named printer or for the
 * local print server, and closes it at most once through Dispose, Close or the finalizer.
 * Instances come only from the static GetPrinterHandle factories, which call OpenPrinterW and wrap
 * the handle it returns. The Handle and Name getters check IsValid first, so after disposal or
 * with a zero handle they throw PrinterHandleException instead of returning a stale value.
 */
using System;
using System.Runtime.InteropServices;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    public sealed class PrinterHandle : IDisposable
    {
        /// <summary>
        /// Zero means no handle is held; IsValid relies on this, and Dispose resets the field to
        /// zero after closing.
        /// </summary>
        private nint _handle = IntPtr.Zero;
        private bool _disposed;
        private string _name;

        #region DLL Imports

        /// <summary>
        /// Callers here pass zero for pDefault, so no PRINTER_DEFAULTS structure is supplied.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool OpenPrinterImport(
            [In] string pPrinterName, out nint phPrinter, nint pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern bool ClosePrinterImport(nint hPrinter);

        #endregion

        #region Ctor

        private PrinterHandle(nint handle, string name)
        {
            _handle = handle;
            _name = name;
        }

        /// <summary>
        /// Used for the local print server handle, so _name stays null and Name returns null for
        /// such instances.
        /// </summary>
        private PrinterHandle(nint handle)
        {
            _handle = handle;
        }

        #endregion

        #region Properties

        public nint Handle
        {
            get
            {
                if (!IsValid)
                    throw new PrinterHandleException("Printer Handle is Invalid",
                        new ObjectDisposedException(ToString()));

                return _handle;
            }
            private set
            {
                if (!IsValid)
                    throw new PrinterHandleException("Printer Handle is Invalid",
                        new ObjectDisposedException(ToString()));

                _handle = value;
            }
        }

        public string Name
        {
            get
            {
                if (!IsValid)
                    throw new PrinterHandleException("The handle is invalid.");
                return _name;
            }
            private set
            {
                if (value == null || value.Trim() == string.Empty)
                    throw new PrinterHandleException("Name of a printer cannot be nothing or empty");
                _name = value;
            }
        }

        private bool Disposed
        {
            get => _disposed;
            set => _disposed = value;
        }

        public bool IsValid => !Disposed && _handle != IntPtr.Zero;

        #endregion
        
        #region IDisposable

        private void Dispose(bool disposing)
        {
            // Disposed is set before ClosePrinter is called, so a later call from Close, Dispose
            // or the finalizer skips the close.
            if (!Disposed)
            {
                Disposed = true;
                ClosePrinterImport(_handle);
                _handle = IntPtr.Zero;
            }
        }
 
        public void Dispose()
        {
            Dispose(true);
            // Once the handle is closed, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        public void Close()
        {
            Dispose();
        }

        #endregion

        ~PrinterHandle()
        {
            Dispose(false);
        }

        public static PrinterHandle GetPrinterHandle()
        {
            nint printerHandle = IntPtr.Zero;

            // A null printer name asks OpenPrinterW for a handle to the local print server.
            if (!OpenPrinterImport(null, out printerHandle, IntPtr.Zero))
                ErrorManager.RaiseInteropException(null, "Failed to open a local print server handle.");
            else
                return new PrinterHandle(printerHandle);

            // Reached only after a failed open, and only if the error handler returns instead of
            // throwing.
            return null;
        }

        public static PrinterHandle GetPrinterHandle(string name)
        {
            // Null, empty or whitespace-only names such as "  " fall back to the local print
            // server handle.
            if((name == null) || name.Trim() == string.Empty)
                return PrinterHandle.GetPrinterHandle();

            nint printerHandle = IntPtr.Zero;

            // Unlike the parameterless overload, a failed open here returns null without going
            // through ErrorManager, so callers must check for null.
            if (!OpenPrinterImport(name, out printerHandle, IntPtr.Zero))
                return null;
            return new PrinterHandle(printerHandle, name);
        }
    }
}
