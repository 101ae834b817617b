namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Values come from position, zero upward, so add new members at the end.
    /// </summary>
    public enum PrintJobICMIntent
    {
        AbsoluteColorMetric,
        ColorMetric,
        Contrast,
        Saturate,
        DeviceDependent
    }
}
