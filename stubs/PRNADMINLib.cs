// Stand-in for the PRNADMIN printer administration COM component (PRNADMINLib), which needs COM and
// a Windows print system; neither is here. It works on the print spooler stand-in's printer file
// (one printer a line, a network printer connection written \\server\printer), named by the
// environment variable LOGSHEET_PRINTERS. Failures are COMExceptions, as from the component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace PRNADMINLib
{
    public enum PrnAdmin_PortType
    {
        Local = 1,
        Tcp = 2
    }

    public interface Port
    {
        string PortName { get; set; }
        int PortType { get; set; }
    }

    public class PortClass : Port
    {
        public string PortName { get; set; }
        public int PortType { get; set; }
    }

    /// <summary>
    /// A printer's public settings; serializable, so a front end can hand them on.
    /// </summary>
    [Serializable]
    public class PrinterClass
    {
        public string PrinterName { get; set; }
        public string ServerName { get; set; }
    }

    public interface PrintMaster
    {
        void PrinterGet(string bstrServer, string bstrPrinter, PrinterClass printer);
        void PrinterAdd(PrinterClass printer);
        void PrinterConnectionDel(string bstrPrinter);
        void PortAdd(Port port);
        void PortDel(Port port);
    }

    public class PrintMasterClass : PrintMaster
    {
        // HRESULT_FROM_WIN32 of ERROR_INVALID_PRINTER_NAME and ERROR_ALREADY_EXISTS.
        const int InvalidPrinterName = unchecked((int)0x80070709);
        const int AlreadyExists = unchecked((int)0x800700B7);

        private static readonly HashSet<string> Ports = new HashSet<string>();

        private static string PrintersFile
        {
            get { return Environment.GetEnvironmentVariable("LOGSHEET_PRINTERS"); }
        }

        private static List<string> ReadPrinters()
        {
            string file = PrintersFile;
            if (file == null || !File.Exists(file))
                throw new COMException("The print spooler is not running.", unchecked((int)0x800706BA));
            return File.ReadAllLines(file).Where(line => line.Length > 0).ToList();
        }

        public void PrinterGet(string bstrServer, string bstrPrinter, PrinterClass printer)
        {
            if (!ReadPrinters().Contains(bstrServer + "\\" + bstrPrinter))
                throw new COMException("The printer name is invalid.", InvalidPrinterName);
            printer.ServerName = bstrServer;
            printer.PrinterName = bstrPrinter;
        }

        public void PrinterAdd(PrinterClass printer)
        {
            List<string> printers = ReadPrinters();
            if (printers.Contains(printer.PrinterName))
                throw new COMException("The printer already exists.", AlreadyExists);
            printers.Add(printer.PrinterName);
            File.WriteAllLines(PrintersFile, printers);
        }

        public void PrinterConnectionDel(string bstrPrinter)
        {
            List<string> printers = ReadPrinters();
            if (!printers.Remove(bstrPrinter))
                throw new COMException("The printer name is invalid.", InvalidPrinterName);
            File.WriteAllLines(PrintersFile, printers);
        }

        public void PortAdd(Port port)
        {
            if (!Ports.Add(port.PortName))
                throw new COMException("The port already exists.", AlreadyExists);
        }

        public void PortDel(Port port)
        {
            if (!Ports.Remove(port.PortName))
                throw new COMException("The specified port is unknown.", unchecked((int)0x80070704));
        }
    }
}
