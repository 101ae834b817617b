/*
 * Unsigned 32-bit method codes 1 to 4, with USER at 256.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMICMMETHOD : UInt32
    {
        NONE = 1,
        SYSTEM = 2,
        DRIVER = 3,
        DEVICE = 4,
        USER = 256
    }
}
