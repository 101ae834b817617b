/*
 * Event data a printer wait handle passes when it fires: the change flags from the notification
 * call and the decoded notification entries, which are null when none arrived.
 */
using System;

using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Structures;

namespace NorvoTo.WindowsPrintSystemLibrary {
  internal class WaitHandleEventArgs : EventArgs {
    private PRINTER_CHANGE _changes;
    private NotificationField[] _notifications;

    public PRINTER_CHANGE Changes { get { return _changes; } }

    public NotificationField[] Notifications { get { return _notifications; } }

    public WaitHandleEventArgs(PRINTER_CHANGE changes, NotificationField[] notifications) {
      _changes = changes;
      _notifications = notifications;
    }
  }
}
