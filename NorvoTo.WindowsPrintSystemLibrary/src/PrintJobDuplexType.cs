namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Simplex is 0 and the bindings follow in order, so reordering renumbers them.
    /// </summary>
    public enum PrintJobDuplexType
    {
        Simplex,
        HorizontalBinding,
        VerticalBinding
    }
}
