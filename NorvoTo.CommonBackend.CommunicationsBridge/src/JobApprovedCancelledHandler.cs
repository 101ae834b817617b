/*
 * Delegate shared by both the JobApproved and JobCancelled events.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public delegate void JobApprovedCancelledHandler(JobApprovedCancelledEventArgs e);
}
