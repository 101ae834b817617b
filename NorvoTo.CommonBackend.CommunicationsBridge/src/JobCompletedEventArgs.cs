/*
 * Serializable, read-only argument for job completion that also records whether the job ended by
 * cancellation. The single-argument constructor is shorthand for a normal finish, so new
 * JobCompletedEventArgs(5) reads back JobId 5 and Cancelled false.
 */
using System;

namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    [Serializable]
    public sealed class JobCompletedEventArgs:EventArgs
    {
        private int _jobID;
        private bool _cancelled;

        public bool Cancelled
        {
            get
            {
                return _cancelled;
            }
        }

        public int JobId
        {
            get { return _jobID; }
        }

        public JobCompletedEventArgs(int jobID, bool cancelled)
        {
            _jobID = jobID;
            _cancelled = cancelled;
        }

        public JobCompletedEventArgs(int jobID)
        {
            _jobID = jobID;
            _cancelled = false;
        }
    }
}
