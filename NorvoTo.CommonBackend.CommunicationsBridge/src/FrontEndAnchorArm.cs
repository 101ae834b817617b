/*
 * Lets a remote caller push front-end notifications into this process: JobPostedHandler,
 * JobCompletedHandler and BackendShutdownHandler re-raise JobPosted, JobCompleted and
 * BackendShutdown, and skip the raise when no one has subscribed. Their signatures match the
 * delegate types of IFrontEndPier's events, so they can be subscribed to those events directly.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    using System;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;

    public class FrontEndAnchorArm : MarshalByRefObject
    {
        public event JobPostedHandler JobPosted;
        public event JobCompletedHandler JobCompleted;
        public event BackendShutdownHandler BackendShutdown;
        public event NewNetworkPrinterHandler NewNetworkPrinter;

        public void JobPostedHandler(JobPostedEventArgs e)
        {
            if (JobPosted != null)
            {
                JobPosted(e);
            }
        }

        public void JobCompletedHandler(JobCompletedEventArgs e)
        {
            if (JobCompleted != null)
            {
                JobCompleted(e);
            }
        }

        public void BackendShutdownHandler(BackendShutdownEventArgs e)
        {
            if (BackendShutdown != null)
            {
                BackendShutdown(e);
            }
        }

        public void NewNetworkPrinterHandler(NewNetworkPrinterEventArgs e)
        {
        }
        /// <summary>
        /// Returning null gives an infinite remoting lease, so the object is not disconnected after
        /// idle time.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

}
