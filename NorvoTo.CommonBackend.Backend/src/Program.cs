/*
 * Starts the backend either as an interactive console process, when the first argument is "-d", or
 * as a Windows service. Both paths get the backend from Backend.GetBackend and call Run to start
 * it. To stop, they first ask the Anchorage to shut the backend down with a reason, then call
 * Stop. In service mode, console output is redirected to an appended log file.
 */
using System;
using System.IO;
using System.ServiceProcess;

using NorvoTo.CommonBackend.CommunicationsBridge;

namespace NorvoTo.CommonBackend.Backend
{
    class Program
    {
        public static void Main(string[] Args)
        {
            // The length check comes first so that an empty argument list does not throw on
            // Args[0].
            if (Args.Length > 0 && Args[0]=="-d")
            {
                Backend B = Backend.GetBackend();
                B.Run();
                Console.WriteLine("Backend started. Press enter to stop.");
                Console.ReadLine();
                // Console mode uses the same stop order as Service.OnStop: the shutdown notice
                // goes out before B.Stop.
                Anchorage.GetAnchorage().ShutdownBackend(new BackendShutdownEventArgs("Service stopping"));

                B.Stop();
                Console.WriteLine("Backend terminated.  Press enter to exit.");
                Console.ReadLine();
            }
            else
            {
                // ServiceBase.Run blocks and hands control to the service control manager, which
                // then calls OnStart and OnStop.
                ServiceBase[] ServicesToRun = new ServiceBase[] { new Service() };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }

    class Service : ServiceBase
    {
        private Backend backend = null;
        private StreamWriter LogFile = null;

        public Service()
        {
            // Redirect console output to log file
            try
            {
                string logPath = @"backend_log.txt";
                // The relative path resolves against the process's working directory, and true
                // appends so earlier runs stay in the file.
                LogFile = new StreamWriter(logPath, true);
                LogFile.AutoFlush = true;
                Console.SetOut(LogFile);
                Console.WriteLine("\r\n=========================================\r\nService started at " + DateTime.Now.ToString());
            }
            catch
            {
                // If log file fails, continue with console output
                Console.WriteLine("Failed to create log file");
            }

            InitializeComponent();
            
            // The backend is only fetched here; it is not started until OnStart.
            backend = Backend.GetBackend();
        }

        protected override void OnStart(string[] args)
        {
            backend.Run();
        }

        protected override void OnStop()
        {
            Anchorage.GetAnchorage().ShutdownBackend(new BackendShutdownEventArgs("Service stopping"));

            backend.Stop();
            Console.WriteLine("\r\nService stopped at " + DateTime.Now.ToString() + "\r\n=========================================\r\n\r\n");
        }

        protected override void OnShutdown()
        {
            // A system shutdown stops the service the same way a stop request does.
            OnStop();
        }

        #region Component Designer generated code
 
        System.ComponentModel.IContainer components = null;
 
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CanShutdown = true;
            this.ServiceName = "logSheet 2.0 Backend";
        }
        #endregion
    }

}
