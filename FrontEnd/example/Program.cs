using System;
using PrinterMonitor;

namespace FrontEndExample
{
    /// <summary>
    /// Opens the local print server through the front end's PrinterHandle, then hands the network
    /// printer named on the command line (printer, server) to the back end with PrinterMasquerader.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            using (PrinterHandle server = PrinterHandle.OpenLocalPrintServerHandle())
            {
                Console.WriteLine(server == null ? "No local print server handle." : "Local print server handle opened.");
            }

            if (args.Length < 2)
                return 0;

            try
            {
                PrinterMasquerader.MasqueradePrinter(args[0], args[1]);
                Console.WriteLine("Converted " + args[1] + "\\" + args[0] + ".");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                return 1;
            }
        }
    }
}
