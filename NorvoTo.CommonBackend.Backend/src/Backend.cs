using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using NorvoTo.CommonBackend.CommunicationsBridge;

namespace NorvoTo.CommonBackend.Backend
{
    /// <summary>
    /// Publishes the span at ipc://NorvoTo_Backend/Span.rem and writes a console line for each event
    /// that crosses the bridge.
    /// </summary>
    public class Backend
    {
        private static Backend _Instance;
        private IpcChannel _BackendChannel;

        /// <summary>
        /// The singleton constructor runs once, so each event gets exactly one console line.
        /// </summary>
        private Backend()
        {
            Span span = Span.GetSpan();
            // Example output: Job 12 posted: "report.pdf" by user1 on P1, 3 pages x 2 copies.
            span.JobPosted += e => Console.WriteLine("Job " + e.JobId + " posted: \"" + e.JobDetails.DocumentName + "\" by " + e.JobDetails.User + " on " + e.JobDetails.PrinterName + ", " + e.JobDetails.Pages + " pages x " + e.JobDetails.Copies + " copies");
            span.JobCompleted += e => Console.WriteLine("Job " + e.JobId + (e.Cancelled ? " cancelled before completion" : " completed"));
            span.JobApproved += e => Console.WriteLine("Job " + e.JobId + " approved");
            span.JobCancelled += e => Console.WriteLine("Job " + e.JobId + " cancelled");
            span.NewNetworkPrinter += e => Console.WriteLine("Network printer to convert: printer " + e.PrinterName + ", server " + e.ServerName + ", user " + e.UserName + "\r\n" + e.SerializedPrinterData);
            span.BackendShutdown += e => Console.WriteLine("Backend shutting down: " + e.Reason);
        }

        public static Backend GetBackend()
        {
            if (_Instance == null)
            {
                _Instance = new Backend();
            }
            return _Instance;
        }

        public void Run()
        {
            BinaryServerFormatterSinkProvider _ServerProvider = new BinaryServerFormatterSinkProvider();
            BinaryClientFormatterSinkProvider _ClientProvider = new BinaryClientFormatterSinkProvider();
            // Full is needed to accept the delegates front ends send when they subscribe to span
            // events. The front end's own channel stays at Low.
            _ServerProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

            Hashtable _hashTable = new Hashtable();
            _hashTable["portName"] = "NorvoTo_Backend";
            _hashTable["authorizedGroup"] = "Everyone";
            _BackendChannel = new IpcChannel(_hashTable, _ClientProvider, _ServerProvider);

            ChannelServices.RegisterChannel(_BackendChannel, false);
            // Publishes the existing span singleton, so every client shares that one instance.
            RemotingServices.Marshal(Span.GetSpan(), "Span.rem");
        }

        public void Stop()
        {
            // Valid only after Run, which sets _BackendChannel.
            RemotingServices.Disconnect(Span.GetSpan());
            ChannelServices.UnregisterChannel(_BackendChannel);
        }
    }
}
