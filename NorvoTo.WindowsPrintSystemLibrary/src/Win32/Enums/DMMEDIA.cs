/*
 * Unsigned 32-bit media codes; GLOSSY is 3 and TRANSPARENCY 2, despite declaration order.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMMEDIA : UInt32
    {
        STANDARD = 1,
        GLOSSY = 3,
        TRANSPARENCY = 2,
        USER = 256
    }
}
