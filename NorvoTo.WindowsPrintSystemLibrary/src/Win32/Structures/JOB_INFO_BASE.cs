using System.Runtime.InteropServices;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    /// <summary>
    /// Base of the JOB_INFO_n structures that GetJob fills; the level is chosen by the derived type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal abstract class JOB_INFO_BASE
    {
    }
}
