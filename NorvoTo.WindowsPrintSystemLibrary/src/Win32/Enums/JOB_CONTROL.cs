/*
 * Command codes, not flags: each member is one exclusive integer value.
 */
namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    internal enum JOB_CONTROL : int
    {
        PAUSE = 1,
        RESTART = 4,
        RESUME = 2,
        DELETE = 5,
        SENT_TO_PRINTER = 6,
        LAST_PAGE_EJECTED = 7,
    }
}
