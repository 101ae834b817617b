/*
 * 16-bit duplex codes; note VERTICAL is 2 and HORIZONTAL 3.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMDUP : Int16
    {
        SIMPLEX = 1,
        HORIZONTAL = 3,
        VERTICAL = 2
    }
}
