using System.Runtime.Remoting;
using NorvoTo.CommonBackend.Backend;
using NorvoTo.CommonBackend.CommunicationsBridge;
using Xunit;

namespace LogSheet.Tests
{
    public class BackendTests
    {
        [Fact]
        public void BackEndCallsReachFrontEndEventsThroughTheSpan()
        {
            // The front end is reached through the span, and the back end raises its calls through
            // the anchorage. The asserts assume each call delivers its event before returning.
            IFrontEndPier frontEnd = Span.GetSpan();
            JobPostedEventArgs posted = null;
            JobCompletedEventArgs completed = null;
            BackendShutdownEventArgs shutdown = null;
            frontEnd.JobPosted += e => posted = e;
            frontEnd.JobCompleted += e => completed = e;
            frontEnd.BackendShutdown += e => shutdown = e;

            PrintJob job = new PrintJob();
            job.DocumentName = "report.pdf";
            job.Pages = 3;
            job.Paper = new PaperType(2100, 2970, "A4");
            Anchorage.GetAnchorage().PostJob(new JobPostedEventArgs(5, job));
            Anchorage.GetAnchorage().CompleteJob(new JobCompletedEventArgs(5, true));
            Anchorage.GetAnchorage().ShutdownBackend(new BackendShutdownEventArgs("Service stopping"));

            Assert.Equal(5, posted.JobId);
            Assert.Equal("report.pdf", posted.JobDetails.DocumentName);
            Assert.Equal(3, posted.JobDetails.Pages);
            // PaperSet turns true once Paper has been assigned.
            Assert.True(posted.JobDetails.PaperSet);
            // The second constructor argument is the cancelled flag.
            Assert.True(completed.Cancelled);
            Assert.Equal("Service stopping", shutdown.Reason);
        }

        [Fact]
        public void AFrontEndThatHasGoneIsDroppedAndTheOthersStillGetTheEvents()
        {
            IFrontEndPier frontEnd = Span.GetSpan();
            int goneCalls = 0, posted = 0;
            JobCompletedEventArgs completed = null;
            BackendShutdownEventArgs shutdown = null;
            // Each throwing handler stands for a front end that has gone, and it is dropped after
            // its first RemotingException.
            frontEnd.JobPosted += e => { goneCalls++; throw new RemotingException("Connection refused"); };
            frontEnd.JobCompleted += e => { goneCalls++; throw new RemotingException("Connection refused"); };
            frontEnd.BackendShutdown += e => { goneCalls++; throw new RemotingException("Connection refused"); };
            // Handlers after a failing one must still be called.
            frontEnd.JobPosted += e => posted++;
            frontEnd.JobCompleted += e => completed = e;
            frontEnd.BackendShutdown += e => shutdown = e;

            Anchorage.GetAnchorage().PostJob(new JobPostedEventArgs(21, new PrintJob()));
            Anchorage.GetAnchorage().PostJob(new JobPostedEventArgs(21, new PrintJob()));
            Anchorage.GetAnchorage().CompleteJob(new JobCompletedEventArgs(21, false));
            Anchorage.GetAnchorage().ShutdownBackend(new BackendShutdownEventArgs("Service stopping"));

            Assert.Equal(2, posted);
            Assert.Equal(21, completed.JobId);
            Assert.Equal("Service stopping", shutdown.Reason);
            // One call per event: the second post no longer reaches the dropped JobPosted handler.
            Assert.Equal(3, goneCalls);
        }

        [Fact]
        public void FrontEndCallsComeBackAsAnchorageEvents()
        {
            int approved = 0, cancelled = 0;
            NewNetworkPrinterEventArgs printer = null;
            // Subscribed before the front-end calls, which come back as these events.
            Anchorage.GetAnchorage().JobApproved += e => approved = e.JobId;
            Anchorage.GetAnchorage().JobCancelled += e => cancelled = e.JobId;
            Anchorage.GetAnchorage().NewNetworkPrinter += e => printer = e;

            IFrontEndPier frontEnd = Span.GetSpan();
            frontEnd.ApproveJob(new JobApprovedCancelledEventArgs(7));
            frontEnd.CancelJob(new JobApprovedCancelledEventArgs(8));
            frontEnd.ConvertNetworkPrinter(new NewNetworkPrinterEventArgs("P1", @"\\srv", "<data/>", "bob"));

            Assert.Equal(7, approved);
            Assert.Equal(8, cancelled);
            Assert.Equal(@"\\srv", printer.ServerName);
        }
    }
}
