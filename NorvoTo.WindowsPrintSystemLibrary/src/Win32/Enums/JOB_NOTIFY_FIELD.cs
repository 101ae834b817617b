namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    /// <summary>
    /// The job fields of a printer change notification (PRINTER_NOTIFY_INFO_DATA Field for
    /// JOB_NOTIFY_TYPE).
    /// </summary>
    public enum JOB_NOTIFY_FIELD : ushort
    {
        /// <summary>
        /// Codes match the 16-bit Field of the notification data, hence the ushort base.
        /// </summary>
        PRINTER_NAME = 0x00,
        MACHINE_NAME = 0x01,
        PORT_NAME = 0x02,
        USER_NAME = 0x03,
        NOTIFY_NAME = 0x04,
        DATATYPE = 0x05,
        PRINT_PROCESSOR = 0x06,
        PARAMETERS = 0x07,
        DRIVER_NAME = 0x08,
        DEVMODE = 0x09,
        STATUS = 0x0A,
        STATUS_STRING = 0x0B,
        /// <summary>
        /// 0x0C has no member, so values can't be derived from position.
        /// </summary>
        DOCUMENT = 0x0D,
        PRIORITY = 0x0E,
        POSITION = 0x0F,
        SUBMITTED = 0x10,
        START_TIME = 0x11,
        UNTIL_TIME = 0x12,
        TIME = 0x13,
        TOTAL_PAGES = 0x14,
        PAGES_PRINTED = 0x15,
        TOTAL_BYTES = 0x16,
        BYTES_PRINTED = 0x17
    }
}
