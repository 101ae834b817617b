using System;
using System.Runtime.Serialization;

#nullable enable

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// The base class for all Exceptions thrown with a method from one of the Print System Library classes.
    /// </summary>
    [Serializable]
    public abstract class PrintSystemLibraryExceptionBase : ApplicationException
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="PrintSystemLibraryExceptionBase"/> class.
        /// </summary>
        public PrintSystemLibraryExceptionBase()
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PrintSystemLibraryExceptionBase"/> class with a specified error message.
        /// </summary>
        /// <param name="message">A message that outlines the error that caused the exception.</param>
        public PrintSystemLibraryExceptionBase(string message) : base(message)
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PrintSystemLibraryExceptionBase"/> class with a specified error message and the exception that caused it.
        /// </summary>
        /// <param name="message">A message that outlines the error that caused the exception.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        public PrintSystemLibraryExceptionBase(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initialises an new instace of the <see cref="PrintSystemLibraryExceptionBase"/> using serialised data.
        /// </summary>
        /// <param name="info">The object that holds the serialised data of the exception.</param>
        /// <param name="context">A the class that describes the source of the exception.</param>
        public PrintSystemLibraryExceptionBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
