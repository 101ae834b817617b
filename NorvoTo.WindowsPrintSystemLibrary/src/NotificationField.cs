/*
 * Defines typed printer and job notifications, each pairing the notify field it reports with a
 * value of any type, and job notifications also carry a job ID. Non-generic abstract bases at each
 * level let notifications with different value types be held as one type and later cast to the
 * generic form to read Value.
 */
namespace NorvoTo.WindowsPrintSystemLibrary
{
    public abstract class NotificationField
    {
    }

    public abstract class NotificationBase<T> : NotificationField
    {
        #region Instance Variables

        private T _field;

        #endregion

        #region Properties

        /// <summary>
        /// Only subclasses can set the field, and both concrete classes do so in their
        /// constructors.
        /// </summary>
        public T Field
        {
            get { return _field; }
            protected set { _field = value; }
        }

        #endregion
    }

    public abstract class PrinterNotification : NotificationBase<Win32.Enums.PRINTER_NOTIFY_FIELD>
    {
    }

    public class PrinterNotification<T> : PrinterNotification
    {
        #region Instance Variables

        private T _value;

        #endregion

        #region Properties

        public T Value
        {
            get { return _value; }
            protected set { _value = value; }
        }

        #endregion

        #region Constructors

        public PrinterNotification(Win32.Enums.PRINTER_NOTIFY_FIELD field, T value)
        {
            Field = field;
            Value = value;
        }

        #endregion
    }

    public abstract class JobNotification : NotificationBase<Win32.Enums.JOB_NOTIFY_FIELD>
    {
        #region Instance Variables

        private int _jobID;

        #endregion

        #region Constructors

        public JobNotification(int jobID)
        {
            JobID = jobID;
        }

        #endregion

        #region Properties

        public int JobID
        {
            get { return _jobID; }
            protected set { _jobID = value; }
        }

        #endregion
    }

    public class JobNotification<T> : JobNotification
    {
        #region Instance Variables

        private T _value;

        #endregion

        #region Properties

        public T Value
        {
            get { return _value; }
            protected set { _value = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The job ID goes to the base constructor first; for example, a notification built with
        /// jobID 7 reports 7 from JobID.
        /// </summary>
        public JobNotification(Win32.Enums.JOB_NOTIFY_FIELD field, T value, int jobID)
            : base(jobID)
        {
            Field = field;
            Value = value;
        }

        #endregion
    }
}
