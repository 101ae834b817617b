namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    /// <summary>
    /// The printer fields of a printer change notification (PRINTER_NOTIFY_INFO_DATA Field for
    /// PRINTER_NOTIFY_TYPE).
    /// </summary>
    public enum PRINTER_NOTIFY_FIELD : ushort
    {
        /// <summary>
        /// Starts at 0x01, not at 0x00 as the job fields do.
        /// </summary>
        PRINTER_NAME = 0x01,
        SHARE_NAME = 0x02,
        PORT_NAME = 0x03,
        DRIVER_NAME = 0x04,
        COMMENT = 0x05,
        LOCATION = 0x06,
        DEVMODE = 0x07,
        SEPFILE = 0x08,
        PRINT_PROCESSOR = 0x09,
        PARAMETERS = 0x0A,
        DATATYPE = 0x0B,
        SECURITY_DESCRIPTOR = 0x0C,
        ATTRIBUTES = 0x0D,
        PRIORITY = 0x0E,
        DEFAULT_PRIORITY = 0x0F,
        START_TIME = 0x10,
        UNTIL_TIME = 0x11,
        STATUS = 0x12,
        /// <summary>
        /// 0x13 and 0x16 to 0x19 have no member; such codes cast to unnamed values.
        /// </summary>
        CJOBS = 0x14,
        AVERAGE_PPM = 0x15,
        OBJECT_GUID = 0x1A
    }
}
