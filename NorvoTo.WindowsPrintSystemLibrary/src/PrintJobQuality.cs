namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Draft through High run 0 to 3, so numeric comparison follows this order.
    /// </summary>
    public enum PrintJobQuality
    {
        Draft,
        Low,
        Medium,
        High
    }
}
