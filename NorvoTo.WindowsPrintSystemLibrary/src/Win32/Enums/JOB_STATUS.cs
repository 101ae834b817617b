using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    /// <summary>
    /// The spooler's job status bits (JOB_INFO Status and the STATUS job notification).
    /// PrintJobStatus carries the same values.
    /// </summary>
    [Flags]
    public enum JOB_STATUS : int
    {
        PAUSED = 0x00000001,
        ERROR = 0x00000002,
        DELETING = 0x00000004,
        SPOOLING = 0x00000008,
        PRINTING = 0x00000010,
        OFFLINE = 0x00000020,
        PAPEROUT = 0x00000040,
        PRINTED = 0x00000080,
        DELETED = 0x00000100,
        BLOCKED_DEVQ = 0x00000200,
        USER_INTERVENTION = 0x00000400,
        RESTART = 0x00000800,
        COMPLETE = 0x00001000,
        RETAINED = 0x00002000
    }
}
