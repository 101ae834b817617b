/*
 * Lets a remote caller push back-end notifications into this process: JobApprovedHandler,
 * JobCancelledHandler and NewNetworkPrinterHandler each re-raise the matching event, and do
 * nothing when that event has no subscribers. Their signatures match the delegate types of
 * IBackEndPier's events, so they can be subscribed to those events directly.
 */
using System;
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public class BackEndAnchorArm:MarshalByRefObject
    {
        public event JobApprovedCancelledHandler JobApproved;
        public event JobApprovedCancelledHandler JobCancelled;
        public event NewNetworkPrinterHandler NewNetworkPrinter;

        public void JobApprovedHandler(JobApprovedCancelledEventArgs e)
        {
            if (JobApproved != null)
            {
                JobApproved(e);
            }
        }

        public void JobCancelledHandler(JobApprovedCancelledEventArgs e)
        {
            if (JobCancelled != null)
            {
                JobCancelled(e);
            }
        }

        public void NewNetworkPrinterHandler(NewNetworkPrinterEventArgs e)
        {
            if (NewNetworkPrinter != null)
            {
                NewNetworkPrinter(e);
            }
        }
        /// <summary>
        /// A null lease means the remoting infrastructure never expires this object while it is
        /// published.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
   
}
