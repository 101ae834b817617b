/*
 * Bin codes held as 16-bit values; UPPER and ONLYONE share 1, so converting 1 back to a name may
 * yield either.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMBIN : Int16
    {
        UPPER = 1,
        ONLYONE = 1,
        LOWER = 2,
        MIDDLE = 3,
        MANUAL = 4,
        ENVELOPE = 5,
        ENVMANUAL = 6,
        AUTO = 7,
        TRACTOR = 8,
        SMALLFMT = 9,
        LARGEFMT = 10,
        LARGECAPACITY = 11,
        CASSETTE = 14,
        FORMSOURCE = 15,
        USER = 256
    }
}
