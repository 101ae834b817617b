/*
 * Exception of this library that carries the print job it concerns, alongside the message text.
 */
using System.Security;
using System.Security.Permissions;

namespace NorvoTo.WindowsPrintSystemLibrary {
  public class JobException : PrintSystemLibraryExceptionBase {
    private PrintJob _job;

    public PrintJob Job { get { return _job; } private set { _job = value; } }

    public JobException(PrintJob job, string message) : base(message) {
      this.Job = job;
    }
  }
}
