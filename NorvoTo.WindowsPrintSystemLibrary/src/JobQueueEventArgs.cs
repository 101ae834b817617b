/*
 * Carries a print job's identifier together with its PrintJob object as read-only event data, both
 * fixed when the arguments are created.
 */
using System;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    public class JobQueueEventArgs : EventArgs
    {
        #region Instance Variables

        private int _jobID;
        private PrintJob _job;

        #endregion

        #region Constructors

        public JobQueueEventArgs(int jobID, PrintJob job)
        {
            _jobID = jobID;
            _job = job;
        }

        #endregion

        #region Properties

        public int JobID { get { return _jobID; } }
        public PrintJob Job { get { return _job; } }

        #endregion
    }
}
