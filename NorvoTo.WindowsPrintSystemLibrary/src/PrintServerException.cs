/*
 * Internal exception tied to a print server, holding the server with the message; the message-only
 * constructor leaves PrintServer null.
 */
namespace NorvoTo.WindowsPrintSystemLibrary {
  internal class PrintServerException : PrintSystemLibraryExceptionBase {
    private PrintServer _printServer;

    public PrintServer PrintServer { get { return _printServer; } }

    public PrintServerException(PrintServer server, string message) : base(message) {
      _printServer = server;
    }

    public PrintServerException(string message) : base(message) {
      // This constructor is simply provided for completeness
    }
  }
}
