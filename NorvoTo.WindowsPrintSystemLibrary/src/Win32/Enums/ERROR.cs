namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    /// <summary>
    /// Win32 system error codes, as GetLastError gives them; the name (ToString) is reported as an
    /// InteropException's ErrorName.
    /// </summary>
    internal enum ERROR : int
    {
        INSUFFICIENT_BUFFER = 122,
        INVALID_PRINTER_NAME = 1801,
        RPC_S_SERVER_UNAVAILABLE = 1722
    }
}
