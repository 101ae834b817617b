using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Structures;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// This class represents the Windows Printer device. The properties of this class represent the configuration of a printer.
    /// When electing to print, an application may elect to open the default printer, or the user may select a printer from a list.
    /// In either case, the printer opened is represented as a Printer object.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// The class holds no state yet; a new Printer carries no configuration and opens no
        /// device.
        /// </summary>
        public Printer()
        {
        }
    }
}
