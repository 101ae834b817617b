/*
 * Caches the state of one spooler job as properties and keeps them in step with the Windows print
 * spooler. Each private setter ORs a flag into ValidFields, so callers can tell values filled by a
 * refresh apart from the initial defaults. A constructor resolves the printer handle, registers
 * the instance in the static Jobs table under its job ID, and attaches a status monitor whose
 * callback raises StatusChanged. Refresh picks a level and calls RefreshMinimal or
 * RefreshDetailed. These fetch a JOB_INFO_1 or JOB_INFO_2 through FillJobInfo's two-call GetJob
 * sequence and pass it to the matching SetFields overload. IssueCommand sends a control code
 * through SetJob.
 */
using System;
using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Structures;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Handles a printer job on a local or remote printer.
    /// </summary>
	public partial class PrintJob : MonitorableObject
	{
        #region "Fields"

        #region "Backing Field"

        /// <summary>
        /// Handle of the printer that owns this job. The refresh methods check its IsValid before
        /// fetching, and the refreshes, the status monitor and IssueCommand all pass it to the
        /// spooler.
        /// </summary>
        private PrinterHandle _printerHandle;
        /// <summary>
        /// Bit mask of the Fields members whose properties hold fetched data. Setters only ever add
        /// bits. It is reset to Fields.Clear only in RefreshMinimal or RefreshDetailed when they
        /// are called with clear set to true.
        /// </summary>
        private Fields _fields;
        /// <summary>
        /// These initial values (portrait, spooler N-up, scale 100, and the enum defaults below)
        /// are what the getters report until a refresh overwrites them, so a caller must test
        /// ValidFields before trusting any of them.
        /// </summary>
        private Boolean _portraitOrientation = true;
        private Boolean _color;
        private Boolean _collate;
        private Boolean _spoolerNup = true;
        private Int32 _scale = 100;
        private Int32 _copies;
        private Int32 _yResolution;
        private Int32 _xResolution;
        private Int32 _driverVersion;
        private Int32 _startTime;
        private Int32 _size;
        private Int32 _position;
        private Int32 _untilTime;
        private Int32 _totalPages;
        private Int32 _jobId;
        private Int32 _priority;
        private Int32 _pagesPrinted;
        private Int32 _nextJobId;
        /// <summary>
        /// The paper source, quality, duplex, TrueType, ICM, media and dither defaults stay in
        /// place whenever the DEVMODE read by a detailed refresh leaves the matching dmFields bit
        /// unset.
        /// </summary>
        private PrintJobPaperBin _paperSource = PrintJobPaperBin.Automatic;
        private PrintJobQuality _printQuality = PrintJobQuality.High;
        private PrintJobDuplexType _duplex = PrintJobDuplexType.Simplex;
        private PrintJobTrueTypeOptions _trueTypeOption = PrintJobTrueTypeOptions.Download_Outline;
        private PrintJobICMIntent _icmIntent = PrintJobICMIntent.AbsoluteColorMetric;
        private PrintJobICMMethod _icmMethod = PrintJobICMMethod.Disabled;
        private PrintJobMediaType _mediaType = PrintJobMediaType.Standard;
        private PrintJobDitherType _ditherType = PrintJobDitherType.None;
        /// <summary>
        /// Status reads as Error before the first refresh. SetFields replaces it by rebuilding the
        /// flags from zero.
        /// </summary>
        private PrintJobStatus _status = PrintJobStatus.Error;
        private PaperType _paper;
        /// <summary>
        /// Before any refresh, Submitted reads as DateTime.MinValue and ElapsedTime as zero.
        /// </summary>
        private DateTime _submitted = DateTime.MinValue;
        private TimeSpan _elapsedTime = TimeSpan.Zero;
        /// <summary>
        /// Every string starts empty, and the setters below turn null into String.Empty, so the
        /// string properties never return null.
        /// </summary>
        private String _printerName = String.Empty;
        private String _machineName = String.Empty;
        private String _userName = String.Empty;
        private String _documentName = String.Empty;
        private String _datatype = String.Empty;
        private String _notifyName = String.Empty;
        private String _printProcessor = String.Empty;
        private String _parameters = String.Empty;
        private String _driverName = String.Empty;
        private String _statusString = String.Empty;
        private String _deviceName = String.Empty;
        #endregion "Backing Field"

        #region "Properties"

        private PrinterHandle PrinterHandle
        {
            get { return _printerHandle; }
            set
            {
                _printerHandle = value;
            }
        }

        /// <summary>
        /// Tells which properties hold fetched values. Example: after Refresh(RefreshLevel.Minimal)
        /// the mask is cleared, and SetFields(JOB_INFO_1) then sets Datatype, DocumentName,
        /// MachineName, PagesPrinted, Position, PrinterName, Priority, Status, TotalPages, UserName
        /// and Submitted. StatusString is added only when the spooler sent non-blank text, and
        /// device settings such as Copies stay unset.
        /// </summary>
        public PrintJob.Fields ValidFields
        {
            get { return _fields; }
            // Whole-mask replacement happens only in the two refresh methods. Every property
            // setter adds to the mask instead.
            private set { _fields = value; }
        }

        #region "Information"

        /// <summary>
        /// Every property in this region follows one pattern. The getter returns the backing field,
        /// and the private setter ORs the property's flag into ValidFields before storing.
        /// Assigning the value already held therefore still marks the property as fetched.
        /// </summary>
        public Boolean PortraitOrientation
        {
            get { return _portraitOrientation; }
            private set
            {
                ValidFields |= Fields.PortraitOrientation;
                _portraitOrientation = value;
            }
        }

        public Boolean Color
        {
            get { return _color; }
            private set
            {
                ValidFields |= Fields.Color;
                _color = value;
            }
        }

        public Boolean Collate
        {
            get { return _collate; }
            private set
            {
                ValidFields |= Fields.Collate;
                _collate = value;
            }
        }

        public Boolean SpoolerNup
        {
            get { return _spoolerNup; }
            private set
            {
                ValidFields |= Fields.SpoolerNup;
                _spoolerNup = value;
            }
        }

        public Int32 Scale
        {
            get { return _scale; }
            private set
            {
                ValidFields |= Fields.Scale;
                _scale = value;
            }
        }

        public Int32 Copies
        {
            get { return _copies; }
            private set
            {
                ValidFields |= Fields.Copies;
                _copies = value;
            }
        }

        /// <summary>
        /// Gets the driver version of the print job.
        /// </summary>
        public Int32 DriverVersion
        {
            get { return _driverVersion; }
            private set
            {
                ValidFields |= Fields.DriverVersion;
                _driverVersion = value;
            }
        }

        public Int32 YResolution
        {
            get { return _yResolution; }
            private set
            {
                ValidFields |= Fields.YResolution;
                _yResolution = value;
            }
        }

        /// <summary>
        /// JobId has no Fields member, so setting it never touches ValidFields. Only the
        /// constructors assign it. It is the key in the Jobs table and the filter used for status
        /// notifications.
        /// </summary>
        public Int32 JobId
        {
            get { return _jobId; }
             private set { _jobId = value; }
        }

        public Int32 NextJobId
        {
            get { return _nextJobId; }
            private set
            {
                ValidFields |= NorvoTo.WindowsPrintSystemLibrary.PrintJob.Fields.NextJobId;
                _nextJobId = value;
            }
        }

        public Int32 XResolution
        {
            get { return _xResolution; }
            private set
            {
                ValidFields |= Fields.XResolution;
                _xResolution = value;
            }
        }

        public Int32 Priority
        {
            get { return _priority; }
            private set
            {
                ValidFields |= Fields.Priority;
                _priority = value;
            }
        }

        public Int32 Position
        {
            get { return _position; }
            private set
            {
                ValidFields |= Fields.Position;
                _position = value;
            }
        }

        public Int32 StartTime
        {
            get { return _startTime; }
            private set
            {
                ValidFields |= Fields.StartTime;
                _startTime = value;
            }
        }

        public Int32 UntilTime
        {
            get { return _untilTime; }
            private set
            {
                ValidFields |= Fields.UntilTime;
                _untilTime = value;
            }
        }

        public Int32 TotalPages
        {
            get { return _totalPages; }
            private set
            {
                ValidFields |= Fields.TotalPages;
                _totalPages = value;
            }
        }

        public Int32 Size
        {
            get { return _size; }
            private set
            {
                ValidFields |= Fields.Size;
                _size = value;
            }
        }

        public Int32 PagesPrinted
        {
            get { return _pagesPrinted; }
            private set
            {
                ValidFields |= Fields.PagesPrinted;
                _pagesPrinted = value;
            }
        }

        public PrintJobPaperBin PaperSource
        {
            get { return _paperSource; }
            private set
            {
                ValidFields |= Fields.PaperSource;
                _paperSource = value;
            }
        }

        public PrintJobQuality PrintQuality
        {
            get { return _printQuality; }
            private set
            {
                ValidFields |= Fields.PrintQuality;
                _printQuality = value;
            }
        }

        public PrintJobDuplexType Duplex
        {
            get { return _duplex; }
            private set
            {
                ValidFields |= Fields.Duplex;
                _duplex = value;
            }
        }

        public PrintJobTrueTypeOptions TrueTypeOption
        {
            get { return _trueTypeOption; }
            private set
            {
                ValidFields |= Fields.TrueTypeOption;
                _trueTypeOption = value;
            }
        }

        public PrintJobICMMethod ICMMethod
        {
            get { return _icmMethod; }
            private set
            {
                ValidFields |= Fields.ICMMethod;
                _icmMethod = value;
            }
        }

        public PrintJobICMIntent ICMIntent
        {
            get { return _icmIntent; }
            private set
            {
                ValidFields |= Fields.ICMIntent;
                _icmIntent = value;
            }
        }

        public PrintJobMediaType MediaType
        {
            get { return _mediaType; }
            private set
            {
                ValidFields |= Fields.MediaType;
                _mediaType = value;
            }
        }

        public PrintJobDitherType DitherType
        {
            get { return _ditherType; }
            private set
            {
                ValidFields |= Fields.DitherType;
                _ditherType = value;
            }
        }

        public PrintJobStatus Status
        {
            get { return _status; }
            private set
            {
                ValidFields |= NorvoTo.WindowsPrintSystemLibrary.PrintJob.Fields.Status;
                _status = value;
            }
        }

        public PaperType Paper
        {
            get { return _paper; }
            private set
            {
                ValidFields |= NorvoTo.WindowsPrintSystemLibrary.PrintJob.Fields.Paper;
                _paper = value;
            }
        }

        /// <summary>
        /// Gets the date that this job was submitted.
        /// </summary>
        public DateTime Submitted
        {
            get { return _submitted; }
            private set
            {
                ValidFields |= Fields.Submitted;
                _submitted = value;
            }
        }

        /// <summary>
        /// Gets a value indicating how long this job has been printing for.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return _elapsedTime; }
            private set
            {
                ValidFields |= Fields.ElapsedTime;
                _elapsedTime = value;
            }
        }

        /// <summary>
        /// String setters mark the flag first and then store String.Empty for null. A null pointer
        /// from the spooler therefore still counts as a fetched, empty value.
        /// </summary>
        public String DeviceName
        {
            get { return _deviceName; }
            private set
            {
                ValidFields |= Fields.DeviceName;
                if (value == null)
                {
                    _deviceName = String.Empty;
                    return;
                }
                _deviceName = value;
            }
        }

        public String PrinterName
        {
            get { return _printerName; }
            private set
            {
                ValidFields |= Fields.PrinterName;
                if (value == null)
                {
                    _printerName = String.Empty;
                    return;
                }
                _printerName = value;
            }
        }

        public String MachineName
        {
            get { return _machineName; }
            private set
            {
                ValidFields |= Fields.MachineName;
                if (value == null)
                {
                    _machineName = String.Empty;
                    return;
                }
                _machineName = value;
            }
        }

        public String UserName
        {
            get { return _userName; }
            private set
            {
                ValidFields |= Fields.UserName;
                if (value == null)
                {
                    _userName = String.Empty;
                    return;
                }
                _userName = value;
            }
        }

        public String DocumentName
        {
            get { return _documentName; }
            private set
            {
                ValidFields |= Fields.DocumentName;
                if (value == null)
                {
                    _documentName = String.Empty;
                    return;
                }
                _documentName = value;
            }
        }

        public String NotifyName
        {
            get { return _notifyName; }
            private set
            {
                ValidFields |= Fields.NotifyName;
                if (value == null)
                {
                    _notifyName = String.Empty;
                    return;
                }
                _notifyName = value;
            }
        }

        public String Datatype
        {
            get { return _datatype; }
            private set
            {
                ValidFields |= Fields.Datatype;
                if (value == null)
                {
                    _datatype = String.Empty;
                    return;
                }
                _datatype = value;
            }
        }

        public String PrintProcessor
        {
            get { return _printProcessor; }
            private set
            {
                ValidFields |= Fields.PrintProcessor;
                if (value == null)
                {
                    _printProcessor = String.Empty;
                    return;
                }
                _printProcessor = value;
            }
        }

        public String Parameters
        {
            get { return _parameters; }
            private set
            {
                ValidFields |= Fields.Parameters;
                if (value == null)
                {
                    _parameters = String.Empty;
                    return;
                }
                _parameters = value;
            }
        }

        public String DriverName
        {
            get { return _driverName; }
            private set
            {
                ValidFields |= Fields.DriverName;
                if (value == null)
                {
                    _driverName = String.Empty;
                    return;
                }
                _driverName = value;
            }
        }

        public String StatusString
        {
            get { return _statusString; }
            private set
            {
                ValidFields |= Fields.StatusString;
                if (value == null)
                {
                    _statusString = String.Empty;
                    return;
                }
                _statusString = value;
            }
        }

        #endregion "Information"

        #endregion "Properties"

        #endregion "Fields"

        #region "Methods"

        /// <summary>
        /// Initializes a new instance of the PrintJob class.
        /// </summary>
        /// <param name="jobInfo">A JOB_INFO_1 structure that contains
        /// all the information necessary to initialize a 
        /// new instance of the PrintJob class.</param>
        PrintJob(JOB_INFO_1 jobInfo)
        {
            // Only the handle and the JobId are taken from jobInfo, and SetFields is not called. A
            // new job reports defaults with ValidFields clear until Refresh runs, or until the
            // static GetJob<T> applies data to it on a later lookup.
            PrinterHandle = PrinterHandle.GetPrinterHandle(jobInfo.pPrinterName);
            JobId = jobInfo.JobId;
            // Dictionary.Add throws if this JobId is already registered. That is why the static
            // GetJob<T> looks the ID up first and constructs a job only when none is found.
            PrintJob.Jobs.Add(jobInfo.JobId, this);
            AddMonitors();

        }

        /// <summary>
        /// Initializes a new instance of the PrintJob class.
        /// </summary>
        /// <param name="jobInfo">A JOB_INFO_2 structure that contains
        /// all the information necessary to initialize a new instance
        /// of the PrintJob
        /// class.</param>
        PrintJob(JOB_INFO_2 jobInfo)
        {
            // Same steps as the JOB_INFO_1 constructor. The extra level-2 data in jobInfo is not
            // applied here either.
            PrinterHandle = PrinterHandle.GetPrinterHandle(jobInfo.pPrinterName);
            JobId = jobInfo.JobId;
            PrintJob.Jobs.Add(jobInfo.JobId, this);
            AddMonitors();
        }

        /// <summary>
        /// Asks for changes to the job STATUS_STRING and STATUS fields on this job's printer handle
        /// and routes them to statusMonitor_ChangeDetected through the base class AddMonitor. The
        /// callback receives batches that can carry other job IDs, so it filters on JobId itself.
        /// </summary>
        private void AddMonitors()
        {
            Win32.Structures.PRINTER_NOTIFY_OPTIONS notifyOptions = new Win32.Structures.PRINTER_NOTIFY_OPTIONS(new JOB_NOTIFY_FIELD[] 
                { JOB_NOTIFY_FIELD.STATUS_STRING,
                JOB_NOTIFY_FIELD.STATUS
            });

            MonitorCreateParams p = new MonitorCreateParams(PrinterHandle, 0, notifyOptions, statusMonitor_ChangeDetected);
            this.AddMonitor(p);
        }

        /// <summary>
        /// Runs for each batch delivered by the monitor. A first pass looks for a string
        /// STATUS_STRING notification for this job and raises StatusChanged with its text. Only
        /// when none is found does a second pass look for a JOB_STATUS STATUS notification. At most
        /// one event is raised per batch, so a batch holding both reports only the text. The cached
        /// Status and StatusString properties are not changed here; call Refresh to update them.
        /// </summary>
        void statusMonitor_ChangeDetected(object sender, WaitHandleEventArgs e)
        {
            if (e.Notifications != null)
            {
                foreach (JobNotification n in e.Notifications)
                {
                    if (n.JobID == this.JobId)
                    {
                        // The as cast yields null for notifications carrying other value types,
                        // which this pass skips.
                        JobNotification<string> sn = n as JobNotification<string>;
                        if (sn != null)
                        {
                            if (sn.Field == JOB_NOTIFY_FIELD.STATUS_STRING)
                            {
                                PrintJobStatusChangedEventArgs args = new PrintJobStatusChangedEventArgs(sn.Value);
                                this.OnStatusChanged(args);
                                return;
                            }
                        }
                    }
                }

                foreach (JobNotification n in e.Notifications)
                {
                    if (n.JobID == this.JobId)
                    {
                        // Same filtering as the first pass, now for notifications whose value is a
                        // JOB_STATUS.
                        JobNotification<JOB_STATUS> sn = n as JobNotification<JOB_STATUS>;

                        if (sn != null)
                        {
                            if (sn.Field == JOB_NOTIFY_FIELD.STATUS)
                            {
                                // The event carries the raw spooler status value. Unlike
                                // SetFields, no translation into PrintJobStatus flags is made
                                // here.
                                PrintJobStatusChangedEventArgs args = new PrintJobStatusChangedEventArgs((JOB_STATUS?)sn.Value);
                                this.OnStatusChanged(args);
                                return;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// With no subscribers, StatusChanged is null and nothing is raised.
        /// </summary>
        protected void OnStatusChanged(PrintJobStatusChangedEventArgs e)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, e);
            }
        }

        public event EventHandler<PrintJobStatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Calls SetJob at level 0 with no job structure, so only the command is applied. The
        /// PrintJobControl value is cast straight to JOB_CONTROL, which relies on both enums
        /// sharing numeric values. A false return is reported through
        /// ErrorManager.RaiseInteropException with the command name. Cached properties are not
        /// refreshed afterwards.
        /// </summary>
        public void IssueCommand(PrintJobControl control)
        {
            if (!SetJobImport(PrinterHandle.Handle, _jobId, 0, IntPtr.Zero, (NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.JOB_CONTROL)control))
            {
                ErrorManager.RaiseInteropException(this, "The print job did not accept the " + control.ToString() + " command.");
            }
        }

        /// <summary>
        /// Refreshes all information for this print job
        /// without clearing previously set information.
        /// </summary>
        public void Refresh()
        {
            // Same as Refresh(RefreshLevel.All): level-2 data without clearing, so flags set by
            // earlier refreshes stay set.
            Refresh(RefreshLevel.All);
        }

        /// <summary>
        /// Minimal clears ValidFields and reloads the JOB_INFO_1 subset. Detailed clears the mask
        /// and reloads from JOB_INFO_2. All reloads from JOB_INFO_2 but keeps earlier flags, so
        /// members the current DEVMODE leaves out keep their older values and stay marked valid. A
        /// value outside the enum matches no case and does nothing. The Boolean results of the
        /// helpers are dropped.
        /// </summary>
        public void Refresh(RefreshLevel level)
        {
            switch (level)
            {
                case RefreshLevel.Minimal:
                    RefreshMinimal(true);
                    break;
                case RefreshLevel.Detailed:
                    RefreshDetailed(true);
                    break;
                case RefreshLevel.All:
                    RefreshDetailed(false);
                    break;
            }
        }

        /// <summary>
        /// Refreshes information about this job based
        /// on JOB_INFO_1.
        /// </summary>
        /// <param name="clear">true to clear all information currently stored,
        /// false to keep current information and overwrite with information gathered.</param>
        /// <returns>True if the information was refreshed, otherwise false.</returns>
        private Boolean RefreshMinimal(Boolean clear)
        {
            // The structure is fetched before ValidFields is cleared, so a failed fetch leaves
            // both the values and the mask as they were.
            try
            {
                if (PrinterHandle.IsValid)
                {
                    JOB_INFO_1 info_1 = FillJobInfo<JOB_INFO_1>();

                    if (clear)
                    {
                        ValidFields = Fields.Clear;
                    }
                    SetFields(info_1);
                }
                else
                {
                    // An invalid handle is reported through ErrorManager. If that raises a library
                    // exception, the catch below passes it on to the caller.
                    ErrorManager.RaiseJobException(this, "Level 1 Refresh of job info failed because the printer handle is invalid.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions derived from PrintSystemLibraryExceptionBase propagate to the caller.
                // Any other exception is handed to RaiseUnknownException; whatever that throws is
                // swallowed by the empty catch, and the method returns false.
                if (ex is PrintSystemLibraryExceptionBase)
                {
                    throw ex;
                }
                else
                {
                    try
                    {
                    ErrorManager.RaiseUnknownException(this, "An unknown error occured while attempting a level 1 refresh of a job.", ex);

                    }
                    catch { }
                }
                // Reached only for exceptions that are not library exceptions. A SetFields call
                // that failed midway may already have updated some properties and their flags.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshes information about this job based
        /// on JOB_INFO_2.
        /// </summary>
        /// <param name="clear">true to clear all information currently stored,
        /// false to keep current information and overwrite with information gathered.</param>
        /// <returns>True if the information was refreshed, otherwise false.</returns>
        Boolean RefreshDetailed(Boolean clear)
        {
            // Same structure as RefreshMinimal, but at level 2. Here SetFields can itself raise an
            // error, for example on a print quality that is neither positive nor a DMRES constant.
            // By then the properties assigned earlier in that method are already updated.
            try
            {
                if (PrinterHandle.IsValid)
                {
                    JOB_INFO_2 detailedInfo = FillJobInfo<JOB_INFO_2>();
                    if (clear)
                    {
                        ValidFields = Fields.Clear;
                    }
                    // This overload frees detailedInfo.pDevMode, so the same structure must not be
                    // passed to SetFields(JOB_INFO_2) a second time.
                    SetFields(detailedInfo);
                }
                else
                {
                    ErrorManager.RaiseJobException(this, "Level 2 Refresh of job info failed because the printer handle is invalid.");
                }
            }
            catch (Exception ex)
            {
                if (ex is PrintSystemLibraryExceptionBase)
                {
                    throw ex;
                }
                else
                {
                    try
                    {
                        ErrorManager.RaiseUnknownException(this, "An unknown error occured while attempting a level 2 refresh of a job.", ex);
                    }
                    catch { }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets specified properties of this PrintJob class based
        /// on a given JOB_INFO_1 struct.
        /// </summary>
        /// <param name="info">A JOB_INFO_1 structure to parse.</param>
        private void SetFields(JOB_INFO_1 info)
        {
            // Copies only the level-1 subset and leaves the device settings from DEVMODE as they
            // were. Each assignment goes through a setter and so sets its ValidFields flag.
            Datatype = info.pDatatype;
            DocumentName = info.pDocument;
            MachineName = info.pMachineName;
            PagesPrinted = info.PagesPrinted;
            Position = info.Position;
            PrinterName = info.pPrinterName;
            Priority = info.Priority;
            // Status is rebuilt from zero on each call, which also marks it valid when no bit
            // matches. Each JOB_STATUS bit below maps to one PrintJobStatus flag, and bits without
            // a mapping are dropped. Example: PAUSED plus PRINTING gives Paused | Printing and
            // replaces any earlier flags.
            Status = (PrintJobStatus)0;
            if ((info.Status & JOB_STATUS.BLOCKED_DEVQ) != 0)
            {
                Status |= PrintJobStatus.Blocked;
            }
            if ((info.Status & JOB_STATUS.COMPLETE) != 0)
            {
                Status |= PrintJobStatus.Complete;
            }
            if ((info.Status & JOB_STATUS.DELETED) != 0)
            {
                Status |= PrintJobStatus.Deleted;
            }
            if ((info.Status & JOB_STATUS.DELETING) != 0)
            {
                Status |= PrintJobStatus.Deleting;
            }
            if ((info.Status & JOB_STATUS.ERROR) != 0)
            {
                Status |= PrintJobStatus.Error;
            }
            if ((info.Status & JOB_STATUS.OFFLINE) != 0)
            {
                Status |= PrintJobStatus.PrinterOffline;
            }
            if ((info.Status & JOB_STATUS.PAPEROUT) != 0)
            {
                Status |= PrintJobStatus.OutOfPaper;
            }
            if ((info.Status & JOB_STATUS.PAUSED) != 0)
            {
                Status |= PrintJobStatus.Paused;
            }
            if ((info.Status & JOB_STATUS.PRINTED) != 0)
            {
                Status |= PrintJobStatus.Printed;
            }
            if ((info.Status & JOB_STATUS.PRINTING) != 0)
            {
                Status |= PrintJobStatus.Printing;
            }
            if ((info.Status & JOB_STATUS.RESTART) != 0)
            {
                Status |= PrintJobStatus.Restart;
            }
            if ((info.Status & JOB_STATUS.RETAINED) != 0)
            {
                Status |= PrintJobStatus.Retained;
            }
            if ((info.Status & JOB_STATUS.SPOOLING) != 0)
            {
                Status |= PrintJobStatus.Spooling;
            }
            if ((info.Status & JOB_STATUS.USER_INTERVENTION) != 0)
            {
                Status |= PrintJobStatus.UserIntervention;
            }
            // Blank or null status text leaves the previous StatusString in place. After a
            // clearing refresh, its flag then stays unset.
            if (info.pStatus != null && info.pStatus.Trim() != String.Empty)
            {
                StatusString = info.pStatus;
            }
            TotalPages = info.TotalPages;
            UserName = info.pUserName;
            Submitted = info.Submitted.GetUTCDateTime();
        }

        /// <summary>
        /// Sets all valid properties of this PrintJob class 
        /// based on a given JOB_INFO_2 structure.
        /// </summary>
        /// <param name="info">A JOB_INFO_2 structure to parse.</param>
        void SetFields(JOB_INFO_2 info)
        {
            // pDevMode must point to a valid DEVMODE. A null pointer would fail in marshalling and
            // end up in RefreshDetailed's catch. It is FillJobInfo's copy, freed once read.
            DEVMODE mode = (DEVMODE)Marshal.PtrToStructure(info.pDevMode, typeof(DEVMODE));
            // From here on only the managed copy in mode is read. info.pDevMode points to freed
            // memory after this line.
            Marshal.FreeHGlobal(info.pDevMode);
            // Each DEVMODE member below is applied only when the driver flags it in dmFields. When
            // the flag is missing, the property keeps its earlier value, and after a clearing
            // refresh its ValidFields flag stays unset.
            if ((mode.dmFields & DM.COLLATE) != 0)
            {
                // Collate is true only for DMCOLLATE.TRUE, and Color only for DMCOLOR.COLOR. Any
                // other value reads as false.
                Collate = mode.dmCollate == DMCOLLATE.TRUE;
            }
            if ((mode.dmFields & DM.COLOR) != 0)
            {
                Color = mode.dmColor == DMCOLOR.COLOR;
            }
            if ((mode.dmFields & DM.COPIES) != 0)
            {
                Copies = mode.dmCopies;
            }
            // Datatype comes from info and DeviceName from the DEVMODE. Both are set without a
            // dmFields check.
            Datatype = info.pDatatype;
            DeviceName = mode.dmDeviceName;
            if ((mode.dmFields & DM.DITHERTYPE) != 0)
            {
                // The six named DMDITHER constants map one to one. Any other value, whether below
                // DMDITHER.USER or not, becomes DeviceDependent.
                switch (mode.dmDitherType)
                {
                    case DMDITHER.COARSE:
                        {
                            DitherType = PrintJobDitherType.Coarse;
                            break;
                        }
                    case DMDITHER.ERRORDIFFUSION:
                        {
                            DitherType = PrintJobDitherType.ErrorDiffusion;
                            break;
                        }
                    case DMDITHER.FINE:
                        {
                            DitherType = PrintJobDitherType.Fine;
                            break;
                        }
                    case DMDITHER.GRAYSCALE:
                        {
                            DitherType = PrintJobDitherType.Greyscale;
                            break;
                        }
                    case DMDITHER.LINEART:
                        {
                            DitherType = PrintJobDitherType.Lineart;
                            break;
                        }
                    case DMDITHER.NONE:
                        {
                            DitherType = PrintJobDitherType.None;
                            break;
                        }
                    default:
                        {
                            if (mode.dmDitherType < DMDITHER.USER)
                            {
                                DitherType = PrintJobDitherType.DeviceDependent;
                            }
                            else
                            {
                                DitherType = PrintJobDitherType.DeviceDependent;
                            }
                            break;
                        }
                }
            }
            // DocumentName, DriverName and DriverVersion are copied without a dmFields check. The
            // version comes from the DEVMODE rather than from info.
            DocumentName = info.pDocument;
            DriverName = info.pDriverName;
            DriverVersion = mode.dmDriverVersion;
            if ((mode.dmFields & DM.DUPLEX) != 0)
            {
                // An unrecognised duplex code is reported as Simplex and cannot be told apart from
                // a real simplex setting.
                switch (mode.dmDuplex)
                {
                    case DMDUP.HORIZONTAL:
                        {
                            Duplex = PrintJobDuplexType.HorizontalBinding;
                            break;
                        }
                    case DMDUP.SIMPLEX:
                        {
                            Duplex = PrintJobDuplexType.Simplex;
                            break;
                        }
                    case DMDUP.VERTICAL:
                        {
                            Duplex = PrintJobDuplexType.VerticalBinding;
                            break;
                        }
                    default:
                        {
                            Duplex = PrintJobDuplexType.Simplex;
                            break;
                        }
                }
            }
            // info.Time is taken as milliseconds. Example: 90500 becomes a TimeSpan of 1 minute
            // 30.5 seconds.
            ElapsedTime = new TimeSpan(0, 0, 0, 0, info.Time);
            if ((mode.dmFields & DM.ICMINTENT) != 0)
            {
                // The four named intents map directly. Every other value, on either side of
                // DMICM.USER, becomes DeviceDependent.
                switch (mode.dmICMIntent)
                {
                    case DMICM.ABS_COLORIMETRIC:
                        {
                            ICMIntent = PrintJobICMIntent.AbsoluteColorMetric;
                            break;
                        }
                    case DMICM.COLORIMETRIC:
                        {
                            ICMIntent = PrintJobICMIntent.ColorMetric;
                            break;
                        }
                    case DMICM.CONTRAST:
                        {
                            ICMIntent = PrintJobICMIntent.Contrast;
                            break;
                        }
                    case DMICM.SATURATE:
                        {
                            ICMIntent = PrintJobICMIntent.Saturate;
                            break;
                        }
                    default:
                        {
                            if (mode.dmICMIntent < DMICM.USER)
                            {
                                ICMIntent = PrintJobICMIntent.DeviceDependent;
                            }
                            else
                            {
                                ICMIntent = PrintJobICMIntent.DeviceDependent;
                            }
                            break;
                        }
                }
            }
            if ((mode.dmFields & DM.ICMMETHOD) != 0)
            {
                // DMICMMETHOD.NONE maps to Disabled. Values outside the four named methods become
                // DeviceDependent.
                switch (mode.dmICMMethod)
                {
                    case DMICMMETHOD.DEVICE:
                        {
                            ICMMethod = PrintJobICMMethod.Device;
                            break;
                        }
                    case DMICMMETHOD.DRIVER:
                        {
                            ICMMethod = PrintJobICMMethod.Driver;
                            break;
                        }
                    case DMICMMETHOD.NONE:
                        {
                            ICMMethod = PrintJobICMMethod.Disabled;
                            break;
                        }
                    case DMICMMETHOD.SYSTEM:
                        {
                            ICMMethod = PrintJobICMMethod.System;
                            break;
                        }
                    default:
                        {
                            if (mode.dmICMMethod < DMICMMETHOD.USER)
                            {
                                ICMMethod = PrintJobICMMethod.DeviceDependent;
                            }
                            else
                            {
                                ICMMethod = PrintJobICMMethod.DeviceDependent;
                            }
                            break;
                        }
                }
            }
            MachineName = info.pMachineName;
            if ((mode.dmFields & DM.MEDIATYPE) != 0)
            {
                // Glossy, standard and transparency map directly. Any other media code becomes
                // DeviceDependent.
                switch (mode.dmMediaType)
                {
                    case DMMEDIA.GLOSSY:
                        {
                            MediaType = PrintJobMediaType.Glossy;
                            break;
                        }
                    case DMMEDIA.STANDARD:
                        {
                            MediaType = PrintJobMediaType.Standard;
                            break;
                        }
                    case DMMEDIA.TRANSPARENCY:
                        {
                            MediaType = PrintJobMediaType.Transparency;
                            break;
                        }
                    default:
                        {
                            if (mode.dmMediaType < DMMEDIA.USER)
                            {
                                MediaType = PrintJobMediaType.DeviceDependent;
                            }
                            else
                            {
                                MediaType = PrintJobMediaType.DeviceDependent;
                            }
                            break;
                        }
                }
            }
            // NotifyName and PagesPrinted come straight from info, as in the JOB_INFO_1 overload.
            NotifyName = info.pNotifyName;
            PagesPrinted = info.PagesPrinted;
            // Paper is not gated by dmFields. The DEVMODE paper size code is looked up in the
            // shared PaperType.PaperTypes table. When the code is absent, a new PaperType is built
            // from the paper width, length and form name, so Paper is always assigned.
            PaperType paper = null;
            PaperType.PaperTypes.TryGetValue(mode.dmPaperSize, out paper);
            if (paper == null)
            {
                string fname = mode.dmFormName;
                // A form named letter, in any letter case, is renamed from its dimensions. DEVMODE
                // gives these in tenths of a millimetre, and integer division truncates them.
                // Example: width 2159 and length 2794 give "Other.215mmX279mm".
                if (fname.ToLower().Equals("letter"))
                {
                    fname = "Other." + (mode.dmPaperWidth / 10).ToString() + "mmX" + (mode.dmPaperLength / 10).ToString() + "mm";
                }
                paper = new PaperType(mode.dmPaperWidth, mode.dmPaperLength, fname);
            }
            if (paper != null)
            {
                Paper = paper;
            }
            if ((mode.dmFields & DM.DEFAULTSOURCE) != 0)
            {
                // The thirteen named bins map one to one. Any other code, including values at or
                // above DMBIN.USER, becomes DeviceDependent.
                switch (mode.dmDefaultSource)
                {
                    case DMBIN.AUTO:
                        PaperSource = PrintJobPaperBin.Automatic;
                        break;
                    case DMBIN.CASSETTE:
                        PaperSource = PrintJobPaperBin.Cassette;
                        break;
                    case DMBIN.ENVELOPE:
                        PaperSource = PrintJobPaperBin.Envelope;
                        break;
                    case DMBIN.ENVMANUAL:
                        PaperSource = PrintJobPaperBin.EnvelopeManual;
                        break;
                    case DMBIN.FORMSOURCE:
                        PaperSource = PrintJobPaperBin.FormSource;
                        break;
                    case DMBIN.LARGECAPACITY:
                        PaperSource = PrintJobPaperBin.LargeCapacity;
                        break;
                    case DMBIN.LARGEFMT:
                        PaperSource = PrintJobPaperBin.LargeFormat;
                        break;
                    case DMBIN.LOWER:
                        PaperSource = PrintJobPaperBin.Lower;
                        break;
                    case DMBIN.MANUAL:
                        PaperSource = PrintJobPaperBin.Manual;
                        break;
                    case DMBIN.MIDDLE:
                        PaperSource = PrintJobPaperBin.Middle;
                        break;
                    case DMBIN.SMALLFMT:
                        PaperSource = PrintJobPaperBin.SmallFormat;
                        break;
                    case DMBIN.TRACTOR:
                        PaperSource = PrintJobPaperBin.Tractor;
                        break;
                    case DMBIN.UPPER:
                        PaperSource = PrintJobPaperBin.Upper;
                        break;
                    default:
                        {
                            if (mode.dmDefaultSource < DMBIN.USER)
                            {
                                PaperSource = PrintJobPaperBin.DeviceDependent;
                            }
                            else
                            {
                                PaperSource = PrintJobPaperBin.DeviceDependent;
                            }
                            break;
                        }
                }
            }
            // Parameters, Position, PrinterName and PrintProcessor come from info without any
            // dmFields check.
            Parameters = info.pParameters;
            if ((mode.dmFields & DM.ORIENTATION) != 0)
            {
                // Any orientation other than LANDSCAPE counts as portrait.
                PortraitOrientation = mode.dmOrientation != DMORIENT.LANDSCAPE;
            }
            Position = info.Position;
            PrinterName = info.pPrinterName;
            PrintProcessor = info.pPrintProcessor;
            if ((mode.dmFields & DM.PRINTQUALITY) != 0)
            {
                // The four DMRES constants set PrintQuality. A positive value is a resolution
                // instead: it goes to XResolution, and PrintQuality keeps its previous value.
                // Example: 600 sets XResolution to 600. Zero or an unlisted negative value goes to
                // ErrorManager.RaiseJobException.
                switch (mode.dmPrintQuality)
                {
                    case NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.DMRES.DRAFT:
                        {
                            PrintQuality = PrintJobQuality.Draft;
                            break;
                        }
                    case NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.DMRES.HIGH:
                        {
                            PrintQuality = PrintJobQuality.High;
                            break;
                        }
                    case NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.DMRES.LOW:
                        {
                            PrintQuality = PrintJobQuality.Low;
                            break;
                        }
                    case NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.DMRES.MEDIUM:
                        {
                            PrintQuality = PrintJobQuality.Medium;
                            break;
                        }
                    default:
                        if (mode.dmPrintQuality > 0)
                        {
                            XResolution = (Int16)mode.dmPrintQuality;
                            // YResolution takes dmYResolution in both branches, whether or not
                            // DM.YRESOLUTION is flagged.
                            if ((mode.dmFields & NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.DM.YRESOLUTION) != 0)
                            {
                                YResolution = mode.dmYResolution;
                            }
                            else
                            {
                                YResolution = mode.dmYResolution;
                            }
                        }
                        else
                        {
                            // If this raises a library exception, RefreshDetailed rethrows it, and
                            // the assignments below, from Priority to UserName, are not made.
                            ErrorManager.RaiseJobException(this, "Invalid print quality in level 2 refresh");
                        }
                        break;
                }
            }
            Priority = info.Priority;
            if ((mode.dmFields & DM.SCALE) != 0)
            {
                // Scale is the DEVMODE percentage. It stays at its initial 100 when the driver
                // never flags it.
                Scale = mode.dmScale;
            }
            // Size and StartTime are copied raw from info without conversion.
            Size = info.Size;
            if ((mode.dmFields & DM.NUP) != 0)
            {
                // SpoolerNup is true only for DMNUP.SYSTEM.
                SpoolerNup = mode.dmNup == DMNUP.SYSTEM;
            }
            StartTime = info.StartTime;
            // Status and StatusString follow the same rules as in the JOB_INFO_1 overload: flags
            // are rebuilt from zero, and the text is kept when blank.
            Status = (PrintJobStatus)0;
            if ((info.Status & JOB_STATUS.BLOCKED_DEVQ) != 0)
            {
                Status |= PrintJobStatus.Blocked;
            }
            if ((info.Status & JOB_STATUS.COMPLETE) != 0)
            {
                Status |= PrintJobStatus.Complete;
            }
            if ((info.Status & JOB_STATUS.DELETED) != 0)
            {
                Status |= PrintJobStatus.Deleted;
            }
            if ((info.Status & JOB_STATUS.DELETING) != 0)
            {
                Status |= PrintJobStatus.Deleting;
            }
            if ((info.Status & JOB_STATUS.ERROR) != 0)
            {
                Status |= PrintJobStatus.Error;
            }
            if ((info.Status & JOB_STATUS.OFFLINE) != 0)
            {
                Status |= PrintJobStatus.PrinterOffline;
            }
            if ((info.Status & JOB_STATUS.PAPEROUT) != 0)
            {
                Status |= PrintJobStatus.OutOfPaper;
            }
            if ((info.Status & JOB_STATUS.PAUSED) != 0)
            {
                Status |= PrintJobStatus.Paused;
            }
            if ((info.Status & JOB_STATUS.PRINTED) != 0)
            {
                Status |= PrintJobStatus.Printed;
            }
            if ((info.Status & JOB_STATUS.PRINTING) != 0)
            {
                Status |= PrintJobStatus.Printing;
            }
            if ((info.Status & JOB_STATUS.RESTART) != 0)
            {
                Status |= PrintJobStatus.Restart;
            }
            if ((info.Status & JOB_STATUS.RETAINED) != 0)
            {
                Status |= PrintJobStatus.Retained;
            }
            if ((info.Status & JOB_STATUS.SPOOLING) != 0)
            {
                Status |= PrintJobStatus.Spooling;
            }
            if ((info.Status & JOB_STATUS.USER_INTERVENTION) != 0)
            {
                Status |= PrintJobStatus.UserIntervention;
            }
            if (info.pStatus != null && info.pStatus.Trim() != String.Empty)
            {
                StatusString = info.pStatus;
            }
            Submitted = info.Submitted.GetUTCDateTime();
            TotalPages = info.TotalPages;
            if ((mode.dmFields & DM.TTOPTION) != 0)
            {
                // The four named options map directly. Any other value becomes DeviceSubstitution.
                switch (mode.dmTTOption)
                {
                    case DMTT.BITMAP:
                        {
                            TrueTypeOption = PrintJobTrueTypeOptions.Bitmap;
                            break;
                        }
                    case DMTT.DOWNLOAD_OUTLINE:
                        {
                            TrueTypeOption = PrintJobTrueTypeOptions.Download_Outline;
                            break;
                        }
                    case DMTT.DOWNLOAD:
                        {
                            TrueTypeOption = PrintJobTrueTypeOptions.Download;
                            break;
                        }
                    case DMTT.SUBDEV:
                        {
                            TrueTypeOption = PrintJobTrueTypeOptions.DeviceSubstitution;
                            break;
                        }
                    default:
                        {
                            TrueTypeOption = PrintJobTrueTypeOptions.DeviceSubstitution;
                            break;
                        }
                }
            }
            // UntilTime, like StartTime, stays in the spooler's raw integer form.
            UntilTime = info.UntilTime;
            UserName = info.pUserName;
        }

        /// <summary>
        /// Sets all valid properties of a PrintJob class
        /// based on a given JOB_INFO_3 structure.
        /// </summary>
        /// <param name="info">A JOB_INFO_3 structure to parse.</param>
        void SetFields(JOB_INFO_3 info)
        {
            // Sets only NextJobId. FillJobInfo recognises just JOB_INFO_1 and JOB_INFO_2 and would
            // leave the level at 0 for a JOB_INFO_3.
            NextJobId = info.NextJobId;

        }

        /// <summary>
        /// Fills the info structure with information about this PrintJob.
        /// </summary>
        /// <typeparam name="T">A structure that inherits JOB_INFO_BASE.</typeparam>
        /// <returns>A structure of type T that contans information about this instance.</returns>
        T FillJobInfo<T>() where T : Win32.Structures.JOB_INFO_BASE, new()
        {
            // Passes this instance as the caller, so that error reports name the job.
            return FillJobInfo<T>(PrinterHandle, JobId, this);
        }

        /// <summary>
        /// The first GetJob call passes no buffer and must fail with ERROR.INSUFFICIENT_BUFFER
        /// while reporting the size needed. The second call fills a buffer of that size, which is
        /// copied into T and freed in the finally block. If the job data grew between the two
        /// calls, the whole sequence restarts.
        /// </summary>
        internal static T FillJobInfo<T>(PrinterHandle handle, Int32 jobID, object caller) where T : Win32.Structures.JOB_INFO_BASE, new()
        {
            T info = new T();

            // The level follows T: 1 for JOB_INFO_1, 2 for JOB_INFO_2, and 0 for any other type.
            Int32 level = 0;
            if (info is JOB_INFO_1)
            {
                level = 1;
            }
            else if (info is JOB_INFO_2)
            {
                level = 2;
            }

            Int32 sizeNeeded = 0;
            // Success on a zero-size query is treated as a failure, since no size was learned.
            if (GetJobImport(handle.Handle, jobID, level, IntPtr.Zero, 0, out sizeNeeded))
            {
                ErrorManager.RaiseInteropException(caller, "GetJobImport failed to determine the amount of memory required by a level " + level.ToString() + " refresh.");
            }

            // The last error is readable because the import declares SetLastError = true. Any
            // error other than INSUFFICIENT_BUFFER means the job or handle could not be queried.
            ERROR error = (ERROR)Marshal.GetLastWin32Error();
            if (error != ERROR.INSUFFICIENT_BUFFER)
            {
                ErrorManager.RaiseInteropException(caller, "GetJobImport failed to determine the amount of memory required by a level " + level.ToString() + " refresh.", error);
            }

            IntPtr jobInfo = IntPtr.Zero;
            try
            {
                // The buffer holds the structure together with the data its pointers refer to,
                // including the DEVMODE.
                jobInfo = Marshal.AllocHGlobal(sizeNeeded);
                if (!GetJobImport(handle.Handle, jobID, level, jobInfo, sizeNeeded, out sizeNeeded))
                {
                    error = (ERROR)Marshal.GetLastWin32Error();
                    // INSUFFICIENT_BUFFER here means the data grew after the size query. The
                    // recursive call queries the size again, and this attempt's buffer is still
                    // freed by the finally block once that call returns.
                    if (error == ERROR.INSUFFICIENT_BUFFER)
                    {
                        return FillJobInfo<T>(handle, jobID, caller);
                    }
                    ErrorManager.RaiseInteropException(caller, "GetJobImport failed to fill a JOB_INFO_" + level.ToString() + " structure with data.");
                }

                // PtrToStructure copies the structure into managed memory. After this, jobInfo is
                // needed only for the DEVMODE copy below.
                info = (T)Marshal.PtrToStructure(jobInfo, typeof(T));
                // The DEVMODE of a JOB_INFO_2 lies in this buffer too, so it is copied into a
                // buffer of its own, which SetFields frees once it has read it.
                JOB_INFO_2 detailedInfo = info as JOB_INFO_2;
                if (detailedInfo != null && detailedInfo.pDevMode != IntPtr.Zero)
                {
                    // Exactly Marshal.SizeOf(DEVMODE) bytes are copied, so any driver-private data
                    // after the public DEVMODE members is not carried over.
                    IntPtr devMode = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DEVMODE)));
                    Marshal.StructureToPtr(Marshal.PtrToStructure(detailedInfo.pDevMode, typeof(DEVMODE)), devMode, false);
                    // The caller now owns this buffer, and SetFields(JOB_INFO_2) is where it gets
                    // freed.
                    detailedInfo.pDevMode = devMode;
                }
            }
            finally
            {
                // Runs on every path, including the recursive retry. FreeHGlobal on IntPtr.Zero
                // does nothing, so a failed allocation is covered too.
                Marshal.FreeHGlobal(jobInfo);
            }
            return info;
        }
        #endregion

    }
}
