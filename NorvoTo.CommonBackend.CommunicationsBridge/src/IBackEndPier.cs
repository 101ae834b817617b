/*
 * Its methods take the argument types that IFrontEndPier's events carry (PostJob with JobPosted,
 * CompleteJob with JobCompleted, ShutdownBackend with BackendShutdown), and its events have the
 * same delegate types as BackEndAnchorArm's handler methods, which can subscribe to them.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public interface IBackEndPier
    {
        
        void PostJob(JobPostedEventArgs e);
        void CompleteJob(JobCompletedEventArgs e);
        void ConvertNetworkPrinter(NewNetworkPrinterEventArgs e);
        void ShutdownBackend(BackendShutdownEventArgs e);


        event JobApprovedCancelledHandler JobApproved;
        event JobApprovedCancelledHandler JobCancelled;
        event NewNetworkPrinterHandler NewNetworkPrinter;
        


    }

    
}
