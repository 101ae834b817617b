using System;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// The state of a print job. The values are the spooler's JOB_STATUS bits, so one casts to the other.
    /// </summary>
    [Flags]
    public enum PrintJobStatus : int
    {
        Paused = 0x00000001,
        Error = 0x00000002,
        Deleting = 0x00000004,
        Spooling = 0x00000008,
        Printing = 0x00000010,
        PrinterOffline = 0x00000020,
        OutOfPaper = 0x00000040,
        Printed = 0x00000080,
        Deleted = 0x00000100,
        Blocked = 0x00000200,
        UserIntervention = 0x00000400,
        Restart = 0x00000800,
        Complete = 0x00001000,
        Retained = 0x00002000
    }
}
