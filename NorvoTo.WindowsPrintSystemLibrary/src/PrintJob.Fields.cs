using System;
using NorvoTo.WindowsPrintSystemLibrary.Win32;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Structures;
using System.Security.Permissions;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Handles a printer job on a local or remote printer.
    /// </summary>
	public partial class PrintJob : MonitorableObject
	{
        /// <summary>
        /// Bit flags recording which properties of a PrintJob were filled from spooler data. Each
        /// setter ORs its flag into ValidFields, so a property whose flag is absent still holds its
        /// field initializer default. The underlying type is Int64 because the later members need
        /// bits above 32.
        /// </summary>
        [Flags()]
        public enum Fields : Int64
        {
            /// <summary>
            /// Zero, so it tests as "nothing valid". RefreshMinimal and RefreshDetailed assign it
            /// to reset ValidFields before refilling when asked to clear.
            /// </summary>
            Clear = 0,
            /// <summary>
            /// A value indicating whether
            /// the print job will be collated.
            /// </summary>
            Collate = 0x1,
            /// <summary>
            /// A value indicating whether
            /// the print job will be printed
            /// with color.
            /// </summary>
            Color = 0x2,
            /// <summary>
            /// The number of copies of the print job.
            /// </summary>
            Copies = 0x4,
            /// <summary>
            /// The data type of the print job.
            /// </summary>
            Datatype = 0x8,
            DeviceName = 0x10,
            DitherType = 0x20,
            DocumentName = 0x40,
            /// <summary>
            /// The name of the printer driver that
            /// is used to print this job.
            /// </summary>
            DriverName = 0x80,
            /// <summary>
            /// The version of the printer driver
            /// used to print this job.
            /// </summary>
            DriverVersion = 0x100,
            /// <summary>
            /// How the job will utilize duplex printing.
            /// </summary>
            Duplex = 0x200,
            ElapsedTime = 0x400,
            ICMIntent = 0x800,
            ICMMethod = 0x1000,
            MachineName = 0x4000,
            MediaType = 0x8000,
            /// <summary>
            /// The ID of the job that should be printed after this job.
            /// </summary>
            NextJobId = 0x10000,
            NotifyName = 0x20000,
            PagesPrinted = 0x40000,
            Paper = 0x80000,
            PaperSource = 0x100000,
            Parameters = 0x200000,
            PortraitOrientation = 0x400000,
            Position = 0x800000,
            PrinterName = 0x1000000,
            PrintProcessor = 0x2000000,
            PrintQuality = 0x4000000,
            Priority = 0x8000000,
            Scale = 0x2000000000,
            SpoolerNup = 0x4000000000,
            StartTime = 0x8000000000,
            Status = 0x10000000000,
            StatusString = 0x10000000,
            Submitted = 0x20000000,
            TotalPages = 0x40000000,
            TrueTypeOption = 0x80000000,
            /// <summary>
            /// This and the members after it lie beyond the 32-bit range, which is why the enum is
            /// Int64 rather than Int32.
            /// </summary>
            UntilTime = 0x100000000,
            UserName = 0x200000000,
            XResolution = 0x400000000,
            YResolution = 0x800000000,
            Size = 0x1000000000
        }
        /// <summary>
        /// Selects which spooler structure a refresh reads and whether ValidFields is reset first.
        /// Refresh(RefreshLevel) maps Minimal to level 1 with clearing, Detailed to level 2 with
        /// clearing, and All to level 2 without clearing.
        /// </summary>
        public enum RefreshLevel
        {
            /// <summary>
            /// Clear and refresh the basic job information.
            /// </summary>
            Minimal = 0,
            /// <summary>
            /// Clear and refresh the detailed job information.
            /// </summary>
            Detailed = 1,
            /// <summary>
            /// Refresh the detailed job information without clearing it first.
            /// </summary>
            All = 2
        }
	}
}
