namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Standard is 0 and so the default of an unset field; order sets the values.
    /// </summary>
    public enum PrintJobMediaType
    {
        Standard,
        Glossy,
        Transparency,
        DeviceDependent
    }
}
