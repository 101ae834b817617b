/*
 * Status flags, each a distinct single bit covering every bit from 0x1 through 0x01000000, so
 * several can be set at once. Test members with a bitwise AND rather than equality. For example, a
 * status of 0x00000088 means OFFLINE (0x80) plus PAPER_JAM (0x8).
 */
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    [Flags]
    public enum PRINTER_STATUS : int
    {
        BUSY = 0x00000200,
        DOOR_OPEN = 0x00400000,
        ERROR = 0x00000002,
        INITIALIZING = 0x00008000,
        IO_ACTIVE = 0x00000100,
        MANUAL_FEED = 0x00000020,
        NO_TONER = 0x00040000,
        NOT_AVAILABLE = 0x00001000,
        OFFLINE = 0x00000080,
        OUT_OF_MEMORY = 0x00200000,
        OUTPUT_BIN_FULL = 0x00000800,
        PAGE_PUNT = 0x00080000,
        PAPER_JAM = 0x00000008,
        PAPER_OUT = 0x00000010,
        PAPER_PROBLEM = 0x00000040,
        PAUSED = 0x00000001,
        PENDING_DELETION = 0x00000004,
        POWER_SAVE = 0x01000000,
        PRINTING = 0x00000400,
        PROCESSING = 0x00004000,
        SERVER_UNKNOWN = 0x00800000,
        TONER_LOW = 0x00020000,
        USER_INTERVENTION = 0x00100000,
        WAITING = 0x00002000,
        WARMING_UP = 0x00010000
    }
}
