namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Commands for PrintJob.IssueCommand. The values are the spooler's JOB_CONTROL codes.
    /// </summary>
    public enum PrintJobControl : int
    {
        Pause = 1,
        Resume = 2,
        Restart = 4,
        Delete = 5,
        SentToPrinter = 6,
        LastPageEjected = 7
    }
}
