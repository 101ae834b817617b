/*
 * Bit flags marking which settings in a device-mode record carry values; [Flags] lets members be
 * ORed, so ORIENTATION | COPIES gives 0x101. Each member is one distinct bit, so a combined value
 * splits back into its members.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    [Flags]
    internal enum DM
    {
        ORIENTATION = 0x00000001,
        PAPERSIZE = 0x00000002,
        PAPERLENGTH = 0x00000004,
        PAPERWIDTH = 0x00000008,
        SCALE = 0x00000010,
        POSITION = 0x00000020,
        DISPLAYORIENTATION = 0x00000080,
        /// <summary>
        /// Declared out of order, this is the highest bit used, above PANNINGHEIGHT's 0x10000000.
        /// </summary>
        DISPLAYFIXEDOUTPUT = 0x20000000,
        NUP = 0x00000040,
        COPIES = 0x00000100,
        DEFAULTSOURCE = 0x00000200,
        PRINTQUALITY = 0x00000400,
        COLOR = 0x00000800,
        DUPLEX = 0x00001000,
        YRESOLUTION = 0x00002000,
        TTOPTION = 0x00004000,
        COLLATE = 0x00008000,
        FORMNAME = 0x00010000,
        LOGPIXELS = 0x00020000,
        BITSPERPEL = 0x00040000,
        PELSWIDTH = 0x00080000,
        PELSHEIGHT = 0x00100000,
        DISPLAYFLAGS = 0x00200000,
        DISPLAYFREQUENCY = 0x00400000,
        ICMMETHOD = 0x00800000,
        ICMINTENT = 0x01000000,
        MEDIATYPE = 0x02000000,
        DITHERTYPE = 0x04000000,
        PANNINGWIDTH = 0x08000000,
        PANNINGHEIGHT = 0x10000000,
    }
}
