/*
 * Delegate type of the JobPosted events on IFrontEndPier and FrontEndAnchorArm.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public delegate void JobPostedHandler(JobPostedEventArgs e);
}
