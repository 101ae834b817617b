namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Disabled is 0 as the first member, and any reorder changes each numeric value.
    /// </summary>
    public enum PrintJobICMMethod
    {
        Disabled,
        System,
        Driver,
        Device,
        DeviceDependent
    }
}
