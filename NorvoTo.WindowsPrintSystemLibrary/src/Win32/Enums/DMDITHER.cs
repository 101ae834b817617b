/*
 * Unsigned 32-bit dither codes; 6 through 9 and the default 0 have no member.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMDITHER : UInt32
    {
        NONE = 1,
        COARSE = 2,
        FINE = 3,
        LINEART = 4,
        ERRORDIFFUSION = 5,
        GRAYSCALE = 10,
        USER = 256
    }
}
