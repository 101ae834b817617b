/*
 * Delegate type of the BackendShutdown events on IFrontEndPier and FrontEndAnchorArm.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public delegate void BackendShutdownHandler(BackendShutdownEventArgs e);
}
