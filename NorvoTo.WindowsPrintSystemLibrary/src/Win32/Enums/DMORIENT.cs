/*
 * 16-bit orientation codes; the default value 0 matches neither member.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMORIENT : Int16
    {
        PORTRAIT = 1,
        LANDSCAPE = 2
    }
}
