using System;

namespace NorvoTo.WindowsPrintSystemLibrary.Win32.Enums
{
    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/windows/desktop/dd183552%28v=vs.85%29.aspx
    /// </summary>
    internal enum DMPAPER : Int16
    {
        /// <summary>
        /// Zero is not a paper size. It stands for an unset or unknown paper value.
        /// </summary>
        NONE = 0,
        LETTER = 1,  /* Letter 8 1/2 x 11 in               */
        LEGAL = 5,  /* Legal 8 1/2 x 14 in                */
        /// <summary>
        /// Members are listed in a loose order rather than by value, so the explicit numbers are
        /// what count, not position.
        /// </summary>
        _9X11 = 44,  /* 9 x 11 in                          */
        /// <summary>
        /// Has no explicit value, so it takes one more than the previous member: 44 + 1 = 45.
        /// Moving this line or giving _9X11 another number changes it silently.
        /// </summary>
        _10X11,  /* 10 x 11 in                         */
        /// <summary>
        /// After the implicit value above, numbering returns to explicit values. This member is 16.
        /// </summary>
        _10X14 = 16,  /* 10 x 14 in                         */
        _15X11 = 46,  /* 15 x 11 in                         */
        _11X17 = 17,  /* Tabloid 11 x 17 in                 */
        _12X11 = 90,  /* 12 x 11 in                         */
        A2 = 66,  /* A2 420 x 594 mm                    */
        A3 = 8,  /* A3 297 x 420 mm                    */
        A3_EXTRA = 63,  /* A3 Extra 322 x 445 mm              */
        A3_EXTRA_TRANSVERSE = 68,  /* A3 Extra Transverse 322 x 445 mm   */
        /// <summary>
        /// Rotated sizes swap width and height: 420 x 297 against A3's 297 x 420. They have their
        /// own codes, 76 to 89, rather than being derived from the upright size.
        /// </summary>
        A3_ROTATED = 76,  /* A3 Rotated 420 x 297 mm            */
        A3_TRANSVERSE = 67,  /* A3 Transverse 297 x 420 mm         */
        A4 = 9,  /* A4 210 x 297 mm                    */
        A4_EXTRA = 53,  /* A4 Extra 9.27 x 12.69 in           */
        A4_PLUS = 60,  /* A4 Plus 210 x 330 mm               */
        A4_ROTATED = 77,  /* A4 Rotated 297 x 210 mm            */
        A4SMALL = 10,  /* A4 Small 210 x 297 mm              */
        A4_TRANSVERSE = 55,  /* A4 Transverse 210 x 297 mm         */
        A5 = 11,  /* A5 148 x 210 mm                    */
        A5_EXTRA = 64,  /* A5 Extra 174 x 235 mm              */
        A5_ROTATED = 78,  /* A5 Rotated 210 x 148 mm            */
        A5_TRANSVERSE = 61,  /* A5 Transverse 148 x 210 mm         */
        A6 = 70,  /* A6 105 x 148 mm                    */
        A6_ROTATED = 83,  /* A6 Rotated 148 x 105 mm            */
        A_PLUS = 57,  /* SuperA/SuperA/A4 227 x 356 mm      */
        /// <summary>
        /// B4 (12) and ISO_B4 (42) are separate codes for separate sizes, one JIS and one ISO, as
        /// the comments show.
        /// </summary>
        B4 = 12,  /* B4 (JIS) 250 x 354                 */
        B4_JIS_ROTATED = 79,  /* B4 (JIS) Rotated 364 x 257 mm      */
        B5 = 13,  /* B5 (JIS) 182 x 257 mm              */
        B5_TRANSVERSE = 62,  /* B5 (JIS) Transverse 182 x 257 mm   */
        B5_EXTRA = 65,  /* B5 (ISO) Extra 201 x 276 mm        */
        B5_JIS_ROTATED = 80,  /* B5 (JIS) Rotated 257 x 182 mm      */
        B6_JIS = 88,  /* B6 (JIS) 128 x 182 mm              */
        B6_JIS_ROTATED = 89,  /* B6 (JIS) Rotated 182 x 128 mm      */
        B_PLUS = 58,  /* SuperB/SuperB/A3 305 x 487 mm      */
        CSHEET = 24,  /* C size sheet                       */
        DBL_JAPANESE_POSTCARD = 69,  /* Double Japanese Postcard 200 x 14 */
        DBL_JAPANESE_POSTCARD_ROTATED = 82,  /* Double Japanese Postcard Rotate  */
        DSHEET = 25,  /* D size sheet                       */
        ENV_9 = 19,  /* #9 Envelope 3 7/8 x 8 7/8 in       */
        ENV_10 = 20,  /* #10 Envelope 4 1/8 x 9 1/2 in      */
        ENV_11 = 21,  /* #11 Envelope 4 1/2 x 10 3/8 in     */
        ENV_12 = 22,  /* #12 Envelope 4 3/4 x 11 in         */
        ENV_14 = 23,  /* #14 Envelope 5 x 11 1/2 in         */
        ENV_C5 = 28,  /* C5 Envelope 162 x 229 mm           */
        ENV_C3 = 29,  /* C3 Envelope  324 x 458 mm          */
        ENV_C4 = 30,  /* C4 Envelope  229 x 324 mm          */
        ENV_C6 = 31,  /* C6 Envelope  114 x 162 mm          */
        ENV_C65 = 32,  /* C65 Envelope 114 x 229 mm          */
        ENV_B4 = 33,  /* B4 Envelope  250 x 353 mm          */
        ENV_B5 = 34,  /* B5 Envelope  176 x 250 mm          */
        ENV_B6 = 35,  /* B6 Envelope  176 x 125 mm          */
        ENV_DL = 27,  /* DL Envelope 110 x 220 mm           */
        ENV_INVITE = 47,  /* Envelope Invite 220 x 220 mm       */
        ENV_ITALY = 36,  /* Italy Envelope 110 x 230 mm        */
        ENV_MONARCH = 37,  /* Monarch Envelope 3 7/8 x 7 1/2 in  */
        ENV_PERSONAL = 38,  /* 6 3/4 Envelope 3 5/8 x 6 1/2 in    */
        ESHEET = 26,  /* E size sheet                       */
        EXECUTIVE = 7,  /* Executive 7 1/4 x 10 1/2 in        */
        FANFOLD_US = 39,  /* US Std Fanfold 14 7/8 x 11 in      */
        FANFOLD_STD_GERMAN = 40,  /* German Std Fanfold 8 1/2 x 12 in   */
        FANFOLD_LGL_GERMAN = 41,  /* German Legal Fanfold 8 1/2 x 13 in */
        FOLIO = 14,  /* Folio 8 1/2 x 13 in                */
        ISO_B4 = 42,  /* B4 (ISO) 250 x 353 mm              */
        JAPANESE_POSTCARD = 43,  /* Japanese Postcard 100 x 148 mm     */
        JAPANESE_POSTCARD_ROTATED = 81,  /* Japanese Postcard Rotated 148 x 100 mm   */
        JENV_CHOU3 = 73,  /* Japanese Envelope Chou #3          */
        JENV_CHOU3_ROTATED = 86,  /* Japanese Envelope Chou #3 Rotated  */
        JENV_CHOU4 = 74,  /* Japanese Envelope Chou #4          */
        JENV_CHOU4_ROTATED = 87,  /* Japanese Envelope Chou #4 Rotated  */
        JENV_KAKU2 = 71,  /* Japanese Envelope Kaku #2          */
        JENV_KAKU2_ROTATED = 84,  /* Japanese Envelope Kaku #2 Rotated  */
        JENV_KAKU3 = 72,  /* Japanese Envelope Kaku #3          */
        JENV_KAKU3_ROTATED = 85,  /* Japanese Envelope Kaku #3 Rotated  */
        JENV_YOU4 = 91,  /* Japanese Envelope You #4           */
        JENV_YOU4_ROTATED = 92,  /* Japanese Envelope You #4 Rotated   */
        /// <summary>
        /// Equals PENV_10_ROTATED (118), so converting 118 to a name may give either member.
        /// Members above 118 exist in this enum, so LAST is not an upper bound for every value
        /// here.
        /// </summary>
        LAST = 118,
        LEDGER = 4,  /* Ledger 17 x 11 in                  */
        LEGAL_EXTRA = 51,  /* Legal Extra 9 1/4 x 15 in          */
        LETTER_EXTRA = 50,  /* Letter Extra 9 1/4 x 12 in         */
        LETTER_EXTRA_TRANSVERSE = 56,  /* Letter Extra Transverse 9 1/4 x 12 in */
        LETTER_ROTATED = 75,  /* Letter Rotated 11 x 8 1/2 in       */
        LETTER_PLUS = 59,  /* Letter Plus 8 1/2 x 12 11/16 in    */
        LETTERSMALL = 2,   /* Letter Small 8 1/2 x 11 in         */
        LETTER_TRANSVERSE = 54,  /* Letter Transverse 8 1/2 x 11 in    */
        NOTE = 18,  /* Note 8 1/2 x 11 in                 */
        P16K = 93,  /* PRC 16K 146 x 215 mm               */
        /// <summary>
        /// The rotated PRC sizes run from 106 to 118 in the same order as their upright forms from
        /// 93 to 105. Each rotated code is the upright code + 13, for example 96 + 13 = 109.
        /// </summary>
        P16K_ROTATED = 106, /* PRC 16K Rotated                    */
        P32K = 94,  /* PRC 32K 97 x 151 mm                */
        P32K_ROTATED = 107, /* PRC 32K Rotated                    */
        P32KBIG = 95,  /* PRC 32K(Big) 97 x 151 mm           */
        P32KBIG_ROTATED = 108, /* PRC 32K(Big) Rotated               */
        PENV_1 = 96,  /* PRC Envelope #1 102 x 165 mm       */
        PENV_1_ROTATED = 109, /*PRC Envelope #1 Rotated 165 x 102 mm*/
        PENV_2 = 97,  /* PRC Envelope #2 102 x 176 mm       */
        PENV_2_ROTATED = 110, /*PRC Envelope #2 Rotated 176 x 102 mm*/
        PENV_3 = 98,  /* PRC Envelope #3 125 x 176 mm       */
        PENV_3_ROTATED = 111, /*PRC Envelope #3 Rotated 176 x 125 mm*/
        PENV_4 = 99,  /* PRC Envelope #4 110 x 208 mm       */
        PENV_4_ROTATED = 112, /*PRC Envelope #4 Rotated 208 x 110 mm*/
        PENV_5 = 100, /* PRC Envelope #5 110 x 220 mm       */
        PENV_5_ROTATED = 113, /*PRC Envelope #5 Rotated 220 x 110 */
        PENV_6 = 101, /* PRC Envelope #6 120 x 230 mm       */
        PENV_6_ROTATED = 114, /*PRC Envelope #6 Rotated 230 x 120 */
        PENV_7 = 102, /* PRC Envelope #7 160 x 230 mm       */
        PENV_7_ROTATED = 115, /*PRC Envelope #7 Rotated 230 x 160 */
        PENV_8 = 103, /* PRC Envelope #8 120 x 309 mm       */
        PENV_8_ROTATED = 116, /*PRC Envelope #8 Rotated 309 x 120 */
        PENV_9 = 104, /* PRC Envelope #9 229 x 324 mm       */
        PENV_9_ROTATED = 117, /* PRC Envelope #9 Rotated 324 x 229 mm*/
        PENV_10 = 105,/* PRC Envelope #10 324 x 458 mm      */
        PENV_10_ROTATED = 118, /* PRC Envelope #10 Rotated 458 x 324*/
        QUARTO = 15,  /* Quarto 215 x 275 mm                */
        STATEMENT = 6,   /* Statement 5 1/2 x 8 1/2 in         */
        TABLOID = 3,    /* Tabloid 11 x 17 in                 */
        TABLOID_EXTRA = 52,  /* Tabloid Extra 11.69 x 18 in        */
        /// <summary>
        /// Codes from 126 upward sit beyond LAST. Code that range-checks against LAST will reject
        /// them.
        /// </summary>
        ANSI_A = 126,  /* ANSI A 8.5 x 11 in                 */
        ANSI_B = 127,  /* ANSI B 11 x 17 in                  */
        ANSI_C = 128,  /* ANSI C 17 x 22 in                  */
        ANSI_D = 129,  /* ANSI D 22 x 34 in                  */
        ANSI_E = 130,  /* ANSI E 34 x 44 in                  */
        ARC_A = 131,  /* ArchA 9 x 12 in                    */
        ARC_B = 132,  /* ArchB 12 x 18 in                   */
        ARC_C = 133,  /* ArchC 18 x 24 in                   */
        ARC_D = 134,  /* ArchD 24 x 36 in                   */
        ARC_E = 135,  /* ArchE 36 x 48 in                   */
        ARC_E1 = 192, /* ArchE1 30 x 42 in                  */
        /// <summary>
        /// The ISO_ members reuse the sizes of A2 to A5 and B4 under different codes. ISO_A4 is 138
        /// while A4 is 9, so compare by code, not by size.
        /// </summary>
        ISO_A0 = 137,  /* A0 841 x 1189 mm                   */
        ISO_A1 = 141,  /* A1 594 x 841 mm                    */
        ISO_A2 = 140,  /* A2 420 x 594 mm                    */
        ISO_A3 = 139,  /* A3 297 x 420 mm                    */
        ISO_A4 = 138,  /* A4 210 x 297 mm                    */
        ISO_A5 = 136,  /* A5 148 x 210 mm                    */
        ISO_B1 = 145,  /* B1 1000 x 1414 mm                  */
        ISO_B2 = 144,  /* B2 707 x 1000 mm                  */
        ISO_B3 = 143,  /* B3 500 x 707 mm                    */
        /// <summary>
        /// The trailing underscore keeps the name apart from ISO_B4 (42). The two have different
        /// codes and sizes.
        /// </summary>
        ISO_B4_ = 142,  /* B4 353 x 500 mm                    */
        ISO_B5 = 148,  /* ISO B5 176 x 250 mm                */
        ISO_B6 = 159,  /* ISO B6 125 x 176 mm                */
        ISO_B7 = 150,  /* ISO B7 88 x 125 mm                 */

        /// <summary>
        /// Values from 256 upward are driver-defined forms. Their size is given by the paper length
        /// and width fields instead of by a code.
        /// </summary>
        USER = 256,
    };
}
