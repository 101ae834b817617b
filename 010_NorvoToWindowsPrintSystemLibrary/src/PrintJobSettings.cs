namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// The paper source of a print job; DeviceDependent stands for a driver-defined bin.
    /// </summary>
    public enum PrintJobPaperBin
    {
        Automatic, Cassette, Envelope, EnvelopeManual, FormSource, LargeCapacity, LargeFormat, Lower, Manual, Middle, SmallFormat, Tractor, Upper, DeviceDependent
    }

    public enum PrintJobQuality
    {
        Draft, Low, Medium, High
    }

    public enum PrintJobDuplexType
    {
        Simplex, HorizontalBinding, VerticalBinding
    }

    public enum PrintJobTrueTypeOptions
    {
        Bitmap, Download, Download_Outline, DeviceSubstitution
    }

    public enum PrintJobICMMethod
    {
        Disabled, System, Driver, Device, DeviceDependent
    }

    public enum PrintJobICMIntent
    {
        AbsoluteColorMetric, ColorMetric, Contrast, Saturate, DeviceDependent
    }

    public enum PrintJobMediaType
    {
        Standard, Glossy, Transparency, DeviceDependent
    }

    public enum PrintJobDitherType
    {
        None, Coarse, Fine, Lineart, ErrorDiffusion, Greyscale, DeviceDependent
    }
}
