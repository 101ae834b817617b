using System.Security;
using System.Security.Permissions;

using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary {
  public class InteropException : PrintSystemLibraryExceptionBase {
    private ERROR _errorCode;
    private string _description;
    private string _errorName;

    public string Description { get { return _description; } private set { _description = value; } }

    public string ErrorName { get { return _errorName; } private set { _errorName = value; } }

    internal ERROR ErrorCode { get { return _errorCode; } private set { _errorCode = value; } }

    /// <summary>
    /// Description carries the caller's account of the failing native call; message is the system
    /// text for the error code.
    /// </summary>
    internal InteropException(string message, ERROR errorCode, string errorName, string description) : base(message) {
      ErrorCode = errorCode;
      ErrorName = errorName;
      Description = description;
    }
  }
}
