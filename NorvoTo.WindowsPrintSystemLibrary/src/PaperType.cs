/*
 * Provides a catalogue of standard paper sizes keyed by DMPAPER values, along with a small width,
 * height and name record used both for catalogue entries and for any custom size built with the
 * public constructor. The static constructor fills one shared dictionary a single time, before the
 * type is first used, and the internal PaperTypes property hands that same dictionary to the rest
 * of the library for lookups by DMPAPER code. Sizes are held as doubles in tenths of a millimetre,
 * and the PostScript properties convert them to whole points each time they are read. Instances
 * expose only getters, so no member shown changes a size or name after construction.
 */
using System;
using System.Collections.Generic;
using NorvoTo.WindowsPrintSystemLibrary.Win32.Enums;

namespace NorvoTo.WindowsPrintSystemLibrary
{
    /// <summary>
    /// This class represents the different types of paper that can be used with the project.
    /// The values of heights/widths are in tenths of a millimeter.
    /// </summary>
    public class PaperType
    {
        /// <summary>
        /// Contains the standard paper sizes for printing.
        /// </summary>
        private static Dictionary<DMPAPER, PaperType> _pageSizes;

        /// <summary>
        /// This field contains the paper's width in tenths of a millimeter.
        /// </summary>
        private double _width;

        /// <summary>
        /// This variable contains the paper's height in tenths of a millimeter.
        /// </summary>
        private double _height;

        /// <summary>
        /// Contains the name of the paper type.
        /// </summary>
        private string _name;

        /// <summary>
        /// This property returns paper types.
        /// </summary>
        internal static Dictionary<DMPAPER, PaperType> PaperTypes
        {
            get 
            {
                // Returns the shared dictionary itself rather than a copy, so any entry added or
                // removed through it is seen by every later lookup in the process. It is never
                // null when read, because the static constructor assigns it before any static
                // member can be accessed.
                return _pageSizes;
            }
        }

        /// <summary>
        /// This property returns a value in tenths of a mm that represents the width of the paper.
        /// </summary>
        public double Width
        {
            get
            {
                // Returns the stored value unrounded, so a custom size keeps any fractional tenths
                // passed to the constructor. Only the PostScript properties round.
                return _width;
            }
        }

        /// <summary>
        /// This property returns a value in tenths of a mm that represents the height of the paper.
        /// </summary>
        public double Height
        {
            get
            {
                // Returns the raw stored height, also unrounded. Catalogue entries pass whole
                // tenths, so for them this value is always an integer-valued double.
                return _height;
            }
        }

        /// <summary>
        /// This property returns the name of this paper type.
        /// </summary>
        public string Name
        {
            get
            {
                // May be null for a custom instance, because the constructor stores the name
                // without checks. Names are not lookup keys: the ISO_B4 and ISO_B4_ entries both
                // carry the text "ISO_B4", so code that needs a specific entry should go through
                // the DMPAPER key.
                return _name;
            }
        }

        /// <summary>
        /// This property returns a value in points, that a PostScript printer would expect.
        /// It's a conversion from the value stored internally (1/10 of a mm) to points.
        /// </summary>
        public double PostScriptWidth
        {
            get
            {
                // Converts tenths of a millimetre to points. One inch is 254 tenths and holds 72
                // points, so the value is multiplied by 72 and divided by 254. Because _width is a
                // double, the arithmetic is floating point and nothing is truncated before
                // rounding. For A4, 2100 * 72 / 254 = 595.28, which rounds to 595. Math.Round with
                // no mode argument sends an exact half to the nearest even integer. The value is
                // recomputed on each read and not cached.
                return Math.Round(_width * 72 / 254);
            }
        }

        /// <summary>
        /// This property returns a value in points, that a PostScript printer would expect.
        /// It's a conversion from the value stored internally (1/10 of a mm) to points.
        /// </summary>
        public double PostScriptHeight
        {
            get
            {
                // Applies the same conversion to the height. A4's 2970 gives 841.89, which rounds
                // to 842. Letter's 2794 is exactly 11 inches and gives 792 with nothing to round.
                // Width and height are rounded separately, so a rotated entry yields the same two
                // point values in swapped order.
                return Math.Round(_height * 72 / 254);
            }
        }

