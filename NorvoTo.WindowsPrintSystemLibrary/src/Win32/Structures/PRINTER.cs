namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    internal enum PRINTER : int
    {
        ACCESS_ADMINISTER = 0x0004,        // The right to perform administrative tasks for the print server.
        ACCESS_USE = 0x0008,        // The right to submit a print job on the specified print server.
        /// <summary>
        /// This equals STANDARD_RIGHTS_REQUIRED | ACCESS_ADMINISTER | ACCESS_USE, that is 0xF0000 |
        /// 0x4 | 0x8 = 0xF000C.
        /// </summary>
        ALL_ACCESS = 0xF000C,        // The right to perform all tasks on the specified print server, including all rights defined by PRINTER_ACCESS_ADMINISTER and PRINTER_ACCESS_USE.
        STANDARD_RIGHTS_REQUIRED = 0xF0000         // The minimum required access to open the print server object.
    }
}
