/*
 * Carries a shutdown reason as a serializable, read-only event argument, so it can cross a
 * remoting boundary by value; the reason is stored exactly as given, null included.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    using System;

    [Serializable]

    public sealed class BackendShutdownEventArgs : EventArgs
    {
        private string _reason;
        public string Reason
        {
            get { return _reason; }
        }
        public BackendShutdownEventArgs(string Reason)
        {
            _reason = Reason;
        }
    }
}
