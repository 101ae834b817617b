using System;
using System.IO;
using NorvoTo.CommonBackend.Backend;
using NorvoTo.CommonBackend.CommunicationsBridge;
using PrinterMonitor;
using Xunit;

namespace LogSheet.Tests
{
    public class FrontEndTests
    {
        /// <summary>
        /// Runs the back end in an application domain of its own, with its own IpcChannel at
        /// ipc://NorvoTo_Backend/Span.rem, as Backend.exe runs it in its own process.
        /// </summary>
        public class BackEndHost : MarshalByRefObject
        {
            private string m_converted;

            public void Run()
            {
                Backend.GetBackend().Run();
                // Runs in the back-end domain; the string is read back through the Converted proxy
                // call.
                Anchorage.GetAnchorage().NewNetworkPrinter += e => m_converted = e.PrinterName + " " + e.ServerName + " " + e.UserName + " " + e.SerializedPrinterData;
            }

            public string Converted { get { return m_converted; } }

            public void Post(int id, string document)
            {
                PrintJob job = new PrintJob();
                job.DocumentName = document;
                Anchorage.GetAnchorage().PostJob(new JobPostedEventArgs(id, job));
            }

            public void Complete(int id)
            {
                Anchorage.GetAnchorage().CompleteJob(new JobCompletedEventArgs(id));
            }

            public void Shutdown(string reason)
            {
                Anchorage.GetAnchorage().ShutdownBackend(new BackendShutdownEventArgs(reason));
            }
        }

        /// <summary>
        /// One back-end domain and channel serve the whole class, made on first use.
        /// </summary>
        static readonly Lazy<BackEndHost> Host = new Lazy<BackEndHost>(() =>
        {
            // Copying this domain's setup lets the new one load the same assemblies.
            AppDomain domain = AppDomain.CreateDomain("Backend", null, AppDomain.CurrentDomain.SetupInformation);
            // Returns a proxy, as the host is a MarshalByRefObject, so its methods run in the
            // other domain.
            var host = (BackEndHost)domain.CreateInstanceAndUnwrap(typeof(BackEndHost).Assembly.FullName, typeof(BackEndHost).FullName);
            host.Run();
            return host;
        });

        static void Subscribe(string name, Delegate handler)
        {
            // Reached by name in the assembly holding PrinterMasquerader; it is a different type
            // from the back end's Anchorage.
            Type anchorage = typeof(PrinterMasquerader).Assembly.GetType("FrontEnd.Anchorage");
            anchorage.GetEvent(name).AddEventHandler(anchorage.GetMethod("GetAnchorage").Invoke(null, null), handler);
        }

        [Fact]
        public void FrontEndReceivesJobsAndShutdownFromTheBackEnd()
        {
            BackEndHost host = Host.Value;
            JobPostedEventArgs posted = null;
            JobCompletedEventArgs completed = null;
            BackendShutdownEventArgs shutdown = null;
            // Each handler must be of the event's own delegate type, or AddEventHandler throws.
            Subscribe("JobPosted", new JobPostedHandler(e => posted = e));
            Subscribe("JobCompleted", new JobCompletedHandler(e => completed = e));
            Subscribe("BackendShutdown", new BackendShutdownHandler(e => shutdown = e));

            host.Post(5, "report.pdf");
            host.Complete(5);
            host.Shutdown("Service stopping");

            Assert.Equal("report.pdf", posted.JobDetails.DocumentName);
            Assert.Equal(5, completed.JobId);
            Assert.Equal("Service stopping", shutdown.Reason);
        }

        [Fact]
        public void NetworkPrinterIsHandedToTheBackEndAndItsConnectionDeleted()
        {
            BackEndHost host = Host.Value;
            string printers = Path.GetTempFileName();
            // The file holds "Office" and \\srv\P1, and masquerading must remove only the second
            // line.
            File.WriteAllText(printers, "Office\n\\\\srv\\P1\n");
            Environment.SetEnvironmentVariable("LOGSHEET_PRINTERS", printers);

            using (PrinterMonitor.PrinterHandle server = PrinterMonitor.PrinterHandle.OpenLocalPrintServerHandle())
                Assert.NotEqual(IntPtr.Zero, server.Handle);

            Assert.True(PrinterMasquerader.MasqueradePrinter("P1", @"\\srv"));
            // The back end joins name, server, user and serialized data with spaces.
            Assert.StartsWith(@"P1 \\srv ", host.Converted);
            Assert.Contains("<PrinterName>P1</PrinterName>", host.Converted);
            Assert.Equal(new[] { "Office" }, File.ReadAllLines(printers));

            // The connection is gone after the first call, so a second call fails.
            var missing = Assert.Throws<MasqueradeException>(() => PrinterMasquerader.MasqueradePrinter("P1", @"\\srv"));
            Assert.Equal("The specified printer could not be accessed.", missing.Message);
            Assert.Throws<ArgumentException>(() => PrinterMasquerader.MasqueradePrinter(" ", " "));
            Assert.Throws<ArgumentException>(() => PrinterMasquerader.MasqueradePrinter("P1", " "));
            Assert.Throws<ArgumentException>(() => PrinterMasquerader.MasqueradePrinter(null, @"\\srv"));
        }

        [Fact]
        public void PreferencesReadACorruptFileAsDefaults()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CommonPreferences.xml"), "<CommonPreferences><ServerName>half");
            // A truncated file reads as defaults, where the server name is "No Server".
            Assert.Equal("No Server", new NorvoTo.LogSheet_2_0.Preferences.LogSheetPreferences(folder, folder).Common.ServerName);
        }
    }
}
