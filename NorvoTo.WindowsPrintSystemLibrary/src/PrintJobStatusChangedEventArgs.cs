/*
 * Event data for a print job status change, holding either a status text or a status value, since
 * each constructor fills only one of them.
 */
using System;

using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary {
  public class PrintJobStatusChangedEventArgs : EventArgs {
    private string _statusString;
    private PrintJobStatus? _status;

    public string StatusString { get { return _statusString; } }

    public PrintJobStatus? Status { get { return _status; } }

    public PrintJobStatusChangedEventArgs(string statusString) {
      _statusString = statusString;
    }

    /// <summary>
    /// The native status flags are cast to the library's own enum, so a null status stays null.
    /// </summary>
    public PrintJobStatusChangedEventArgs(JOB_STATUS? status) {
      this._status = (PrintJobStatus?)status;
    }
  }
}
