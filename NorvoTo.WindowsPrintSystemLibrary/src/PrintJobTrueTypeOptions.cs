namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Bitmap is 0 and so the default; order sets each member's value.
    /// </summary>
    public enum PrintJobTrueTypeOptions
    {
        Bitmap,
        Download,
        Download_Outline,
        DeviceSubstitution
    }
}
