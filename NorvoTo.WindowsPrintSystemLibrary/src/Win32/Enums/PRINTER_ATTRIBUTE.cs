/*
 * Single-bit attribute flags that fill every bit from 0x1 through 0x4000 with no overlap, so one
 * value can carry several attributes, each tested with a bitwise AND.
 */
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    [Flags]
    public enum PRINTER_ATTRIBUTE : int
    {
        DEFAULT = 0x00000004,
        DIRECT = 0x00000002,
        DO_COMPLETE_FIRST = 0x00000200,
        ENABLE_BIDI = 0x00000800,
        ENABLE_DEVQ = 0x00000080,
        FAX = 0x00004000,
        HIDDEN = 0x00000020,
        KEEPPRINTEDJOBS = 0x00000100,
        LOCAL = 0x00000040,
        NETWORK = 0x00000010,
        PUBLISHED = 0x00002000,
        QUEUED = 0x00000001,
        RAW_ONLY = 0x00001000,
        SHARED = 0x00000008,
        WORK_OFFLINE = 0x00000400
    }
}
