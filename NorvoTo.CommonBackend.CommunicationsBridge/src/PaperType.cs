/*
 * Describes a paper size with dimensions in tenths of a millimetre and derives PostScript point
 * sizes from them. The values are fixed at construction, and because the type is serializable it
 * travels inside a serialized PrintJob.
 */
using System;

namespace NorvoTo.CommonBackend.CommunicationsBridge
{
    [Serializable]
    public class PaperType
    {
        private double _width;
        private double _height;
        private string _name;

        public double Width
        {
            get
            {
                return _width;
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// A point is 1/72 inch and an inch is 254 tenths of a millimetre, so width * 72 / 254
        /// converts between them; 2100 (A4) gives 595.28, which Math.Round turns into 595.
        /// Math.Round rounds exact halves to the nearest even number.
        /// </summary>
        public double PostScriptWidth
        {
            get
            {
                return Math.Round((_width * 72) / 254);
            }
        }

        /// <summary>
        /// Same conversion for height: 2970 gives 841.89, which rounds to 842.
        /// </summary>
        public double PostScriptHeight
        {
            get
            {
                return Math.Round((_height * 72) / 254);
            }
        }

        public PaperType(double width, double height, string name)
        {
            _width = width;
            _height = height;
            _name = name;
        }
    }
}
