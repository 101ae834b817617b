/*
 * Exception that keeps the printer wait handle it concerns; the handle is visible only inside the
 * library, so outside callers see just the message.
 */
using System.Security;
using System.Security.Permissions;

namespace NorvoTo.WindowsPrintSystemLibrary {
  public class PrinterWaitHandleException : PrintSystemLibraryExceptionBase {
    private PrinterWaitHandle _waitHandle;

    internal PrinterWaitHandle WaitHandle { get { return _waitHandle; } }

    internal PrinterWaitHandleException(PrinterWaitHandle waitHandle, string message) : base(message) {
      this._waitHandle = waitHandle;
    }
  }
}
