using JetBrains.Annotations;
using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    //https://msdn.microsoft.com/en-nz/library/windows/desktop/dd694096%28v=vs.85%29.aspx
    internal enum DMNUP : UInt32
    {
        /// <summary>
        /// Only meaningful when NUP is set in the field mask.
        /// </summary>
        SYSTEM = 1, //System determined layout
        ONEUP = 2   //One-up layout. No n-up is used
    }
}
