/*
 * Serializable, read-only argument that pairs a job id with its PrintJob details. PrintJob is a
 * struct, so the constructor stores its own copy, and later changes to the caller's PrintJob do
 * not reach this argument. The id is kept apart from JobDetails.JobID, and nothing here checks
 * that the two agree.
 */
using System;
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    [Serializable]
    public sealed class JobPostedEventArgs : EventArgs
    {
        private int _jobId;
        private PrintJob _jobDetails;
        public int JobId
        {
            get { return _jobId; }
        }

        public PrintJob JobDetails
        {
            get { return _jobDetails; }
        }

        public JobPostedEventArgs(int jobId, PrintJob jobDetails)
        {
            this._jobId = jobId;
            this._jobDetails = jobDetails;
        }
    }
}
