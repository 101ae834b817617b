using System;
using System.IO;
using NorvoTo.WindowsPrintSystemLibrary;
using Xunit;

namespace LogSheet.Tests
{
    /// <summary>
    /// LOGSHEET_PRINTERS names a file listing the printers the spooler knows, one per line.
    /// </summary>
    public class PrintSystemTests
    {
        [Fact]
        public void HandlesOpenOnPrintersTheSpoolerHasAndClose()
        {
            string printers = Path.GetTempFileName();
            File.WriteAllText(printers, "P1\n\\\\srv\\P2\n");
            Environment.SetEnvironmentVariable("LOGSHEET_PRINTERS", printers);

            using (PrinterHandle server = PrinterHandle.GetPrinterHandle())
            {
                Assert.True(server.IsValid);
                // Called with no name, it opens the print server, which has no Name.
                Assert.Null(server.Name);
            }

            PrinterHandle printer = PrinterHandle.GetPrinterHandle("P1");
            Assert.Equal("P1", printer.Name);
            Assert.NotEqual(IntPtr.Zero, (IntPtr)printer.Handle);
            printer.Close();
            Assert.False(printer.IsValid);
            // After Close, Handle throws rather than giving back a zero handle.
            Assert.Throws<PrinterHandleException>(() => printer.Handle);

            // An unknown printer gives null instead of an exception.
            Assert.Null(PrinterHandle.GetPrinterHandle("Nope"));
        }

        [Fact]
        public void SpoolerErrorIsRaisedThroughErrorManagerWithItsMessage()
        {
            // Without the printers file, opening the server fails as if the spooler were
            // unreachable.
            Environment.SetEnvironmentVariable("LOGSHEET_PRINTERS", "/no/such/printers.txt");
            ErrorOccuredEventArgs seen = null;
            ErrorManager.ErrorHandler handler = (sender, e) => seen = e;
            ErrorManager.ErrorHandler handle = (sender, e) => e.Handled = true;
            ErrorManager.ErrorOccured += handler;
            try
            {
                InteropException error = Assert.Throws<InteropException>(() => PrinterHandle.GetPrinterHandle());
                Assert.Equal("The RPC server is unavailable.", error.Message);
                Assert.Equal("RPC_S_SERVER_UNAVAILABLE", error.ErrorName);
                Assert.Equal("Failed to open a local print server handle.", error.Description);
                Assert.Equal(ErrorOccuredEventArgs.ExceptionTypes.InteropException, seen.ExceptionType);

                // A handler that marks the error handled keeps it from being thrown.
                ErrorManager.ErrorOccured += handle;
                Assert.Null(PrinterHandle.GetPrinterHandle());
            }
            finally
            {
                // ErrorOccured is static, so handlers left attached would reach other tests.
                ErrorManager.ErrorOccured -= handler;
                ErrorManager.ErrorOccured -= handle;
            }
        }
    }
}
