/*
 * 16-bit collation switch; FALSE is 0, so default(DMCOLLATE) equals FALSE.
 */
using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum DMCOLLATE : Int16
    {
        TRUE = 1,
        FALSE = 0
    }
}
