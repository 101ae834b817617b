/*
 * Turns failures in the library into typed exceptions, offers each one to subscribers of a static
 * event, and throws it unless a subscriber marks it handled. Each Raise method builds its own
 * exception class, wraps it in ErrorOccuredEventArgs tagged with a matching ExceptionTypes value,
 * and passes it to OnErrorOccured. The interop path first gets a Win32 error code, either passed
 * in or taken from the last P/Invoke call, and turns it into system message text.
 */
using System;
using System.Runtime.InteropServices;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    public static class ErrorManager
    {
        /// <summary>
        /// With ALLOCATE_BUFFER, Windows writes a pointer to a block it allocated into lpBuffer,
        /// and that block must later be handed to LocalFree.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "FormatMessage", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int FormatMessageImport(Win32.Enums.FORMAT_MESSAGE dwFlags, IntPtr lpSource, Win32.Enums.ERROR dwMessageId, int dwLanguageId, out IntPtr lpBuffer, int nSize, IntPtr Arguments);
        /// <summary>
        /// LocalFree returns zero on success and the handle it was given on failure, which the
        /// check after the call relies on.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "LocalFree", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr LocalFreeImport(IntPtr hMem);

        public delegate void ErrorHandler(object sender, ErrorOccuredEventArgs e);

        /// <summary>
        /// Handlers may set Handled to stop OnErrorOccured from throwing; because the event is
        /// static, one subscription sees errors from the whole process.
        /// </summary>
        public static event ErrorHandler ErrorOccured;

        #region Raising Event Methods

        /// <summary>
        /// Handled starts false, so with no subscriber, or subscribers that leave it unset, the
        /// exception is thrown here after the handlers run.
        /// </summary>
        private static void OnErrorOccured(object sender, ErrorOccuredEventArgs e)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(sender, e);
            }

            if (!e.Handled)
            {
                throw e.Exception;
            }
        }

        internal static void RaiseInteropException(object sender, string description, Win32.Enums.ERROR errorCode)
        {
            string message = String.Empty;
            IntPtr messagePtr = IntPtr.Zero;
            int ret;

            // FROM_SYSTEM looks the code up in the system message table, IGNORE_INSERTS leaves
            // placeholders as text instead of reading the null Arguments, and ALLOCATE_BUFFER lets
            // Windows size the output.
            ret = FormatMessageImport(Win32.Enums.FORMAT_MESSAGE.FROM_SYSTEM | Win32.Enums.FORMAT_MESSAGE.IGNORE_INSERTS | Win32.Enums.FORMAT_MESSAGE.ALLOCATE_BUFFER, IntPtr.Zero, errorCode, 0, out messagePtr, 0, IntPtr.Zero);
            // The return value is the number of characters written; zero means no text was
            // produced and message stays empty.
            if (ret > 0)
            {
                message = Marshal.PtrToStringAuto(messagePtr);
                // The pointer is replaced by LocalFree's result, so a non-zero value afterwards
                // means the block was not released.
                messagePtr = LocalFreeImport(messagePtr);
                if (messagePtr != IntPtr.Zero)
                {
                    RaiseInteropException(null, "LocalFreeImport failed to release memory allocated by FormatMessage.");
                }
            }
            else
            {
                RaiseInteropException(null, "FormatMessage failed to convert an error code to a system error message.");
            }

            InteropException interopEx = new InteropException(message, errorCode, errorCode.ToString(), description);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.InteropException, interopEx);

            OnErrorOccured(sender, args);
        }

        /// <summary>
        /// Reads the error saved by the most recent P/Invoke declared with SetLastError = true, so
        /// it must run straight after the failing call, before another P/Invoke overwrites it.
        /// </summary>
        internal static void RaiseInteropException(object sender, string description)
        {
            int errorCode;
            errorCode = Marshal.GetLastWin32Error();

            RaiseInteropException(sender, description, (Win32.Enums.ERROR)errorCode);
        }

        internal static void RaiseJobException(PrintJob sender, string message)
        {
            JobException jobEx = new JobException(sender, message);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.JobException, jobEx);

            OnErrorOccured(sender, args);
        }

        internal static void RaiseUnknownException(object sender, string message, Exception inner)
        {
            UnknownException unknownEx = new UnknownException(message, inner);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.UnknownException, unknownEx);

            OnErrorOccured(sender, args);
        }

        internal static void RaisePrintQueueException(PrintQueue sender, string message)
        {
            PrintQueueException queueEx = new PrintQueueException(sender, message);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.QueueException, queueEx);

            OnErrorOccured(sender, args);
        }

        /// <summary>
        /// For failures not tied to a queue instance, handlers receive a null sender; the server
        /// overload below works the same way.
        /// </summary>
        internal static void RaisePrintQueueException(string message)
        {
            PrintQueueException queueEx = new PrintQueueException(message);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.QueueException, queueEx);

            OnErrorOccured(null, args);
        }

        internal static void RaisePrintServerException(PrintServer sender, string message)
        {
            PrintServerException serverEx = new PrintServerException(sender, message);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.ServerException, serverEx);

            OnErrorOccured(sender, args);
        }

        internal static void RaisePrintServerException(string message)
        {
            PrintServerException serverEx = new PrintServerException(message);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.ServerException, serverEx);

            OnErrorOccured(null, args);
        }

        internal static void RaisePrinterWaitHandleException(PrinterWaitHandle sender, string message)
        {
            PrinterWaitHandleException waitEx = new PrinterWaitHandleException(sender, message);

            ErrorOccuredEventArgs args = new ErrorOccuredEventArgs(ErrorOccuredEventArgs.ExceptionTypes.WaitHandleException, waitEx);

            OnErrorOccured(sender, args);
        }

        #endregion
    }

    /// <summary>
    /// Carries one raised exception and its category to ErrorOccured handlers; both are fixed at
    /// construction, and Handled is the only value a handler can change.
    /// </summary>
    public class ErrorOccuredEventArgs
    {
        #region ExceptionTypes Enum

        /// <summary>
        /// One category per exception class; the Raise methods pick the value that matches the
        /// exception they build.
        /// </summary>
        public enum ExceptionTypes : int
        {
            PrinterHandleException = 0,
            InteropException = 1,
            JobException = 2,
            QueueException = 3,
            ServerException = 4,
            WaitHandleException = 5,
            UnknownException = 6
        }

        #endregion

        #region Instance Variables

        private ExceptionTypes _type;
        private PrintSystemLibraryExceptionBase _exception;
        private bool _handled;

        #endregion

        #region Constructors

        public ErrorOccuredEventArgs(ExceptionTypes type, PrintSystemLibraryExceptionBase exception)
        {
            ExceptionType = type;
            Exception = exception;
        }

        #endregion

        #region Properties

        public ExceptionTypes ExceptionType
        {
            get { return _type; }
            private set { _type = value; }
        }

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }

        public PrintSystemLibraryExceptionBase Exception
        {
            get { return _exception; }
            private set { _exception = value; }
        }

        #endregion
    }
}
