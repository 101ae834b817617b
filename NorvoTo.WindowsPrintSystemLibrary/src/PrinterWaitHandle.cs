/*
 * Watches a printer through the spooler's change notification and raises ChangeDetected with the
 * decoded notification data. The constructors obtain a printer handle by name and ask
 * FindFirstPrinterChangeNotification for a notification handle, which is placed inside a
 * ManualResetEvent so the thread pool can wait on it with a one-shot registration. On each signal,
 * NotificationCallback reads the change flags and the notify block under a lock on this object,
 * registers the wait again, then walks the native PRINTER_NOTIFY_INFO block by byte offsets into
 * typed printer and job notifications. Close takes the same lock, unregisters the wait and closes
 * the notification and printer handles.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Structures;

namespace NorvoTo.WindowsPrintSystemLibrary {
  internal class PrinterWaitHandle {
    /// <summary>
    /// Handle looked up from the passed handle's name; Close closes it once the notification is
    /// closed or was never valid, but leaves it open when closing the notification fails.
    /// </summary>
    private PrinterHandle _printerHandle;
    /// <summary>
    /// Given only to FindFirstPrinterChangeNotification, never to FindNext, and null in the
    /// two-argument constructor.
    /// </summary>
    private PRINTER_NOTIFY_OPTIONS _options;
    /// <summary>
    /// Change flags passed to FindFirstPrinterChangeNotification; FindNext reports which of them
    /// fired.
    /// </summary>
    private PRINTER_CHANGE _changes;
    /// <summary>
    /// One-shot thread pool registration; the callback replaces it with a fresh one on every
    /// signal, so Close unregisters only the latest.
    /// </summary>
    private RegisteredWaitHandle _registeredHandle;
    /// <summary>
    /// Its own handle is replaced by the notification handle, so waiting on this event waits on the
    /// spooler's signal.
    /// </summary>
    private ManualResetEvent _resetEvent;
    /// <summary>
    /// Raw notification handle; zero or -1 counts as invalid, and Close sets it to zero after a
    /// successful close.
    /// </summary>
    private IntPtr _waitHandle;

    [DllImport("winspool.drv", EntryPoint = "FindFirstPrinterChangeNotification", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr FindFirstPrinterChangeNotificationImport(IntPtr hPrinter, PRINTER_CHANGE fdwFlags, uint fdwOptions, PRINTER_NOTIFY_OPTIONS pPrinterNotifyOptions);

    [DllImport("winspool.drv", EntryPoint = "FindClosePrinterChangeNotification", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    private static extern bool FindClosePrinterChangeNotificationImport(IntPtr hChange);

    /// <summary>
    /// The callback passes null options, and the returned block has to be released with
    /// FreePrinterNotifyInfo.
    /// </summary>
    [DllImport("winspool.drv", EntryPoint = "FindNextPrinterChangeNotification", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    private static extern bool FindNextPrinterChangeNotificationImport(IntPtr hChange, out PRINTER_CHANGE pdwChange, PRINTER_NOTIFY_OPTIONS pPrinterNotifyOptions, out IntPtr ppPrinterNotifyInfo);

    [DllImport("winspool.drv", EntryPoint = "FreePrinterNotifyInfo", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    private static extern Boolean FreePrinterNotifyInfoImport(IntPtr pPrinterNotifyInfo);

    /// <summary>
    /// Checks both zero and -1 because FindFirstPrinterChangeNotification reports failure with
    /// INVALID_HANDLE_VALUE, which is -1.
    /// </summary>
    public bool IsInvalid {
      get {
        if (_waitHandle == IntPtr.Zero || (int)_waitHandle == -1) return true;
        return false;
      }
    }

    /// <summary>
    /// The wait is registered before the constructor returns, so a change signalled before
    /// ChangeDetected has a handler is read, decoded and then dropped by OnChangeDetected.
    /// </summary>
    internal PrinterWaitHandle(PrinterHandle printerHandle, PRINTER_CHANGE changes, PRINTER_NOTIFY_OPTIONS options) {
      _printerHandle = PrinterHandle.GetPrinterHandle(printerHandle.Name);
      _changes = changes;
      _options = options;

      RegisterWaitHandle();
    }

    /// <summary>
    /// Same as the other constructor but with null options, so only the change flags are requested.
    /// </summary>
    internal PrinterWaitHandle(PrinterHandle printerHandle, PRINTER_CHANGE changes) {
      _printerHandle = PrinterHandle.GetPrinterHandle(printerHandle.Name);
      _changes = changes;
      _options = null;

      RegisterWaitHandle();
    }

    /// <summary>
    /// If RaiseInteropException returns instead of throwing, the event and registration stay null;
    /// Close then skips the unregister, finds the handle invalid and only closes the printer
    /// handle.
    /// </summary>
    private void RegisterWaitHandle() {
      _waitHandle = FindFirstPrinterChangeNotificationImport(_printerHandle.Handle, _changes, 0, _options);

      if (IsInvalid) {
        ErrorManager.RaiseInteropException(this, "A wait handle could not be created.");
        return;
      }
      // Created unsignalled; the SafeWaitHandle is built with ownsHandle true, so disposing the
      // event would close the notification handle too, which Close prevents by marking it invalid
      // first.
      _resetEvent = new ManualResetEvent(false);
      _resetEvent.SafeWaitHandle = new SafeWaitHandle(_waitHandle, true);
      // A timeout of -1 waits forever and executeOnlyOnce true runs the callback once per
      // registration; the callback registers again itself. The state argument is not read by the
      // callback.
      _registeredHandle = ThreadPool.RegisterWaitForSingleObject(_resetEvent, NotificationCallback, _resetEvent, -1, true);
    }

    /// <summary>
    /// Returns true when nothing is left to release: the handle was already invalid, or Close
    /// managed to close it.
    /// </summary>
    protected bool ReleaseHandle() {
      if (IsInvalid) return true;
      // Close releases the notification and the event and then marks the handle invalid, so it
      // is still valid only if FindClose failed.
      Close();
      return IsInvalid;
    }

    /// <summary>
    /// Runs on a thread pool thread; with the infinite timeout used at registration, timedOut stays
    /// false.
    /// </summary>
    private void NotificationCallback(object state, bool timedOut) {
      if (timedOut) return;

      // Filled under the lock and decoded after it, so the lock covers only the native calls and
      // the re-registration.
      PRINTER_CHANGE changes = 0;
      IntPtr info = IntPtr.Zero;
      // Close takes the same lock, so the handle is not closed while it is read and registered.
      lock (this) {
        if (IsInvalid) {
          // A callback that was waiting on the lock while Close ran sees the zeroed handle here
          // and stops.
          ErrorManager.RaisePrinterWaitHandleException(this, "The wait handle was invalidated before the registered wait handle.");
          return;
        }

        // When this fails the wait is not registered again, so the object receives no further
        // callbacks.
        if (!FindNextPrinterChangeNotificationImport(_waitHandle, out changes, null, out info)) {
          ErrorManager.RaiseInteropException(this, "A call to FindNextPrinterChangeNotification failed after a wait handle was triggered.");
          return;
        }
        // Registered again only once the handle is reset, so this change does not start a second
        // callback; a change arriving from now on signals the handle again and is not missed.
        _registeredHandle = ThreadPool.RegisterWaitForSingleObject(_resetEvent, NotificationCallback, _resetEvent, -1, true);
      }

      // Stays null when FindNext returned no block or the block's count is zero or less.
      NotificationField[] notifications = null;

      if (info != IntPtr.Zero) {
        // PRINTER_NOTIFY_INFO layout: Version, Flags and Count as three 4-byte fields, so Count is
        // at offset 8. The array begins at 12, or at 16 in a 64-bit process, where its entries
        // hold a pointer and are aligned to 8 bytes.
        int count = Marshal.ReadInt32(info, 8);
        if (count > 0) notifications = new NotificationField[count];
        // Example: with info at 0x1000 the array starts at 0x1010 in a 64-bit process and at
        // 0x100C in a 32-bit one.
        IntPtr pInfoData = new IntPtr(info.ToInt64() + (IntPtr.Size == 8 ? 16 : 12));
        PrinterNotificationType type;
        int jobID;
        ushort field;
        IntPtr pData;

        for (int i = 0; i < count; i++) {
          // Each PRINTER_NOTIFY_INFO_DATA is Type 2, Field 2, Reserved 4, Id 4, then a union of two
          // 4-byte values or cbBuf and pBuf: 20 bytes with 32-bit pointers, while in a 64-bit
          // process the union is aligned to 8 and pBuf is 8 bytes, giving 32.
          int infoOffset = (IntPtr.Size == 8 ? 32 : 20) * i;
          // Example: entry i = 2 starts 64 bytes past the array in a 64-bit process and 40 bytes
          // past it in a 32-bit one.
          IntPtr pStruct = new IntPtr(pInfoData.ToInt64() + infoOffset);
          // The union begins at offset 12, or 16 in a 64-bit process; numeric values are read
          // from its first 4 bytes.
          IntPtr pDataFieldOffset = new IntPtr(pStruct.ToInt64() + (IntPtr.Size == 8 ? 16 : 12));
          // In the union's pointer form, cbBuf comes first and pBuf follows at the pointer's
          // alignment, 4 or 8 bytes on.
          pData = Marshal.ReadIntPtr(new IntPtr(pDataFieldOffset.ToInt64() + IntPtr.Size));

          // Type is the first 2-byte member. pData above is read for every entry but only string
          // and structure fields use it; numeric fields read the union's first 4 bytes.
          type = (PrinterNotificationType)(ushort)Marshal.ReadInt16(pStruct);
          if (type == PrinterNotificationType.PRINTER_NOTIFY_TYPE) {
            field = (ushort)Marshal.ReadInt16(pStruct, 2);
            PRINTER_NOTIFY_FIELD printerfield = (PRINTER_NOTIFY_FIELD)field;
            // A field with no case here leaves its slot in notifications null, so handlers must
            // allow null entries; OBJECT_GUID and SECURITY_DESCRIPTOR are reported with a null
            // value.
            switch (printerfield) {
              case PRINTER_NOTIFY_FIELD.ATTRIBUTES:
                notifications[i] = new PrinterNotification<PRINTER_ATTRIBUTE>(printerfield, (PRINTER_ATTRIBUTE)Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.AVERAGE_PPM:
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.CJOBS:
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.COMMENT:
                // String fields point to a null-terminated string at pBuf; PtrToStringAuto reads
                // it with the platform's default character set, as CharSet.Auto does on the
                // imports.
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.DATATYPE:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.DEFAULT_PRIORITY:
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.DEVMODE:
                // PtrToStructure copies the DEVMODE into a managed value, so it stays usable after
                // the block is freed below.
                notifications[i] = new PrinterNotification<DEVMODE>(printerfield, (DEVMODE)Marshal.PtrToStructure(pData, typeof(DEVMODE)));
                break;
              case PRINTER_NOTIFY_FIELD.DRIVER_NAME:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.LOCATION:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.OBJECT_GUID:
                notifications[i] = new PrinterNotification<object>(printerfield, null);
                break;
              case PRINTER_NOTIFY_FIELD.PARAMETERS:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.PORT_NAME:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.PRINT_PROCESSOR:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.PRINTER_NAME:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.PRIORITY:
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.SECURITY_DESCRIPTOR:
                notifications[i] = new PrinterNotification<object>(printerfield, null);
                break;
              case PRINTER_NOTIFY_FIELD.SEPFILE:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.SHARE_NAME:
                notifications[i] = new PrinterNotification<string>(printerfield, Marshal.PtrToStringAuto(pData));
                break;
              case PRINTER_NOTIFY_FIELD.START_TIME:
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.STATUS:
                // Printer status stays a raw int, while the job STATUS field below is cast to
                // JOB_STATUS.
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
              case PRINTER_NOTIFY_FIELD.UNTIL_TIME:
                notifications[i] = new PrinterNotification<int>(printerfield, Marshal.ReadInt32(pDataFieldOffset));
                break;
            }
          } else if (type == PrinterNotificationType.JOB_NOTIFY_TYPE) {
            // Offset 8 is the Id member, the job id.
            jobID = Marshal.ReadInt32(pStruct, 8);
            // Field is read the same way as for printers, at offset 2, but mapped to the job field
            // enum.
            field = (ushort)Marshal.ReadInt16(pStruct, 2);
            JOB_NOTIFY_FIELD jobfield = (JOB_NOTIFY_FIELD)field;
            // As for printers, job fields with no case leave a null slot; entries whose type is
            // neither printer nor job do too.
            switch (jobfield) {
              case JOB_NOTIFY_FIELD.BYTES_PRINTED:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.DATATYPE:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.DEVMODE:
                notifications[i] = new JobNotification<DEVMODE>(jobfield, (DEVMODE)Marshal.PtrToStructure(pData, typeof(DEVMODE)), jobID);
                break;
              case JOB_NOTIFY_FIELD.DOCUMENT:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.DRIVER_NAME:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.MACHINE_NAME:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.NOTIFY_NAME:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.PAGES_PRINTED:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.PARAMETERS:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.PORT_NAME:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.POSITION:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.PRINT_PROCESSOR:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.PRINTER_NAME:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.PRIORITY:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.START_TIME:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.STATUS:
                // Cast to JOB_STATUS, the type PrintJobStatusChangedEventArgs accepts and converts
                // to PrintJobStatus.
                notifications[i] = new JobNotification<JOB_STATUS>(jobfield, (JOB_STATUS)Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.STATUS_STRING:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
              case JOB_NOTIFY_FIELD.SUBMITTED:
                // pBuf points to a SYSTEMTIME, copied into a managed value before the block is
                // freed.
                notifications[i] = new JobNotification<SYSTEMTIME>(jobfield, (SYSTEMTIME)Marshal.PtrToStructure(pData, typeof(SYSTEMTIME)), jobID);
                break;
              case JOB_NOTIFY_FIELD.TIME:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.TOTAL_BYTES:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.TOTAL_PAGES:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.UNTIL_TIME:
                notifications[i] = new JobNotification<int>(jobfield, Marshal.ReadInt32(pDataFieldOffset), jobID);
                break;
              case JOB_NOTIFY_FIELD.USER_NAME:
                notifications[i] = new JobNotification<string>(jobfield, Marshal.PtrToStringAuto(pData), jobID);
                break;
            }
          }
        }

        // Freed after every value has been copied into managed objects; info is cleared so the
        // pointer is not used again.
        FreePrinterNotifyInfoImport(info); info = IntPtr.Zero;
      }

      // Raised outside the lock and after the next wait is registered, so a later change can start
      // another callback while handlers for this one still run.
      WaitHandleEventArgs args = new WaitHandleEventArgs(changes, notifications);
      OnChangeDetected(args);
    }

    protected void OnChangeDetected(WaitHandleEventArgs e) {
      if (ChangeDetected != null)
        ChangeDetected(this, e);
    }

    /// <summary>
    /// Handlers run on thread pool threads, not on the thread that created the object.
    /// </summary>
    public event EventHandler<WaitHandleEventArgs> ChangeDetected;

    public void Close() {
      // The lock waits for a callback that is reading the handle and registering again; then the
      // wait is unregistered so no callback starts on a handle that is about to be closed.
      lock (this) {
        // _registeredHandle is null only when registration never happened, since the callback
        // replaces it and never clears it.
        if (_registeredHandle != null) _registeredHandle.Unregister(_resetEvent);
        // The printer handle the constructor opened is closed too, once the notification is.
        if (IsInvalid) { _printerHandle.Close(); return; }

        if (FindClosePrinterChangeNotificationImport(_waitHandle)) {
          // The SafeWaitHandle would otherwise close the notification handle again when the event
          // is closed, after FindClose already closed it.
          _resetEvent.SafeWaitHandle.SetHandleAsInvalid();
          _resetEvent.Close();
          // Marked invalid, so a second Close or a late callback does not use the closed handle.
          _waitHandle = IntPtr.Zero;
          _printerHandle.Close();
          return;
        }  else {
          // On failure _waitHandle stays set and the printer handle stays open, which is why
          // ReleaseHandle then returns false.
          ErrorManager.RaiseInteropException(this, "Could not release a change object");
          return;
        }
      }
    }
  }
}
