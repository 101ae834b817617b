using System;
using System.Linq;
using System.Text;
using Win32API;
using System.Runtime.InteropServices;
using PRNADMINLib;
using System.Xml.Serialization;
using System.IO;
using System.Management;
using System.Security.Principal;
using NorvoTo.CommonBackend.CommunicationsBridge;
using System.Security.Cryptography;
using FrontEnd;
using System.Windows.Forms;
using System.Threading;

namespace PrinterMonitor {
    public class PrinterHandleException : Exception
    {
        public PrinterHandleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A handle is a value which identifies an opened active printer object. You use the printer handle to call Win32 API functions.
    /// </summary>
    public class PrinterHandle : IDisposable
    {
        private bool _disposed = false;
        private IntPtr _handle = IntPtr.Zero;

        /// <summary>
        /// Private constructor to prevent direct instantiation.
        ///	Must be created from one of the static factories.
        /// </summary>
        private PrinterHandle()
        {
        }

        /// <summary>
        /// Private constructor to prevent direct instantiation.
        ///	Must be created from one of the static factories.
        /// </summary>
        private PrinterHandle(IntPtr handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// Returns a handle to a printer or print server.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (_disposed)
                {
                    // Once disposed, the handle cannot be read at all rather than reading as zero.
                    throw new ObjectDisposedException(this.ToString());
                }

                return _handle;
            }
        }

        /// <summary>
        /// Wraps a call to the Win32 API OpenPrinter function to open a handle to the Print Spooler service.
        /// </summary>
        public static PrinterHandle OpenLocalPrintServerHandle()
        {
            try
            {
                IntPtr handle = IntPtr.Zero;

                // A null printer name asks for the local print server rather than a printer. A
                // Win32Exception leads to a null result, so callers must check for null.
                Win32.OpenPrinter(null, out handle, null);

                return new PrinterHandle(handle);
            }
            catch (Win32Exception)
            {

            }

            return null;
        }

        #region Disposable Support 

        /// <summary>
        /// Closes the printer handle.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of the PrinterHandle, specify true to clean up managed resources. (There are no managed resources).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose or CloseHandle calls no-ops; the unmanaged handle is
            // closed on both the explicit and the finalizer path.
            if (!_disposed)
            {
                Win32.ClosePrinter(_handle);
                _handle = IntPtr.Zero;
            }

            _disposed = true;
        }

        /// <summary>
        /// Destructor for the object. This will call Dispose from the GC thread.
        /// </summary>
        ~PrinterHandle()
        {
            Dispose(false);
        }

        /// <summary>
        /// Provides and alias for the dispose function (i.e. matches orignal API more closely).
        /// </summary>
        public void CloseHandle()
        {
            Dispose();
        }

        #endregion
    }

    public static class PrinterMasquerader {
        private static PrintMaster m_PrintMaster;

        

        static PrinterMasquerader() {
            // One COM object is created once and shared by every call; if creating it throws,
            // every later use of this class fails with TypeInitializationException.
            m_PrintMaster = new PrintMasterClass();
        }

        public static bool MasqueradePrinter(string printerName, string serverName) {
            if (printerName == null || printerName.Trim().Length <= 0 || serverName == null || serverName.Trim().Length <= 0) {
                throw new ArgumentException("A printer and server name must be specified in calls to ConvertPrinter");
            }

            PrinterClass printer = GetPrinter(serverName, printerName);

            if (printer == null) {
                throw new MasqueradeException("The specified printer could not be accessed.");
            }

            StringBuilder builder = new StringBuilder();

            using (StringWriter writer = new StringWriter(builder)) {
                // The serializer is built from the object's runtime type, so its public fields and
                // settable properties end up in the XML.
                XmlSerializer serializer = new XmlSerializer(printer.GetType());
                serializer.Serialize(writer, printer);
            }

            Anchorage.GetAnchorage().ConvertNetworkPrinter(new NewNetworkPrinterEventArgs(printerName, serverName, builder.ToString(), WindowsIdentity.GetCurrent().Name));

            // The original connection is only removed after this fixed two-second pause that
            // follows the hand-off.
            Thread.Sleep(2000);

            if(!DeletePrinterConnection(printerName, serverName)) {
                throw new MasqueradeException("The printer connection could not be deleted.");
            }

            return true;
        }

        private static bool DeletePort(string portName) {
            Port port = new PortClass();
            port.PortName = portName;

            // Only COM failures are reported as false; other exception types still propagate.
            try {
                m_PrintMaster.PortDel(port);
            }
            catch (COMException) {
                return false;
            }

            return true;
        }

        private static PrinterClass GetPrinter(string server, string printerName) {
            PrinterClass printer = new PrinterClass();

            try {
                // PrinterGet fills the passed object; a COMException yields null, which
                // MasqueradePrinter turns into a MasqueradeException.
                m_PrintMaster.PrinterGet(server, printerName, printer);
            }
            catch (COMException) {
                return null;
            }

            return printer;
        }

        private static bool AddPort(string portName, PrnAdmin_PortType type) {
            Port port = new PortClass();
            port.PortName = portName;
            port.PortType = (int)type;

            try {
                m_PrintMaster.PortAdd(port);
            }
            catch (COMException) {
                return false;
            }

            return true;
        }

        private static bool AddPrinter(PrinterClass printer) {
            try {
                m_PrintMaster.PrinterAdd(printer);
            }
            catch (COMException) {
                return false;
            }

            return true;
        }

        private static bool DeletePrinterConnection(string printerName, string serverName) {
            // serverName is used exactly as passed with one backslash appended, so a server of
            // \\srv and printer P1 give \\srv\P1.
            string printerConnection = serverName + "\\" + printerName;

            try {
                m_PrintMaster.PrinterConnectionDel(printerConnection);
            }
            catch (COMException) {
                return false;
            }

            return true;
        }
    }
}
