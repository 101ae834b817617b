using System;

#nullable enable

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// Defines an <see cref="Exception"/> thrown when Windows's API errors without providing an exception.
    /// </summary>
    public class UnknownException : PrintSystemLibraryExceptionBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="UnknownException"/> class.
        /// </summary>
        /// <param name="message">The relevent error message.</param>
        /// <param name="inner">The relevent innner exception.</param>
        public UnknownException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
