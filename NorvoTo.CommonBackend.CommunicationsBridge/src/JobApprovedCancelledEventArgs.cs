/*
 * Serializable, read-only argument that names the job for both approval and cancellation events;
 * the id is stored as given, with no range check.
 */
using System;

namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    [Serializable]
    public sealed class JobApprovedCancelledEventArgs : EventArgs
    {
        private int _jobId;

        public int JobId
        {
            get { return _jobId; }
        }

        public JobApprovedCancelledEventArgs(int jobId)
        {
            _jobId = jobId;
        }
    }
}
