namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
	/// <summary>
	/// Two exclusive codes, not flags, separating printer notifications from job notifications.
	/// </summary>
	public enum PrinterNotificationType : ushort
	{
		PRINTER_NOTIFY_TYPE = 0x00,
		JOB_NOTIFY_TYPE = 0x01
	}
}
