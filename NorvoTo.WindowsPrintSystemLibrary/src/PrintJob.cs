using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary
{
	public partial class PrintJob
	{
        /// <summary>
        /// The first call passes a null buffer and zero size to learn the required size, then a
        /// second call passes a buffer of that size. CharSet.Auto selects the Unicode entry point
        /// on current Windows, so string fields in the returned structure are marshalled as wide
        /// strings.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "GetJob", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        static extern bool GetJobImport(IntPtr hPrinter, Int32 JobId, Int32 Level, IntPtr pJob, Int32 cbBuf, out Int32 pcbNeeded);

        /// <summary>
        /// With a null pJob and Level 0, SetJob only applies Command to the job and changes none of
        /// its settings. IssueCommand relies on this.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetJob", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern bool SetJobImport(IntPtr hPrinter, Int32 JobId, Int32 Level, IntPtr pJob, NorvoTo.WindowsPrintSystemLibrary.Win32.Enums.JOB_CONTROL Command);


        #region "Static Members"

        /// <summary>
        /// Registry of every PrintJob created in this process, keyed by spooler job id. The
        /// constructors add to it. Nothing shown ever removes an entry, so a job id maps to one
        /// instance for the life of the process.
        /// </summary>
        private static Dictionary<int, PrintJob> _jobs;

        /// <summary>
        /// Returns a reference to all the jobs queued.
        /// </summary>
        private static Dictionary<int, PrintJob> Jobs
        {
            // Created lazily on first access. There is no locking, so first use from several
            // threads at once could create separate dictionaries.
            get
            {
                if (PrintJob._jobs == null)
                {
                    PrintJob._jobs = new Dictionary<int, PrintJob>();
                }
                return PrintJob._jobs;
            }
        }

        /// <summary>
        /// Returns a job given a JobId.
        /// </summary>
        /// <param name="jobID">The JobId that should be returned.</param>
        /// <param name="job">When this method completes, contains the 
        /// job that was obtained.</param>
        /// <returns>True if the job was obtained; otherwise, false.</returns>
        public static bool GetJob(Int32 jobID, out PrintJob job)
        {
            // Returns false and sets job to null when no PrintJob has been created for this id.
            return PrintJob.Jobs.TryGetValue(jobID, out job);
        }

        /// <summary>
        /// Returns a reference to the job referenced by info.
        /// </summary>
        /// <typeparam name="T">The type of JOB_INFO_BASE.</typeparam>
        /// <param name="info">A reference to a JOB_INFO_BASE 
        /// structure obtained from a GetJob or EnumJob API call.</param>
        /// <returns>A reference to a PrintJob.</returns>
        internal static NorvoTo.WindowsPrintSystemLibrary.PrintJob GetJob<T>(T info) where T : Win32.Structures.JOB_INFO_BASE
        {
            // Stays null when info is neither JOB_INFO_1 nor JOB_INFO_2, so a caller passing any
            // other JOB_INFO_BASE gets null back.
            PrintJob job = null;

            if (info is Win32.Structures.JOB_INFO_1)
            {
                Win32.Structures.JOB_INFO_1 info1 = info as Win32.Structures.JOB_INFO_1;
                // Reuses an existing instance for this job id so repeated enumeration updates one
                // object instead of creating duplicates.
                PrintJob.GetJob(info1.JobId, out job);

                if (job == null)
                {
                    // A new instance registers itself and starts monitoring, but its properties
                    // are not filled from info here. Only an existing instance has SetFields
                    // applied, so a fresh job shows defaults until it is refreshed.
                    return new PrintJob(info1);
                }
                else
                {
                    // The existing instance is updated in place and returned through the final
                    // return below.
                    job.SetFields(info1);
                }
            }
            else if (info is Win32.Structures.JOB_INFO_2)
            {
                Win32.Structures.JOB_INFO_2 info2 = info as Win32.Structures.JOB_INFO_2;
                PrintJob.GetJob(info2.JobId, out job);

                if (job == null)
                {
                    return new PrintJob(info2);
                }
                else
                {
                    job.SetFields(info2);
                }
            }

            return job;
        }

        #endregion
    }
}
