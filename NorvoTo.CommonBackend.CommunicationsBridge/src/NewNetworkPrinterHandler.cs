/*
 * Delegate type of the NewNetworkPrinter events on IBackEndPier and both anchor arms.
 */
namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    public delegate void NewNetworkPrinterHandler(NewNetworkPrinterEventArgs e);
}
