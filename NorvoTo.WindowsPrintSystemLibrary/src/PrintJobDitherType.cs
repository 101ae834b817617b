namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Members number from zero in listed order, so inserting or reordering changes their values.
    /// </summary>
    public enum PrintJobDitherType
    {
        None,
        Coarse,
        Fine,
        Lineart,
        ErrorDiffusion,
        Greyscale,
        DeviceDependent
    }
}
