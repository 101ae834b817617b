/*
 * Starts and stops a PrinterWaitHandle for each registered printer change subscription. Each
 * MonitorCreateParams entry maps to a wait handle, and null means the entry is not running.
 * MonitorAsync creates handles for stopped entries and attaches the stored handler.
 * CancelMonitorAsync closes the handles and resets the entries to null, so entries can be started
 * and stopped again and again.
 */
using System;
using System.Collections.Generic;

using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Structures;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    public class MonitorableObject
    {
        /// <summary>
        /// Bundles what a PrinterWaitHandle needs: the printer handle, the change flags and notify
        /// options, and the handler to attach.
        /// </summary>
        internal class MonitorCreateParams
        {
            private PRINTER_NOTIFY_OPTIONS _options;
            private PRINTER_CHANGE _changes;
            private PrinterHandle _handle;
            private EventHandler<WaitHandleEventArgs> _eventHandler;

            internal PRINTER_NOTIFY_OPTIONS Options { get { return _options; } }
            internal PRINTER_CHANGE Changes { get { return _changes; } }
            internal PrinterHandle Handle { get { return _handle; } }
            internal EventHandler<WaitHandleEventArgs> EventHandler { get { return _eventHandler; } }

            internal MonitorCreateParams(PrinterHandle handle, PRINTER_CHANGE changes, PRINTER_NOTIFY_OPTIONS options, EventHandler<WaitHandleEventArgs> eventHandler)
            {
                _handle = handle;
                _changes = changes;
                _options = options;
                _eventHandler = eventHandler;
            }
        }



        #region Instance Variables

        /// <summary>
        /// Keys compare by reference, since MonitorCreateParams does not override equality.
        /// </summary>
        private Dictionary<MonitorCreateParams, PrinterWaitHandle> _monitors;

        #endregion

        #region Properties

        private Dictionary<MonitorCreateParams, PrinterWaitHandle> Monitors
        {
            get
            {
                if (_monitors == null)
                {
                    _monitors = new Dictionary<MonitorCreateParams, PrinterWaitHandle>();
                }

                return _monitors;
            }

            set
            {
                _monitors = value;
            }
        }

        #endregion

        #region Constructors

        internal MonitorableObject(IEnumerable<MonitorCreateParams> monitors)
        {
            AddMonitor(monitors);
        }

        public MonitorableObject()
        {
        }

        #endregion

        internal void AddMonitor(MonitorCreateParams monitor)
        {
            // Dictionary.Add throws ArgumentException if this same instance is already registered.
            Monitors.Add(monitor, null);
        }

        internal void AddMonitor(IEnumerable<MonitorCreateParams> monitors)
        {
            foreach (MonitorCreateParams monitor in monitors)
            {
                Monitors.Add(monitor, null);
            }
        }

        public void MonitorAsync()
        {
            List<MonitorCreateParams> keys = new List<MonitorCreateParams>();
            // Keys are copied into a list so the loop does not enumerate the dictionary while
            // assigning to it.
            keys.AddRange(Monitors.Keys);

            foreach (MonitorCreateParams part in keys)
            {
                if (Monitors[part] == null)
                {
                    // Entries that are already non-null were skipped above, so repeated calls only
                    // start stopped entries.
                    PrinterWaitHandle monitor = new PrinterWaitHandle(part.Handle, part.Changes, part.Options);
                    monitor.ChangeDetected += part.EventHandler;
                    Monitors[part] = monitor;

                    // The handle is stored before this check, so an invalid one counts as running
                    // and CancelMonitorAsync will close it. If no handler sets Handled, the
                    // exception ends the loop and later entries stay unstarted.
                    if (monitor.IsInvalid)
                    {
                        ErrorManager.RaisePrinterWaitHandleException(monitor, "Monitor was created with an invalid handle");
                    }
                }
            }
        }

        public void CancelMonitorAsync()
        {
            List<MonitorCreateParams> keys = new List<MonitorCreateParams>();
            keys.AddRange(Monitors.Keys);

            foreach (MonitorCreateParams key in keys)
            {
                if (Monitors[key] != null)
                {
                    Monitors[key].Close();
                    // Resetting to null lets a later MonitorAsync create a fresh wait handle for
                    // this entry.
                    Monitors[key] = null;
                }
            }
        }
    }
}
