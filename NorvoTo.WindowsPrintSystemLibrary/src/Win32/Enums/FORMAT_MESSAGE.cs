/*
 * Bit flags that callers combine with bitwise OR; the low byte is a numeric width field, not a
 * flag.
 */
using System;
namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    [Flags]
    public enum FORMAT_MESSAGE
    {
        ALLOCATE_BUFFER = 0x00000100,
        ARGUMENT_ARRAY = 0x00002000,
        FROM_HMODULE = 0x00000800,
        FROM_STRING = 0x00000400,
        FROM_SYSTEM = 0x00001000,
        IGNORE_INSERTS = 0x00000200,
        /// <summary>
        /// Covers the whole low byte, so it must be masked out before testing the other bits.
        /// </summary>
        MAX_WIDTH_MASK = 0x000000FF
    }
}
