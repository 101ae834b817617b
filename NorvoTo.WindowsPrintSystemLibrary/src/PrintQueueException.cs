/*
 * Exception carrying the print queue it concerns; the message-only constructor leaves PrintQueue
 * null.
 */
namespace NorvoTo.WindowsPrintSystemLibrary {
  public class PrintQueueException : PrintSystemLibraryExceptionBase {
    private PrintQueue _queue;

    public PrintQueue PrintQueue { get { return _queue; } }

    public PrintQueueException(PrintQueue queue, string message) : base(message) {
      this._queue = queue;
    }

    public PrintQueueException(string message) : base(message) { }
  }
}
