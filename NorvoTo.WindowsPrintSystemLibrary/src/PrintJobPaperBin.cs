namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// The paper source of a print job; DeviceDependent stands for a driver-defined bin.
    /// </summary>
    public enum PrintJobPaperBin
    {
        Automatic,
        Cassette,
        Envelope,
        EnvelopeManual,
        FormSource,
        LargeCapacity,
        LargeFormat,
        Lower,
        Manual,
        Middle,
        SmallFormat,
        Tractor,
        Upper,
        DeviceDependent
    }
}