        /// <summary>
        /// This is the static class constructor specified according to C# language specifications.
        /// This class will construct all the available paper types, which the library supports.
        /// These are referred to as “Standard Paper Types” in the library.
        /// </summary>
        static PaperType()
        {
            // Construct the static dictionary of standard paper types.
            _pageSizes = new Dictionary<DMPAPER, PaperType>();

            // Each entry maps a DMPAPER key to a width, then a height, in tenths of a millimetre.
            // Here 2540 by 2794 is 254 by 279.4 mm, which is 10 by 11 inches, matching the name.
            // Dictionary.Add throws on a repeated key. A throw inside a static constructor leaves
            // the whole type unusable for the rest of the process, so each key added here must be
            // distinct.
            _pageSizes.Add(DMPAPER._10X11, new PaperType(
                2540,
                2794,
                "10x11"));

            _pageSizes.Add(DMPAPER._10X14, new PaperType(
                2540,
                3556,
                "10x14"));

            _pageSizes.Add(DMPAPER._11X17, new PaperType(
                2794,
                4318,
                "11x17"));

            _pageSizes.Add(DMPAPER._12X11, new PaperType(
                3049,
                2795,
                "12x11"));

            _pageSizes.Add(DMPAPER._15X11, new PaperType(
                3810,
                2794,
                "15x11"));

            _pageSizes.Add(DMPAPER._9X11, new PaperType(
                2286,
                2794,
                "9x11"));

            _pageSizes.Add(DMPAPER.A_PLUS, new PaperType(
                2270,
                3560,
                "A_PLUS"));

            // A2 is 420 by 594 mm. The later ISO_A2 entry holds the same numbers under a different
            // key, so two keys can map to equal sizes without conflict. Only the keys must differ.
            _pageSizes.Add(DMPAPER.A2, new PaperType(
                4200,
                5940,
                "A2"));

            _pageSizes.Add(DMPAPER.A3, new PaperType(
                2970,
                4200,
                "A3"));

            _pageSizes.Add(DMPAPER.A3_EXTRA, new PaperType(
                3220,
                4450,
                "A3_EXTRA"));

            // This entry has the same width, height order as A3_EXTRA just above. The transverse
            // variants in this table do not swap dimensions; only the entries named ROTATED do.
            _pageSizes.Add(DMPAPER.A3_EXTRA_TRANSVERSE, new PaperType(
                3220,
                4450,
                "A3_EXTRA_TRANSVERSE"));

            // Rotated entries swap the two arguments of their base size. A3 is 2970 by 4200, so
            // A3_ROTATED is 4200 by 2970, which gives 1191 by 842 points.
            _pageSizes.Add(DMPAPER.A3_ROTATED, new PaperType(
                4200,
                2970,
                "A3_ROTATED"));

            // The stored name text here differs from the key's spelling, so a display of Name will
            // not match the enum member name for this entry.
            _pageSizes.Add(DMPAPER.A3_TRANSVERSE, new PaperType(
                2970,
                4200,
                "A3_TRAVERSE"));

            // A4 is 210 by 297 mm, which converts to 595 by 842 points. A4_TRANSVERSE and A4SMALL
            // below store the same pair, so size alone cannot tell these three keys apart.
            _pageSizes.Add(DMPAPER.A4, new PaperType(
                2100,
                2970,
                "A4"));

            _pageSizes.Add(DMPAPER.A4_EXTRA, new PaperType(
                2355,
                3223,
                "A4_EXTRA"));

            _pageSizes.Add(DMPAPER.A4_PLUS, new PaperType(
                2100,
                3300,
                "A4_PLUS"));

            _pageSizes.Add(DMPAPER.A4_ROTATED, new PaperType(
                2970,
                2100,
                "A4_ROTATED"));

            _pageSizes.Add(DMPAPER.A4_TRANSVERSE, new PaperType(
                2100,
                2970,
                "A4_TRANSVERSE"));

            _pageSizes.Add(DMPAPER.A4SMALL, new PaperType(
                2100,
                2970,
                "A4SMALL"));

            _pageSizes.Add(DMPAPER.A5, new PaperType(
                1480,
                2100,
                "A5"));

            _pageSizes.Add(DMPAPER.A5_EXTRA, new PaperType(
                1740,
                2350,
                "A5_EXTRA"));

            _pageSizes.Add(DMPAPER.A5_ROTATED, new PaperType(
                2100,
                1480,
                "A5_ROTATED"));

            _pageSizes.Add(DMPAPER.A5_TRANSVERSE, new PaperType(
                1480,
                2100,
                "A5_TRANSVERSE"));

            _pageSizes.Add(DMPAPER.A6, new PaperType(
                1050,
                1480,
                "A6"));

            _pageSizes.Add(DMPAPER.A6_ROTATED, new PaperType(
                1480,
                1050,
                "A6_ROTATED"));

            _pageSizes.Add(DMPAPER.B_PLUS, new PaperType(
                3050,
                4870,
                "B_PLUS"));

            _pageSizes.Add(DMPAPER.B4, new PaperType(
                2500,
                3540,
                "B4"));

            // Only the rotated form of B4 (JIS) is listed, as 3640 by 2570. The plain B4 key above
            // uses 2500 by 3540, so these two entries are not simple swaps of each other.
            _pageSizes.Add(DMPAPER.B4_JIS_ROTATED, new PaperType(
                3640,
                2570,
                "B4_JIS_ROTATED"));

            _pageSizes.Add(DMPAPER.B5, new PaperType(
                1820,
                2570,
                "B5"));

            _pageSizes.Add(DMPAPER.B5_EXTRA, new PaperType(
                2010,
                2760,
                "B5_EXTRA"));

            _pageSizes.Add(DMPAPER.B5_JIS_ROTATED, new PaperType(
                2570,
                1820,
                "B5_JIS_ROTATED"));

            _pageSizes.Add(DMPAPER.B5_TRANSVERSE, new PaperType(
                1820,
                2570,
                "B5_TRANSVERSE"));

            _pageSizes.Add(DMPAPER.B6_JIS, new PaperType(
                1280,
                1820,
                "B6_JIS"));

            _pageSizes.Add(DMPAPER.B6_JIS_ROTATED, new PaperType(
                1820,
                1280,
                "B6_JIS_ROTATED"));

            // CSHEET is 431.8 by 558.8 mm, which is 17 by 22 inches. DSHEET and ESHEET below
            // follow the same pattern, with each width equal to the previous height, and the later
            // ANSI_C to ANSI_E entries repeat these three pairs.
            _pageSizes.Add(DMPAPER.CSHEET, new PaperType(
                4318,
                5588,
                "CSHEET"));

            _pageSizes.Add(DMPAPER.DBL_JAPANESE_POSTCARD, new PaperType(
                2000,
                1480,
                "DBL_JAPANESE_POSTCARD"));

            _pageSizes.Add(DMPAPER.DBL_JAPANESE_POSTCARD_ROTATED, new PaperType(
                1480,
                2000,
                "DBL_JAPANESE_POSTCARD_ROTATED"));

            _pageSizes.Add(DMPAPER.DSHEET, new PaperType(
                5588,
                8636,
                "DSHEET"));

            // Envelope entries are listed width first like the sheets. For ENV_10, 1049 gives
            // 297.4, which rounds to 297 points, and 2413 gives 684 points.
            _pageSizes.Add(DMPAPER.ENV_10, new PaperType(
                1049,
                2413,
                "ENV_10"));

            _pageSizes.Add(DMPAPER.ENV_11, new PaperType(
                1143,
                2634,
                "ENV_11"));

            _pageSizes.Add(DMPAPER.ENV_12, new PaperType(
                1207,
                2794,
                "ENV_12"));

            _pageSizes.Add(DMPAPER.ENV_14, new PaperType(
                1270,
                2921,
                "ENV_14"));

            _pageSizes.Add(DMPAPER.ENV_9, new PaperType(
                983,
                2253,
                "ENV_9"));

            _pageSizes.Add(DMPAPER.ENV_B4, new PaperType(
                2500,
                3530,
                "ENV_B4"));

            _pageSizes.Add(DMPAPER.ENV_B5, new PaperType(
                1760,
                2500,
                "ENV_B5"));

            // Unlike its neighbours ENV_B4 and ENV_B5, this entry is stored wider than tall, so it
            // yields 499 by 354 points.
            _pageSizes.Add(DMPAPER.ENV_B6, new PaperType(
                1760,
                1250,
                "ENV_B6"));

            _pageSizes.Add(DMPAPER.ENV_C3, new PaperType(
                3240,
                4580,
                "ENV_C3"));

            _pageSizes.Add(DMPAPER.ENV_C4, new PaperType(
                2290,
                3240,
                "ENV_C4"));

            _pageSizes.Add(DMPAPER.ENV_C5, new PaperType(
                1620,
                2290,
                "ENV_C5"));

            _pageSizes.Add(DMPAPER.ENV_C6, new PaperType(
                1140,
                1620,
                "ENV_C6"));

            _pageSizes.Add(DMPAPER.ENV_C65, new PaperType(
                1140,
                2290,
                "ENV_C65"));

            _pageSizes.Add(DMPAPER.ENV_DL, new PaperType(
                1100,
                2200,
                "ENV_DL"));

            // A square entry, so its width and height are equal and a rotation would produce the
            // same entry.
            _pageSizes.Add(DMPAPER.ENV_INVITE, new PaperType(
                2200,
                2200,
                "ENV_INVITE"));

            _pageSizes.Add(DMPAPER.ENV_ITALY, new PaperType(
                1100,
                2300,
                "ENV_ITALY"));

            _pageSizes.Add(DMPAPER.ENV_MONARCH, new PaperType(
                986,
                1905,
                "ENV_MONARCH"));

            _pageSizes.Add(DMPAPER.ENV_PERSONAL, new PaperType(
                920,
                1650,
                "ENV_PERSONAL"));

            _pageSizes.Add(DMPAPER.ESHEET, new PaperType(
                8636,
                11176,
                "ESHEET"));

            _pageSizes.Add(DMPAPER.EXECUTIVE, new PaperType(
                1842,
                2667,
                "EXECUTIVE"));

            _pageSizes.Add(DMPAPER.FANFOLD_LGL_GERMAN, new PaperType(
                2159,
                3302,
                "FANFOLD_LGL_GERMAN"));

            _pageSizes.Add(DMPAPER.FANFOLD_STD_GERMAN, new PaperType(
                2160,
                3048,
                "FANFOLD_STD_GERMAN"));

            // The width is larger than the height here, so PostScriptWidth (1071) exceeds
            // PostScriptHeight (792). Code that assumes portrait order must not rely on width
            // being the smaller value.
            _pageSizes.Add(DMPAPER.FANFOLD_US, new PaperType(
                3777,
                2794,
                "FANFOLD_US"));

            _pageSizes.Add(DMPAPER.FOLIO, new PaperType(
                2160,
                3300,
                "FOLIO"));

            // Stores the same 2500 by 3530 pair as ENV_B4 and the later ISO_B4_ entry. The B4 key
            // uses 2500 by 3540 instead, so B4-named keys do not all share one size.
            _pageSizes.Add(DMPAPER.ISO_B4, new PaperType(
                2500,
                3530,
                "ISO_B4"));

            _pageSizes.Add(DMPAPER.JAPANESE_POSTCARD, new PaperType(
                1000,
                1480,
                "JAPANESE_POSTCARD"));

            _pageSizes.Add(DMPAPER.JAPANESE_POSTCARD_ROTATED, new PaperType(
                1480,
                1000,
                "JAPANESE_POSTCARD_ROTATED"));

            _pageSizes.Add(DMPAPER.JENV_CHOU3, new PaperType(
                1200,
                2350,
                "JENV_CHOU3"));

            _pageSizes.Add(DMPAPER.JENV_CHOU3_ROTATED, new PaperType(
                2350,
                1200,
                "JENV_CHOU3_ROTATED"));

            _pageSizes.Add(DMPAPER.JENV_CHOU4, new PaperType(
                900,
                2050,
                "JENV_CHOU4"));

            _pageSizes.Add(DMPAPER.JENV_CHOU4_ROTATED, new PaperType(
                2050,
                900,
                "JENV_CHOU4_ROTATED"));

            _pageSizes.Add(DMPAPER.JENV_KAKU2, new PaperType(
                2400,
                3320,
                "JENV_KAKU2"));

            _pageSizes.Add(DMPAPER.JENV_KAKU2_ROTATED, new PaperType(
                3320,
                2400,
                "JENV_KAKU2_ROTATED"));

            _pageSizes.Add(DMPAPER.JENV_KAKU3, new PaperType(
                2160,
                2770,
                "JENV_KAKU3"));

            _pageSizes.Add(DMPAPER.JENV_KAKU3_ROTATED, new PaperType(
                2770,
                2160,
                "JENV_KAKU3_ROTATED"));

            _pageSizes.Add(DMPAPER.JENV_YOU4, new PaperType(
                1050,
                2350,
                "JENV_YOU4"));

            _pageSizes.Add(DMPAPER.JENV_YOU4_ROTATED, new PaperType(
                2350,
                1050,
                "JENV_YOU4_ROTATED"));

            // LEDGER is the 11x17 size turned sideways, 4318 by 2794, giving 1224 by 792 points
            // against 792 by 1224 for the 11x17 key.
            _pageSizes.Add(DMPAPER.LEDGER, new PaperType(
                4318,
                2794,
                "LEDGER"));

            _pageSizes.Add(DMPAPER.LEGAL, new PaperType(
                2160,
                3560,
                "LEGAL"));

            _pageSizes.Add(DMPAPER.LEGAL_EXTRA, new PaperType(
                2413,
                3810,
                "LEGAL_EXTRA"));

            // Letter is stored as 2160 by 2794, while the later ANSI_A entry uses 2159 for the
            // width. Both round to 612 points (612.28 and 612.00), so the one-tenth difference
            // shows only in Width, not in PostScriptWidth.
            _pageSizes.Add(DMPAPER.LETTER, new PaperType(
                2160,
                2794,
                "LETTER"));

            _pageSizes.Add(DMPAPER.LETTER_EXTRA, new PaperType(
                2413,
                3048,
                "LETTER_EXTRA"));

            _pageSizes.Add(DMPAPER.LETTER_EXTRA_TRANSVERSE, new PaperType(
                2413,
                3048,
                "LETTER_EXTRA_TRANSVERSE"));

            _pageSizes.Add(DMPAPER.LETTER_PLUS, new PaperType(
                2160,
                3223,
                "LETTER_PLUS"));

            _pageSizes.Add(DMPAPER.LETTER_ROTATED, new PaperType(
                2794,
                2160,
                "LETTER_ROTATED"));

            _pageSizes.Add(DMPAPER.LETTER_TRANSVERSE, new PaperType(
                2160,
                2794,
                "LETTER_TRANSVERSE"));

            _pageSizes.Add(DMPAPER.LETTERSMALL, new PaperType(
                2160,
                2794,
                "LETTERSMALL"));

            // NOTE, LETTERSMALL and LETTER_TRANSVERSE all hold Letter's numbers. A reverse lookup
            // from size to key would find several matches, so keys are the only unique identifier.
            _pageSizes.Add(DMPAPER.NOTE, new PaperType(
                2160,
                2794,
                "NOTE"));

            // The P-prefixed entries come in pairs: a base size and a ROTATED key with the
            // arguments swapped. P16K is 146 by 215 mm, which gives 414 by 609 points.
            _pageSizes.Add(DMPAPER.P16K, new PaperType(
                1460,
                2150,
                "P16K"));

            _pageSizes.Add(DMPAPER.P16K_ROTATED, new PaperType(
                2150,
                1460,
                "P16K_ROTATED"));

            _pageSizes.Add(DMPAPER.P32K, new PaperType(
                970,
                1510,
                "P32K"));

            _pageSizes.Add(DMPAPER.P32K_ROTATED, new PaperType(
                1510,
                970,
                "P32K_ROTATED"));

            // P32KBIG stores the same pair as P32K above, so the two keys give identical results
            // from every property.
            _pageSizes.Add(DMPAPER.P32KBIG, new PaperType(
                970,
                1510,
                "P32KBIG"));

            _pageSizes.Add(DMPAPER.P32KBIG_ROTATED, new PaperType(
                1510,
                970,
                "P32KBIG_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_1, new PaperType(
                1020,
                1650,
                "PENV_1"));

            _pageSizes.Add(DMPAPER.PENV_1_ROTATED, new PaperType(
                1650,
                1020,
                "PENV_1_ROTATED"));

            // Despite the envelope-style key, this pair equals ENV_C3's 3240 by 4580, and PENV_9
            // below equals ENV_C4. Sizes here are set per key and not derived from one another.
            _pageSizes.Add(DMPAPER.PENV_10, new PaperType(
                3240,
                4580,
                "PENV_10"));

            _pageSizes.Add(DMPAPER.PENV_10_ROTATED, new PaperType(
                4580,
                3240,
                "PENV_10_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_2, new PaperType(
                1020,
                1760,
                "PENV_2"));

            _pageSizes.Add(DMPAPER.PENV_2_ROTATED, new PaperType(
                1760,
                1020,
                "PENV_2_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_3, new PaperType(
                1250,
                1760,
                "PENV_3"));

            _pageSizes.Add(DMPAPER.PENV_3_ROTATED, new PaperType(
                1760,
                1250,
                "PENV_3_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_4, new PaperType(
                1100,
                2080,
                "PENV_4"));

            _pageSizes.Add(DMPAPER.PENV_4_ROTATED, new PaperType(
                2080,
                1100,
                "PENV_4_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_5, new PaperType(
                1100,
                2200,
                "PENV_5"));

            _pageSizes.Add(DMPAPER.PENV_5_ROTATED, new PaperType(
                2200,
                1100,
                "PENV_5_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_6, new PaperType(
                1200,
                2300,
                "PENV_6"));

            _pageSizes.Add(DMPAPER.PENV_6_ROTATED, new PaperType(
                2300,
                1200,
                "PENV_6_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_7, new PaperType(
                1600,
                2300,
                "PENV_7"));

            _pageSizes.Add(DMPAPER.PENV_7_ROTATED, new PaperType(
                2300,
                1600,
                "PENV_7_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_8, new PaperType(
                1200,
                3090,
                "PENV_8"));

            _pageSizes.Add(DMPAPER.PENV_8_ROTATED, new PaperType(
                3090,
                1200,
                "PENV_8_ROTATED"));

            _pageSizes.Add(DMPAPER.PENV_9, new PaperType(
                2290,
                3240,
                "PENV_9"));

            _pageSizes.Add(DMPAPER.PENV_9_ROTATED, new PaperType(
                3240,
                2290,
                "PENV_9_ROTATED"));

            // Quarto is 215 by 275 mm, which is 609.4 by 779.5 points before rounding and 609 by
            // 780 after. This shows that the two point values can round in different directions.
            _pageSizes.Add(DMPAPER.QUARTO, new PaperType(
                2150,
                2750,
                "QUARTO"));

            _pageSizes.Add(DMPAPER.STATEMENT, new PaperType(
                1400,
                2160,
                "STATEMENT"));

            _pageSizes.Add(DMPAPER.TABLOID, new PaperType(
                2794,
                4320,
                "TABLOID"));

            // This is the last entry without an explanatory comment. The ANSI, ARCH and ISO
            // entries that follow it are also width-first and in tenths of a millimetre, so a new
            // entry should keep that order and unit.
            _pageSizes.Add(DMPAPER.TABLOID_EXTRA, new PaperType(
                3048,
                4572,
                "TABLOID_EXTRA"));

            // ANSI A 8.5 x 11 in
            _pageSizes.Add(DMPAPER.ANSI_A, new PaperType(
                2159,
                2794,
                "ANSI_A"));

            // ANSI B 11 x 17 in
            _pageSizes.Add(DMPAPER.ANSI_B, new PaperType(
                2794,
                4318,
                "ANSI_B"));

            // ANSI C 17 x 22 in
            _pageSizes.Add(DMPAPER.ANSI_C, new PaperType(
                4318,
                5588,
                "ANSI_C"));

            // ANSI D 22 x 34 in
            _pageSizes.Add(DMPAPER.ANSI_D, new PaperType(
                5588,
                8636,
                "ANSI_D"));

            // ANSI E 34 x 44 in
            _pageSizes.Add(DMPAPER.ANSI_E, new PaperType(
                8636,
                11176,
                "ANSI_E"));

            // ARCH A 9 x 12 in
            _pageSizes.Add(DMPAPER.ARC_A, new PaperType(
                2286,
                3048,
                "ARC_A"));

            // ARCH B 12 x 18 in
            _pageSizes.Add(DMPAPER.ARC_B, new PaperType(
                3048,
                4572,
                "ARC_B"));

            // ARCH C 18 x 24 in
            _pageSizes.Add(DMPAPER.ARC_C, new PaperType(
                4572,
                6096,
                "ARC_C"));

            // ARCH D 24 x 36 in
            _pageSizes.Add(DMPAPER.ARC_D, new PaperType(
                6096,
                9144,
                "ARC_D"));

            // ARCH E 36 x 48 in
            _pageSizes.Add(DMPAPER.ARC_E, new PaperType(
                9144,
                12192,
                "ARC_E"));

            // ARCH E1 30 x 42 in
            _pageSizes.Add(DMPAPER.ARC_E1, new PaperType(
                7620,
                10668,
                "ARC_E1"));

            // ISO 216 A0 size paper
            _pageSizes.Add(DMPAPER.ISO_A0, new PaperType(
                8410,
                11890,
                "ISO_A0"));

            // ISO 216 A1 size paper
            _pageSizes.Add(DMPAPER.ISO_A1, new PaperType(
                5940,
                8410,
                "ISO_A1"));

            // ISO 216 A2 size paper
            _pageSizes.Add(DMPAPER.ISO_A2, new PaperType(
                4200,
                5940,
                "ISO_A2"));

            // ISO 216 A3 size paper
            _pageSizes.Add(DMPAPER.ISO_A3, new PaperType(
                2970,
                4200,
                "ISO_A3"));

            // ISO 216 A4 size paper
            _pageSizes.Add(DMPAPER.ISO_A4, new PaperType(
                2100,
                2970,
                "ISO_A4"));

            // ISO 216 A5 size paper
            _pageSizes.Add(DMPAPER.ISO_A5, new PaperType(
                1480,
                2100,
                "ISO_A5"));

            // ISO 216 B1 size paper
            _pageSizes.Add(DMPAPER.ISO_B1, new PaperType(
                7070,
                10000,
                "ISO_B1"));

            // ISO 216 B2 size paper
            _pageSizes.Add(DMPAPER.ISO_B2, new PaperType(
                5000,
                7070,
                "ISO_B2"));

            // ISO 216 B3 size paper
            _pageSizes.Add(DMPAPER.ISO_B3, new PaperType(
                3530,
                5000,
                "ISO_B3"));

            // ISO 216 B4 size paper
            _pageSizes.Add(DMPAPER.ISO_B4_, new PaperType(
                2500,
                3530,
                "ISO_B4"));

            // ISO 216 B5 size paper
            _pageSizes.Add(DMPAPER.ISO_B5, new PaperType(
                1760,
                2500,
                "ISO_B5"));

            // ISO 216 B6 size paper
            _pageSizes.Add(DMPAPER.ISO_B6, new PaperType(
                1250,
                1760,
                "ISO_B6"));

            // ISO 216 B7 size paper
            _pageSizes.Add(DMPAPER.ISO_B7, new PaperType(
                880,
                1250,
                "ISO_B7"));
        }

        /// <summary>
        /// This is the constructor for the Paper class.
        /// </summary>
        /// <param name="width">This is a double that represents the width of the paper in tenths of a millimeter.</param>
        /// <param name="height">This is a double that represents the height of the paper in tenths of a millimeter.</param>
        /// <param name="name">This represents the name of the paper type.</param>
        public PaperType(double width, double height, string name)
        {
            // Values are stored exactly as passed, with no check for zero, negative or non-numeric
            // doubles, and no rounding. Creating any instance, including a custom one, first
            // triggers the static constructor, so the full catalogue exists before the first
            // PaperType object is made.
            _width = width;
            // Height is the second argument. Every catalogue entry relies on this
            // width-then-height order, and the rotated keys depend on it when they swap the pair.
            _height = height;
            // The name is kept only for display and is not used in any lookup in this class. A
            // null or repeated name is accepted as given.
            _name = name;
        }
    }
}
