/*
 * Delegate type of the JobCompleted events on IFrontEndPier and FrontEndAnchorArm.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public delegate void JobCompletedHandler(JobCompletedEventArgs e);
}
