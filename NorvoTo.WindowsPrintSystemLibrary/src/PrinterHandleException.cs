using System;

#nullable enable

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Defines an <see cref="Exception"/> thrown when the <see cref="IntPtr"/> used to access a printer is rejected.
    /// </summary>
    public sealed class PrinterHandleException : PrintSystemLibraryExceptionBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="PrinterHandleException"/> class.
        /// </summary>
        /// <param name="message">The relavent error message.</param>
        /// <param name="innerException">The exception thrown by the call to OpenPrinter.</param>
        public PrinterHandleException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PrinterHandleException"/> class.
        /// </summary>
        /// <param name="message">The relavent error message.</param>
        public PrinterHandleException(string message) : base(message)
        {
        }
    }
}
