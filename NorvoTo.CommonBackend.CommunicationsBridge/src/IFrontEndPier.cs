/*
 * Its events share delegate types with FrontEndAnchorArm's handler methods, and ApproveJob and
 * CancelJob take the argument type that IBackEndPier's JobApproved and JobCancelled events carry.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public interface IFrontEndPier
    {

        event JobPostedHandler JobPosted;
        event JobCompletedHandler JobCompleted;
        event BackendShutdownHandler BackendShutdown;


        void ApproveJob(JobApprovedCancelledEventArgs e);
        void CancelJob(JobApprovedCancelledEventArgs e);
        void ConvertNetworkPrinter(NewNetworkPrinterEventArgs e);
    }
}
