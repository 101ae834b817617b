/*
 * Serializable, read-only bundle of strings that describes a network printer, passed to
 * ConvertNetworkPrinter calls and NewNetworkPrinter events. Values are stored without validation,
 * null included.
 */
using System;

namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    [Serializable]
    public sealed class  NewNetworkPrinterEventArgs : EventArgs
    {

        private string _SerializedPrinterData;
        private string _ServerName;
        private string _PrinterName;
        private string _UserName;

        public string SerializedPrinterData
        {
            get { return _SerializedPrinterData; }
        }
        public string PrinterName
        {
            get { return _PrinterName; }
        }
        public string ServerName
        {
            get { return _ServerName; }
        }

        public string UserName
        {
            get { return _UserName; }
        }

        /// <summary>
        /// The parameters run PrinterName, ServerName, SerializedPrinterData, UserName, unlike the
        /// field order; all four are strings, so a swapped argument compiles silently and ends up
        /// under the wrong property.
        /// </summary>
        public NewNetworkPrinterEventArgs(string PrinterName, string ServerName, string SerializedPrinterData, string UserName)
        {
            this._PrinterName = PrinterName;
            this._ServerName = ServerName;
            this._SerializedPrinterData = SerializedPrinterData;
            this._UserName = UserName;
        }
    }
}
