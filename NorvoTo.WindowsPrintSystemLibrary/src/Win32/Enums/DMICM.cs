/*
 * Unsigned 32-bit intent codes running 1 to 4, plus USER at 256.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMICM : UInt32
    {
        ABS_COLORIMETRIC = 4,
        COLORIMETRIC = 3,
        CONTRAST = 2,
        SATURATE = 1,
        USER = 256
    }
}
