namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// This class represents the queue of print jobs waiting on a Windows printer.
    /// </summary>
    public class PrintQueue
    {
        /// <summary>
        /// The class holds no state yet.
        /// </summary>
        public PrintQueue()
        {
        }
    }
}
