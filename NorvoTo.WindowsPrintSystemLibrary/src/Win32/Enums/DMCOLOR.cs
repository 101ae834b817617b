/*
 * 16-bit color mode codes; the default value 0 matches neither member.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMCOLOR : Int16
    {
        COLOR = 2,
        MONOCHROME = 1
    }
}
