using System;
using System.Runtime.InteropServices;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Structures
{
    /// <summary>
    /// A printer's device mode, the printer form of the union (dmOrientation to dmPrintQuality).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct DEVMODE
    {
        /// <summary>
        /// Order and widths must match the native structure byte for byte. With CharSet.Auto the
        /// 32-character names are wide on Unicode, so both strings set the size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public UInt16 dmSpecVersion;
        public UInt16 dmDriverVersion;
        public UInt16 dmSize;
        /// <summary>
        /// This many private driver bytes follow the structure in memory and are not part of this
        /// marshalled copy.
        /// </summary>
        public UInt16 dmDriverExtra;
        public DM dmFields;
        public DMORIENT dmOrientation;
        public DMPAPER dmPaperSize;
        public Int16 dmPaperLength;
        public Int16 dmPaperWidth;
        public Int16 dmScale;
        public Int16 dmCopies;
        public DMBIN dmDefaultSource;
        public DMRES dmPrintQuality;
        public DMCOLOR dmColor;
        public DMDUP dmDuplex;
        public Int16 dmYResolution;
        public DMTT dmTTOption;
        public DMCOLLATE dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public UInt16 dmLogPixels;
        public UInt32 dmBitsPerPel;
        public UInt32 dmPelsWidth;
        public UInt32 dmPelsHeight;
        public DMNUP dmNup;
        public UInt32 dmDisplayFrequency;
        public DMICMMETHOD dmICMMethod;
        public DMICM dmICMIntent;
        public DMMEDIA dmMediaType;
        public DMDITHER dmDitherType;
        public UInt32 dmReserved1;
        public UInt32 dmReserved2;
        public UInt32 dmPanningWidth;
        public UInt32 dmPanningHeight;
    }
}
