namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// This class represents a Windows print server, the machine whose spooler holds the printers and their queues.
    /// </summary>
    public class PrintServer
    {
        /// <summary>
        /// The class holds no state yet.
        /// </summary>
        public PrintServer()
        {
        }
    }
}
