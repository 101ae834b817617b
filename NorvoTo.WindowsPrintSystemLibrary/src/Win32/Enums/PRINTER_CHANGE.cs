/*
 * Change flags grouped by bit position, where single-bit members name one event and the wider
 * members (PRINTER, JOB, FORM, PORT, PRINT_PROCESSOR, PRINTER_DRIVER) are masks for a whole group.
 */
using System;
namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    [Flags]
    public enum PRINTER_CHANGE : uint
    {
        ADD_PRINTER = 0x00000001,
        SET_PRINTER = 0x00000002,
        DELETE_PRINTER = 0x00000004,
        FAILED_CONNECTION_PRINTER = 0x00000008,
        PRINTER = 0x000000FF,
        ADD_JOB = 0x00000100,
        SET_JOB = 0x00000200,
        DELETE_JOB = 0x00000400,
        WRITE_JOB = 0x00000800,
        JOB = 0x0000FF00,
        ADD_FORM = 0x00010000,
        SET_FORM = 0x00020000,
        DELETE_FORM = 0x00040000,
        FORM = 0x00070000,
        ADD_PORT = 0x00100000,
        CONFIGURE_PORT = 0x00200000,
        DELETE_PORT = 0x00400000,
        PORT = 0x00700000,
        ADD_PRINT_PROCESSOR = 0x01000000,
        DELETE_PRINT_PROCESSOR = 0x04000000,
        /// <summary>
        /// This mask also includes bit 0x02000000, which has no named member.
        /// </summary>
        PRINT_PROCESSOR = 0x07000000,
        ADD_PRINTER_DRIVER = 0x10000000,
        SET_PRINTER_DRIVER = 0x20000000,
        DELETE_PRINTER_DRIVER = 0x40000000,
        PRINTER_DRIVER = 0x70000000,
        TIMEOUT = 0x80000000,
        /// <summary>
        /// OR of the six group masks; TIMEOUT's 0x80000000 lies outside 0x7777FFFF.
        /// </summary>
        ALL = 0x7777FFFF,
    }
}
