using System;
using NorvoTo.WindowsPrintSystemLibrary;

namespace PrintSystemExample
{
    /// <summary>
    /// Opens the local print server and each printer named on the command line through
    /// PrinterHandle, prints each handle's name and closes it.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            using (PrinterHandle server = PrinterHandle.GetPrinterHandle())
            {
                Console.WriteLine("Local print server: handle opened (name: " + (server.Name ?? "none") + ")");
            }

            foreach (string name in args)
            {
                PrinterHandle printer = PrinterHandle.GetPrinterHandle(name);
                if (printer == null)
                {
                    Console.WriteLine(name + ": GetPrinterHandle gave no handle");
                    continue;
                }
                Console.WriteLine(printer.Name + ": handle opened");
                printer.Close();
            }
        }
    }
}
