using System.Drawing;

namespace NorvoTo.LogSheet_2_0.Manager
{
    /// <summary>
    /// The Manager's toolbar and tree images. The art is missing, so each is a blank 16 x 16 placeholder.
    /// </summary>
    internal static class LS2Manager
    {
        internal static Bitmap SmartFolderSmall { get { return new Bitmap(16, 16); } }
        internal static Bitmap MBiTunesSmartPlaylist { get { return new Bitmap(16, 16); } }
        internal static Bitmap billing_ids { get { return new Bitmap(16, 16); } }
        internal static Bitmap import1 { get { return new Bitmap(16, 16); } }
        internal static Bitmap export { get { return new Bitmap(16, 16); } }
        internal static Bitmap insp_chart_popup_pie { get { return new Bitmap(16, 16); } }
        internal static Bitmap Add { get { return new Bitmap(16, 16); } }
        internal static Bitmap Remove { get { return new Bitmap(16, 16); } }
        internal static Bitmap gerar { get { return new Bitmap(16, 16); } }
    }
}
