/*
 * 16-bit resolution codes where named qualities are negative and DOTSPERINCH is 0.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMRES : Int16
    {
        HIGH = -4,
        MEDIUM = -3,
        LOW = -2,
        DRAFT = -1,
        DOTSPERINCH = 0
    }
}
