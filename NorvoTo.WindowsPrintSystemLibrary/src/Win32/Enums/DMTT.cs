/*
 * Plain 16-bit codes, not flags: SUBDEV's 3 is its own member.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMTT : Int16
    {
        BITMAP = 1,
        DOWNLOAD = 2,
        DOWNLOAD_OUTLINE = 4,
        SUBDEV = 3,
    }
}
