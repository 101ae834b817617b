using System;

using NorvoTo.CommonBackend.CommunicationsBridge;

namespace NorvoTo.CommonBackend.Backend
{
    /// <summary>
    /// The back end's side of the bridge, counterpart of the front end's Anchorage. It lives in the
    /// back end's own process, so it reaches the span directly rather than through a second channel.
    /// </summary>
    public class Anchorage : IBackEndPier
    {
        private static Anchorage _Instance;
        private IBackEndPier _Pier;
        private BackEndAnchorArm _AnchorArm;

        /// <summary>
        /// The span is the same singleton Backend subscribes to. These handlers are added alongside
        /// its console ones and replace none of them.
        /// </summary>
        private Anchorage()
        {
            _Pier = Span.GetSpan();
            _AnchorArm = new BackEndAnchorArm();
            _Pier.JobApproved += new JobApprovedCancelledHandler(_AnchorArm.JobApprovedHandler);
            _AnchorArm.JobApproved += new JobApprovedCancelledHandler(JobApprovedHandler);
            _Pier.JobCancelled += new JobApprovedCancelledHandler(_AnchorArm.JobCancelledHandler);
            _AnchorArm.JobCancelled += new JobApprovedCancelledHandler(JobCancelledHandler);
            _Pier.NewNetworkPrinter += new NewNetworkPrinterHandler(_AnchorArm.NewNetworkPrinterHandler);
            _AnchorArm.NewNetworkPrinter += new NewNetworkPrinterHandler(NewNetworkPrinterHandler);
        }

        private void JobApprovedHandler(JobApprovedCancelledEventArgs e)
        {
            if (JobApproved != null)
                JobApproved(e);
        }
        private void JobCancelledHandler(JobApprovedCancelledEventArgs e)
        {
            if (JobCancelled != null)
                JobCancelled(e);
        }
        private void NewNetworkPrinterHandler(NewNetworkPrinterEventArgs e)
        {
            if (NewNetworkPrinter != null)
                NewNetworkPrinter(e);
        }

        /// <summary>
        /// The first call creates the instance and subscribes it to the span's approve, cancel and
        /// network printer events.
        /// </summary>
        public static Anchorage GetAnchorage()
        {
            if (_Instance == null)
            {
                _Instance = new Anchorage();
            }
            return _Instance;
        }

        public event JobApprovedCancelledHandler JobApproved;
        public event JobApprovedCancelledHandler JobCancelled;
        public event NewNetworkPrinterHandler NewNetworkPrinter;

        /// <summary>
        /// _Pier is never null here; the constructor would have thrown while subscribing to a null
        /// span.
        /// </summary>
        public void PostJob(JobPostedEventArgs e)
        {
            _Pier.PostJob(e);
        }

        public void CompleteJob(JobCompletedEventArgs e)
        {
            _Pier.CompleteJob(e);
        }

        public void ConvertNetworkPrinter(NewNetworkPrinterEventArgs e)
        {
            _Pier.ConvertNetworkPrinter(e);
        }

        /// <summary>
        /// Routed through the span, so front ends hear the shutdown through their own
        /// subscriptions.
        /// </summary>
        public void ShutdownBackend(BackendShutdownEventArgs e)
        {
            _Pier.ShutdownBackend(e);
        }
    }
}
