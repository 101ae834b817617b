using System;

namespace PrinterMonitor
{
    /// <summary>
    /// A network printer could not be converted.
    /// </summary>
    public class MasqueradeException : Exception
    {
        public MasqueradeException(string message) : base(message)
        {
        }
    }
}
