using System;
using System.Runtime.Remoting;

using NorvoTo.CommonBackend.CommunicationsBridge;

namespace NorvoTo.CommonBackend.Backend
{
    /// <summary>
    /// The span of the bridge, published at Span.rem: the front ends reach it as IFrontEndPier and
    /// the back end as IBackEndPier. Each call on one side raises the matching event on the other.
    /// </summary>
    public class Span : MarshalByRefObject, IFrontEndPier, IBackEndPier
    {
        private static Span _Instance;

        public static Span GetSpan()
        {
            if (_Instance == null)
            {
                _Instance = new Span();
            }
            return _Instance;
        }

        // Raised to the front ends.
        public event JobPostedHandler JobPosted;
        public event JobCompletedHandler JobCompleted;
        public event BackendShutdownHandler BackendShutdown;

        // Raised to the back end.
        public event JobApprovedCancelledHandler JobApproved;
        public event JobApprovedCancelledHandler JobCancelled;
        public event NewNetworkPrinterHandler NewNetworkPrinter;

        // A front end subscribes its anchor arm and never unsubscribes, so each front end is called
        // in turn: one whose process has gone fails with a RemotingException and is dropped, and the
        // others still get the event.
        public void PostJob(JobPostedEventArgs e)
        {
            if (JobPosted != null)
                foreach (JobPostedHandler handler in JobPosted.GetInvocationList())
                    try { handler(e); }
                    catch (RemotingException) { JobPosted -= handler; }
        }

        public void CompleteJob(JobCompletedEventArgs e)
        {
            if (JobCompleted != null)
                foreach (JobCompletedHandler handler in JobCompleted.GetInvocationList())
                    try { handler(e); }
                    catch (RemotingException) { JobCompleted -= handler; }
        }

        public void ShutdownBackend(BackendShutdownEventArgs e)
        {
            if (BackendShutdown != null)
                foreach (BackendShutdownHandler handler in BackendShutdown.GetInvocationList())
                    try { handler(e); }
                    catch (RemotingException) { BackendShutdown -= handler; }
        }

        public void ApproveJob(JobApprovedCancelledEventArgs e)
        {
            if (JobApproved != null)
                JobApproved(e);
        }

        public void CancelJob(JobApprovedCancelledEventArgs e)
        {
            if (JobCancelled != null)
                JobCancelled(e);
        }

        public void ConvertNetworkPrinter(NewNetworkPrinterEventArgs e)
        {
            if (NewNetworkPrinter != null)
                NewNetworkPrinter(e);
        }

        /// <summary>
        /// A null lease keeps the span alive for as long as the back end runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
