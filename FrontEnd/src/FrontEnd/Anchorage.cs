/*
 * Connects the front end to a back-end process over .NET Remoting IPC and relays its events. One
 * instance, created lazily by GetAnchorage, registers a two-way IPC channel, obtains a proxy to
 * the back end's remote object and chains the proxy's three events through a FrontEndAnchorArm
 * into this class's own events. Calls from the front end go straight to the proxy.
 */
using System;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using NorvoTo.CommonBackend.CommunicationsBridge;
namespace FrontEnd
{
    internal class Anchorage : IFrontEndPier
    {
        private static Anchorage _Instance;
        private IFrontEndPier _Pier;
        private FrontEndAnchorArm _AnchorArm;
        private Anchorage()
        {
            BinaryServerFormatterSinkProvider _ServerProvider = new BinaryServerFormatterSinkProvider();
            BinaryClientFormatterSinkProvider _ClientProvider = new BinaryClientFormatterSinkProvider();
            // The back end only calls the anchor arm with event arguments, so the front end's own
            // server channel deserializes no more than the low level allows.
            _ServerProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

            System.Collections.Hashtable _hashTable = new System.Collections.Hashtable();
            Random rand = new Random();

            // The random suffix gives each front-end process its own server port name, while the
            // URL below targets the unsuffixed port.
            _hashTable["portName"] = "NorvoTo_Backend" + rand.Next().ToString();
            _hashTable["authorizedGroup"] = "Everyone";
            IpcChannel _FrontEndChannel = new IpcChannel
                                 (_hashTable, _ClientProvider, _ServerProvider);
            try
            {
                // Registering the channel with a server sink lets the back end call back into the
                // anchor arm when it raises events.
                ChannelServices.RegisterChannel(_FrontEndChannel, false);
                // The check keeps the client type from being registered a second time in the same
                // application domain.
                if (RemotingConfiguration.IsWellKnownClientType(typeof(IFrontEndPier)) == null)
                {
                    RemotingConfiguration.RegisterWellKnownClientType(typeof(IFrontEndPier), "ipc://" + "NorvoTo_Backend" + '/' + "Span.rem");
                }
                // GetObject only builds a proxy and does not contact the back end, so a missing
                // back end first surfaces at the event subscriptions below.
                _Pier = (IFrontEndPier)Activator.GetObject
                                            (typeof(IFrontEndPier),
                                             "ipc://" + "NorvoTo_Backend" + '/' + "Span.rem");
                if (_Pier != null)
                {
                    // The event path is proxy event, then an anchor arm handler, then the arm's
                    // event, then this class's private handler, then its public event.
                    _AnchorArm = new FrontEndAnchorArm();
                    _Pier.JobPosted += new JobPostedHandler(_AnchorArm.JobPostedHandler);
                    _AnchorArm.JobPosted += new JobPostedHandler(JobPostedHandler);
                    _Pier.JobCompleted += new JobCompletedHandler(_AnchorArm.JobCompletedHandler);
                    _AnchorArm.JobCompleted += new JobCompletedHandler(JobCompletedHandler);
                    _Pier.BackendShutdown += new BackendShutdownHandler(_AnchorArm.BackendShutdownHandler);
                    _AnchorArm.BackendShutdown += new BackendShutdownHandler(BackendShutdownHandler);
                }
            }
            catch (Exception e)
            {
                // After a failure the channel is released and _Instance stays null, so a later
                // GetAnchorage call can retry the whole setup.
                ChannelServices.UnregisterChannel(_FrontEndChannel);
                throw e;
            }
            
        }

        /// <summary>
        /// The null check keeps an event with no subscribers from throwing.
        /// </summary>
        private void JobPostedHandler(JobPostedEventArgs e)
        {
            if (JobPosted != null)
                JobPosted(e);
        }
        private void JobCompletedHandler(JobCompletedEventArgs e)
        {
            if (JobCompleted != null)
                JobCompleted(e);
        }
        private void BackendShutdownHandler(BackendShutdownEventArgs e)
        {
            if (BackendShutdown != null)
                BackendShutdown(e);
        }

        public static Anchorage GetAnchorage()
        {
            if (_Instance == null)
            {
                _Instance = new Anchorage();
            }
            return _Instance;
        }

        public event JobPostedHandler JobPosted;
        public event JobCompletedHandler JobCompleted;
        public event BackendShutdownHandler BackendShutdown;
        /// <summary>
        /// Without a proxy the call does nothing and reports nothing.
        /// </summary>
        public void ApproveJob(JobApprovedCancelledEventArgs e)
        {
            if (_Pier != null)
            {
                _Pier.ApproveJob(e);
            }
        }

        public void CancelJob(JobApprovedCancelledEventArgs e)
        {
            if (_Pier != null)
            {
                _Pier.CancelJob(e);
            }
        }

        public void ConvertNetworkPrinter(NewNetworkPrinterEventArgs e)
        {
            if (_Pier != null)
            {
                _Pier.ConvertNetworkPrinter(e);
            }
        }
    }
}
