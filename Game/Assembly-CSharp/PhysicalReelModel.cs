/*
 * Holds fixed symbol strips for several slot games and turns them into random grids of symbol ids.
 * Create picks a strip set by game name and wraps each strip in a ReelInfo that keeps a current
 * index. Shuffle asks every ReelInfo to advance randomly and write its column of three rows into
 * one flat row-major array. GetNexSymbol, SetSymbols and GetStop then step, set or read those
 * indices one reel at a time. A separate static overlay strip has one position per OverlayType and
 * supplies four-cell columns of extra symbols. Reel and row counts are static, so each Create call
 * changes them for every model.
 */
using UnityEngine;

public class PhysicalReelModel
{
    /// <summary>
    /// Indexes the two overlay positions and the two blank counts. Count equals the length of those
    /// arrays, so it is not a valid index.
    /// </summary>
    public enum OverlayType
    {
        Base,
        Free,
        Count
    }

    /// <summary>
    /// One ReelInfo per reel column, filled only by Create. An instance made with the public
    /// constructor keeps this null, so the instance methods need a model built by Create.
    /// </summary>
    private ReelInfo[] mReels;

    public PhysicalReelModel()
    {
    }

    // static
    private static int mReelCount = 5;
    /// <summary>
    /// Both counts are shared by all models, and Create overwrites them. ReelInfo uses mReelCount
    /// as the row stride, and Shuffle sizes its array from both counts. ReelInfo always writes
    /// three rows, so mLineCount must be at least 3.
    /// </summary>
    private static int mLineCount = 3;

    // Symbols
    private static readonly int A_S1 = 7;
    private static readonly int A_S2 = 6;
    private static readonly int A_S3 = 5;
    private static readonly int A_S4 = 4;
    private static readonly int A_S5 = 3;
    private static readonly int A_S6 = 2;
    private static readonly int A_S7 = 1;
    private static readonly int A_S8 = 0;
    private static readonly int A_WI = 8; // Wild
    private static readonly int A_FS = 9; // Freespin
    private static readonly int A_BO = 10; // Bonus
    private static readonly int A_MU = 12; // Multiplyer
    /// <summary>
    /// A second numbering, used by the JB and EA strips. It reuses the same integers with other
    /// assignments: 9 is A_FS above but MO here. A strip value therefore only has meaning against
    /// the table that built it.
    /// </summary>
    private static readonly int L2 = 0; // low winner
    private static readonly int L1 = 1;
    private static readonly int F2 = 2;
    private static readonly int F1 = 3;
    private static readonly int B4 = 4;
    private static readonly int B3 = 5;
    private static readonly int B2 = 6;
    private static readonly int B1 = 7;
    private static readonly int WI = 8;
    private static readonly int MO = 9; // multyplier
    private static readonly int BU = 10; // Bonus
    private static readonly int JP = 11;

    // ***************** Jungle Boogie *****************

    // base reel
    public static readonly int[] JB0Reel1 =
    {
        A_S1, A_S6, A_S8, A_WI, A_S6, A_S7, A_S8,
        A_S4, A_S6, A_S8, A_S3, A_S7, A_WI,
        /*MU 2*/A_MU, A_S7, A_S8, A_S3, A_BO, A_S4, A_S8,
        A_BO, A_S7, A_S2, A_BO, A_S4, A_S7,
        /*FS 2*/A_S5, A_S2, A_FS, A_S7, A_S5, A_S2, A_FS,
        A_S4, A_S8, A_S3, A_S7, A_S1, A_S5, A_S7
    };

    public static readonly int[] JB0Reel2 =
    {
        A_S5, A_S4, A_S7, A_S2, A_S8, A_S5, A_FS, A_S4, A_S5, A_S7, A_S1, A_WI,
        A_S6, A_S4, A_S5, A_S1, A_S7,
        /*MU 2*/ A_MU,A_S8, A_S3,
        /*MU 2*/A_MU, A_S5, A_S6,
        /*MU 2*/A_MU,A_S2, A_S8, A_S6, A_S7, A_S8, A_S6, A_S3, A_S7, A_S6, A_S8, A_S6, A_S2, A_S5, A_S6, A_S7, A_S6
    };

    public static readonly int[] JB0Reel3 =
    {
        A_S8, A_S4, A_S8, A_S1, A_WI, A_S7, A_S8, A_S4, /*MU 2*/A_MU, A_S3, A_S6, A_S8,
        A_S1, A_S6, A_BO, A_S2, A_S6, A_BO, A_S4, A_S6, A_FS,
        A_S2, A_S5, A_BO, A_S8, A_S5, A_S3, A_S8, A_S4, A_S5, A_S7, A_S3, A_S5,
        A_S7, A_BO, A_S4, A_S3, A_S8, A_S4, A_S7
    };

    public static readonly int[] JB0Reel4 =
    {
        A_S2, A_S4, A_S8, A_WI, A_S6, A_S7, A_S4, A_S8, A_S6, A_WI, A_S4, A_S6, A_S8, A_S3,
        /*MU 2*/A_MU, A_S8, A_S3, A_FS, A_S8, A_S3, A_S4, A_S8, A_S3, A_FS,
        A_S7, A_S3, A_S6, A_S5, A_S2, A_S7, A_WI, A_S6, A_S1, A_S8, A_S5, A_S6, A_S2, A_S7, A_S5, A_S7
    };

    public static readonly int[] JB0Reel5 =
    {
        A_S6, A_S3, A_S8, A_S4, A_WI, A_S6, A_S4, A_S8, A_S6, A_S2,
        A_BO, A_S1, A_S6, A_S3, A_FS, A_S8, A_S3, A_MU, A_S1,
        A_S3, A_MU, A_S6, A_S5, A_BO, A_S5, A_S2, A_S8, A_S5, A_S7, A_S5, A_S7, A_S5,
        A_S7, A_S5, A_S7, A_S8, A_WI, A_S5, A_S6, A_S7
    };


    // ***************** Jungle Boogie *****************
    public static readonly int[] JBReel1 =
    {
        B1, L2, L2, WI, F1, L1, L2, B2, WI, L2,
        B3, L1, WI, L2, L1, L2, B3,
        /*MO 1*/MO,/*MO 2*/ B4, L2, MO, L1, B2, MO,
        /*MO 3*/B4, L1, F1, B2, /*MO 4*/L2, L1, F1, B2, L2, B4, F2, B3, L1, B1, F1, L1
    };

    public static readonly int[] JBReel2 =
    {
        F1, B4, L1, WI, L2, F1, F2, B4, F1, L1, B1, WI, F2, B3, F1, B1,
        L1, BU, L2, B3, BU, F1, F2, BU, B2, L2, F2, L1, F1, F2, WI, L1,
        F2, L2, F2, B2, F1, F2, L1, F2
    };

    public static readonly int[] JBReel3 =
    {
        L2, B4, L2, B1, WI, F2, L2, B4, BU, B3, L2, B4, B1, F2, MO/*MO 1*/, B2, F2,
        MO/*MO 2*/,B4, F2, BU, B2, F1, BU, F2, F1, WI, L2, B4, F1, L1,
        B3, F1, L1, MO/*MO 3*/,B4, B3, L2, B4, L1
    };

    public static readonly int[] JBReel4 =
    {
        B2, B4, L2, WI, F2, L1, B4, L2, F2, WI, B4, F2, L2,
        B3, BU, L2, B3, BU, L2, B3, BU, L2, B3, BU, L1, B3, F2, F1,
        B2, L1, B4, F2, B1, L1, F1, F2, B2, L1, F1, L1
    };

    public static readonly int[] JBReel5 =
    {
        F2, B2, L2, B4, WI, F2, B4, L2, F2, B2, F1, B1,
        F2, B3, /*MO 1*/MO, L2, B2, /*MO 2*/MO,B1, B3,
        MO, F2, F1, MO, F1,
        B2, L2, F1, L1, F1, L1, F1, L1, F1, L1, F1, B2, F1, F2, L1
    };


    // EA
    public static readonly int[] EAReel1 =
    {
        B1, B4, L2, WI, F2, WI, L2, F2, L1, L2, L1, L1, B3, F1, L1, L2, B3, MO/* MO 1*/, B4, L2, MO/*MO 2*/,B3,
        L1, MO/*MO 3*/, B4, L1, F1, B2, L2, B2, L2, B2, L2, B2, L2, B3, L1, B1, F1, L1
    };

    public static readonly int[] EAReel2 =
    {
        F1, B4, L2, WI, WI, L2, F2, B4, F1, L1, B1, F1, F2, B3, F1, B1, L1,
        BU, L2, B3, BU, F1, F2, BU, B2, L2, F2, L1, F2, L1, F2, L1, F2, L1,
        F2, B2, F1, F2, L2, F1
    };

    public static readonly int[] EAReel3 =
    {
        L2, F1, L2, F2, WI, B4, L2, B4, L2, B4, L1, F1, B1, F2, MO/* MO 1*/, B2, F2, MO/*MO 2*/,B1, F2, BU, B2, F1, BU,
        F2, B4, F1, L2, B4, B3, L1, F1, B3, L1, L2, B3, B4, L2, B3, L1
    };

    public static readonly int[] EAReel4 =
    {
        B2, B4, L2, WI, F2, WI, B4, L2, F2, L1, B4, F2, L2, B3, BU, L2, B3,
        BU, L2, B3, BU, L2, B3, BU, L1, B3, F2, F1, B2, L1, B4, F2, B1, L1,
        F1, F2, B2, L1, F1, L1
    };

    public static readonly int[] EAReel5 =
    {
        F2, B2, L2, B4, WI, F2, B4, L2, L1, B2, F1, B1, L1, B3, MO/* MO 1*/, L2, B2, MO/*MO 2*/,B1, B3, MO,
        F2, F1, MO, F1, B2, L2, F1, L1, F1, L1, F1, L1, F1, L1,
        F1, B2, F1, F2, L1
    };

    // ***************** Super Pick *****************

    private static readonly int S_WI = 8;
    /// <summary>
    /// The Super Pick numbering matches the A_ values for S1 to S8, wild and bonus. It has no
    /// free-spin or multiplier entry.
    /// </summary>
    private static readonly int S_S1 = 7;
    private static readonly int S_S2 = 6;
    private static readonly int S_S3 = 5;
    private static readonly int S_S4 = 4;
    private static readonly int S_S5 = 3;
    private static readonly int S_S6 = 2;
    private static readonly int S_S7 = 1;
    private static readonly int S_S8 = 0;
    private static readonly int S_BO = 10;

    public static readonly int[] S_Reel1 = {
        S_S6, S_S8, S_S5, S_S6, S_S8, S_S5, S_S3, S_S6, S_S8, S_S7, S_S5, S_S8, S_S6,
        S_S3, S_S5, S_S8, S_S7, S_S6, S_S2, S_S5, S_S8, S_S7, S_S4,
        S_BO, S_S7, S_S4, S_S1, S_S7, S_S4, S_BO, S_S7, S_S4, S_S1, S_S7, S_S4, S_BO,
        S_S7, S_S4, S_S1, S_S2
    };

    public static readonly int[] S_Reel2 = {
        S_S8, S_S4, S_S7, S_S3, S_S8, S_S4, S_WI, S_WI, S_WI, S_S8, S_S7, S_S4, S_S2,
        S_S3, S_S8, S_S2, S_S4, S_S8, S_S7, S_S1, S_S4, S_S8 , S_S5 , S_S6 , S_S5 , S_S6 , S_S5 , S_S6 ,
        S_S5, S_BO, S_S5, S_S6, S_S5, S_S6, S_BO, S_S5, S_S6, S_S8, S_S3, S_S7
    };

    public static readonly int[] S_Reel3 = {
        S_S1, S_S7, S_S5 , S_S1 , S_S4 , S_S2 , S_S7 , S_S6 , S_S4 , S_S5 , S_WI , S_S6 , S_S1 ,
        S_S6 , S_S7 , S_S8 , S_S4 , S_S6 , S_S7 , S_S5 , S_S6 , S_S8 , S_S2, S_S3,
        S_S8 , S_S2 , S_S3 , S_BO , S_S8 , S_S2 , S_S3 , S_S8 , S_S2 , S_S3 , S_BO , S_S8 , S_S2 ,
        S_S3 ,S_S4, S_S5
    };

    public static readonly int[] S_Reel4 = {
        S_S7, S_S6, S_S8, S_S5, S_S2, S_WI, S_WI, S_WI, S_S8, S_S7, S_S6, S_S4, S_S8, S_S6, S_S3, S_S4, S_S7, S_S8,
        S_S4, S_S3, S_S8, S_S7, S_S4, S_S7, S_S2, S_S4, S_S6, S_S7, S_S1, S_S8, S_S3, S_S7, S_S4, S_S8, S_S1,
        S_S6 , S_S7 , S_S3 , S_S8 , S_S5
    };

    public static readonly int[] S_Reel5 = {
        S_S1, S_S6, S_S7, S_S4, S_S8, S_S5, S_S2, S_S6, S_S5, S_S1, S_S7, S_S5, S_S2, S_S6, S_S8, S_S3,
        S_S5, S_S4, S_S2, S_S1, S_S8, S_S5, S_S3, S_S7, S_S6, S_S2, S_S7, S_S8, S_WI, S_S6,
        S_S8, S_S7, S_S2, S_S8, S_S6, S_S5, S_S8, S_S7, S_S6, S_S8
    };

    /// <summary>
    /// The _F strips, chosen by the SPMod name, hold no S_BO entries.
    /// </summary>
    public static readonly int[] S_Reel1_F = {
        S_S6, S_S8, S_S5, S_S6, S_S7, S_S8, S_S5, S_S6, S_S8, S_S5, S_S7, S_S8, S_S6, S_S3,
        S_S2, S_S7, S_S3, S_S8, S_S2, S_S5, S_S8, S_S7, S_S4,
        S_S3, S_S7, S_S4, S_S5, S_S8, S_S4, S_S7, S_S5, S_S8, S_S7, S_S1, S_S5, S_S8, S_S7, S_S4, S_S6, S_S2
    };

    public static readonly int[] S_Reel2_F = {
        S_S8, S_S4, S_S7, S_S3, S_S8, S_S4, S_WI, S_WI, S_WI, S_S2, S_S5, S_S4, S_S7, S_S5, S_S6, S_S8, S_S7, S_S4,
        S_S8, S_S1, S_S7, S_S8, S_S5, S_S6, S_S1, S_S7, S_S5, S_S4, S_S6, S_S3, S_S5, S_S6, S_S4, S_S5, S_S6, S_S1,
        S_S4, S_S5, S_S3, S_S7
    };

    public static readonly int[] S_Reel3_F = {
        S_S1, S_S7, S_S5, S_S1, S_S5, S_S2, S_S7, S_S6, S_S4, S_S5, S_S3, S_S4, S_S1, S_S6, S_S7, S_S5, S_S8, S_S4, S_S7,
        S_S5, S_S6, S_S8, S_WI, S_S3, S_S8, S_S2, S_S5, S_S8, S_S7, S_S2, S_S3, S_S8, S_S5, S_S3, S_S8, S_S7, S_S1, S_S8,
        S_S4, S_S5
    };

    public static readonly int[] S_Reel4_F = {
        S_S7, S_S6, S_S8, S_S5, S_S2, S_S7, S_S6, S_WI, S_WI, S_WI, S_S6, S_S4, S_S8, S_S5, S_S3, S_S4, S_S7, S_S8, S_S4,
        S_S5, S_S8, S_S7, S_S4, S_S8, S_S2, S_S4, S_S5, S_S7, S_S1, S_S8, S_S5, S_S7, S_S4, S_S8, S_S1, S_S6, S_S7,
        S_S3, S_S8, S_S5
    };

    public static readonly int[] S_Reel5_F = {
        S_S1, S_S6, S_S7, S_S4, S_S8, S_S5, S_S2, S_WI, S_S5, S_S1, S_S7, S_S5, S_S2, S_S6, S_S8, S_S3, S_S5, S_S4, S_S2,
        S_S1, S_S8, S_S5, S_S3, S_S7, S_S6, S_S2, S_S7, S_S8, S_S5, S_S6, S_S8,
        S_S7, S_S2, S_S8, S_S6, S_S5, S_S8, S_S7, S_S6, S_S8
    };

    // ***************** Six Appeal *****************

    private static readonly int N1_six = 0;
    private static readonly int N2_six = 1;
    private static readonly int N3_six = 2;
    private static readonly int N4_six = 3;
    /// <summary>
    /// J1 to J3, WI and BLANK are public. BLANK_six appears only in the overlay strip and never in
    /// ReelSix1 to ReelSix6.
    /// </summary>
    public static readonly int J1_six = 4;
    public static readonly int J2_six = 5;
    public static readonly int J3_six = 6;
    public static readonly int WI_six = 7;
    private static readonly int FS_six = 8;
    public static readonly int BLANK_six = 9;

    public static readonly int[] ReelSix1 = {
        N1_six, N4_six, J3_six, N3_six, N1_six, N4_six, J1_six, N2_six, N4_six, J2_six, N3_six, N1_six,
        N2_six, N1_six, FS_six, N2_six, J3_six, N3_six, J1_six, N4_six, N2_six, J2_six, N4_six, N3_six,
        N2_six
    };

    public static readonly int[] ReelSix2 = {
        N3_six, N4_six, J1_six, N2_six, N1_six, N4_six, J3_six, N3_six, N1_six, J2_six, N3_six, N1_six,
        N3_six, N2_six, WI_six, J2_six, N3_six, N4_six, N1_six, N2_six
    };

    public static readonly int[] ReelSix3 = {
        N2_six, N1_six, N4_six, N3_six, J1_six, N4_six, J3_six, N2_six, N1_six, N4_six, J3_six,
        N2_six, N1_six, N4_six, WI_six, N2_six, J1_six, N3_six, J2_six, N4_six
    };

    public static readonly int[] ReelSix4 = {
        N1_six, N3_six, J1_six, N2_six, N4_six, J3_six, N3_six, J2_six, N4_six, N2_six, N1_six, N4_six, N2_six, J3_six,
        WI_six, N4_six, N1_six, N2_six, N4_six, J1_six
    };

    public static readonly int[] ReelSix5 = {
        N3_six, N1_six, N2_six, J2_six, N1_six, N3_six, J1_six, N2_six, N3_six, J3_six, N4_six, N2_six, N1_six, N3_six,
        WI_six, N1_six, N4_six, J2_six, N3_six, N4_six
    };

    /// <summary>
    /// Only the gameSix set fills a sixth reel, and this strip is it.
    /// </summary>
    public static readonly int[] ReelSix6 = {
        N2_six, N1_six, N4_six, N2_six, J1_six, N4_six, N2_six, N1_six, N3_six, J2_six, N2_six, N4_six, N3_six, N1_six, N2_six, J3_six, N3_six, J1_six, N4_six, J2_six, N3_six, N1_six, FS_six,
        J3_six, N4_six
    };

    // Six Overlay

    public static readonly int[] ReelSixOverlayCore =
    {
        BLANK_six, BLANK_six, BLANK_six, BLANK_six, 
        WI_six, WI_six, WI_six, WI_six, 
        BLANK_six, BLANK_six, BLANK_six, BLANK_six, 
        J1_six, J1_six, J1_six, J1_six, 
        BLANK_six, BLANK_six, BLANK_six, BLANK_six, 
        J2_six, J2_six, J2_six, J2_six, 
        BLANK_six, BLANK_six, BLANK_six, BLANK_six, 
        J3_six, J3_six, J3_six, J3_six, 
        BLANK_six, BLANK_six, BLANK_six, BLANK_six
    };

    /// <summary>
    /// Extra blank positions that follow the 36-entry core, one count per OverlayType. They are
    /// never stored, because any position at or past the core length reads as BLANK_six. The
    /// virtual strip is therefore 614 positions for Base (578 + 36) and 296 for Free (260 + 36),
    /// with the symbol groups only at its start.
    /// </summary>
    public static readonly int[] SixOverlayBlankRepeate = { 578, 260 };
    /// <summary>
    /// Current virtual position per OverlayType, shared by all callers and 0 until OverlayRandomize
    /// runs. OverlayShuffle neither reads nor changes it.
    /// </summary>
    private static int[] OverlayReelPos = new int[2];

    public static void OverlayRandomize()
    {
        for (var i = 0; i < 2; ++i)
        {
            // Random.value can reach 1.0, so the raw number runs 0..10000 before the modulo. For
            // example, 0.5 gives 5000 % 614 = 88 for Base, which is a blank position.
            OverlayReelPos[i] = (int)(Random.value * 10000) % (SixOverlayBlankRepeate[i] + ReelSixOverlayCore.Length);
        }
    }

    public static int OverlayGetNextSymbol(OverlayType aOverlayType)
    {
        var id = (int)aOverlayType;
        // Steps forward and wraps at the virtual length, while reels step backward. From 613 on
        // Base it returns to 0, the first core entry.
        OverlayReelPos[id] = (OverlayReelPos[id] + 1) % (SixOverlayBlankRepeate[id] + ReelSixOverlayCore.Length);
        return OverlayGetSymbol(aOverlayType);
    }

    public static int OverlayGetSymbol(OverlayType aOverlayType)
    {
        return OverlayGetSymbol(OverlayReelPos[(int)aOverlayType]);
    }

    /// <summary>
    /// Maps a virtual position to a symbol: the core entry while in range, otherwise BLANK_six,
    /// even past the virtual length.
    /// </summary>
    private static int OverlayGetSymbol(int aNdx)
    {
        if (aNdx < ReelSixOverlayCore.Length)
            return ReelSixOverlayCore[aNdx];
        else
            return BLANK_six;
    }

    /// <summary>
    /// Builds a fresh four-cell column for one overlay type from a random start.
    /// </summary>
    public static int[] OverlayShuffle(OverlayType aOverlayType)
    {
        var mtx = new int[4];
        var ndx = (int)(Random.value * 10000) % (SixOverlayBlankRepeate[(int) aOverlayType] + ReelSixOverlayCore.Length);

        // On a local server, a pending PayTableNew.mMegaSymbolOutValue replaces the random start,
        // and a negative value means nothing is pending. It is reset to -1 at once, so it applies
        // to this one call only.
        if (DGame.IsLocalServer() && PayTableNew.mInstance != null && PayTableNew.mInstance.mMegaSymbolOutValue >= 0)
        {
            ndx = PayTableNew.mInstance.mMegaSymbolOutValue;
            PayTableNew.mInstance.mMegaSymbolOutValue = -1;
        }

        // Reads four consecutive positions without wrapping, so cells past the core are blank. A
        // start of 30 yields J3_six, J3_six, BLANK_six, BLANK_six, and a start of 613 yields four
        // blanks.
        for (var i = 0; i < 4; ++i)
        {
            mtx[i] = OverlayGetSymbol(ndx++);
        }

        return mtx;
    }

    /// <summary>
    /// Returns a model for an exact, case-sensitive game name and null for any other name. It first
    /// overwrites the static counts, so even an unknown name changes them for existing models.
    /// aReelCount must equal the number of strips the set fills: 5, or 6 for gameSix. Fewer throws
    /// here, and more leaves null slots that Shuffle dereferences. Each ReelInfo starts at a random
    /// index.
    /// </summary>
    public static PhysicalReelModel Create(string aGameName, int aReelCount = 5, int aLineCount = 3)
    {
        PhysicalReelModel tmp = null;
        mReelCount = aReelCount;
        mLineCount = aLineCount;
        
        if (aGameName == "JB0")
        {
            tmp = new PhysicalReelModel();
            tmp.mReels = new ReelInfo[mReelCount];

            tmp.mReels[0] = new ReelInfo(JB0Reel1);
            tmp.mReels[1] = new ReelInfo(JB0Reel2);
            tmp.mReels[2] = new ReelInfo(JB0Reel3);
            tmp.mReels[3] = new ReelInfo(JB0Reel4);
            tmp.mReels[4] = new ReelInfo(JB0Reel5);
        }

        if (aGameName == "EA")
        {
            tmp = new PhysicalReelModel();
            tmp.mReels = new ReelInfo[mReelCount];

            tmp.mReels[0] = new ReelInfo(EAReel1);
            tmp.mReels[1] = new ReelInfo(EAReel2);
            tmp.mReels[2] = new ReelInfo(EAReel3);
            tmp.mReels[3] = new ReelInfo(EAReel4);
            tmp.mReels[4] = new ReelInfo(EAReel5);
        }

        if (aGameName == "JB")
        {
            tmp = new PhysicalReelModel();
            tmp.mReels = new ReelInfo[mReelCount];

            tmp.mReels[0] = new ReelInfo(JBReel1);
            tmp.mReels[1] = new ReelInfo(JBReel2);
            tmp.mReels[2] = new ReelInfo(JBReel3);
            tmp.mReels[3] = new ReelInfo(JBReel4);
            tmp.mReels[4] = new ReelInfo(JBReel5);
        }

        if (aGameName == "SP")
        {
            tmp = new PhysicalReelModel();
            tmp.mReels = new ReelInfo[mReelCount];

            tmp.mReels[0] = new ReelInfo(S_Reel1);
            tmp.mReels[1] = new ReelInfo(S_Reel2);
            tmp.mReels[2] = new ReelInfo(S_Reel3);
            tmp.mReels[3] = new ReelInfo(S_Reel4);
            tmp.mReels[4] = new ReelInfo(S_Reel5);
        }

        if (aGameName == "SPMod")
        {
            tmp = new PhysicalReelModel();
            tmp.mReels = new ReelInfo[mReelCount];

            tmp.mReels[0] = new ReelInfo(S_Reel1_F);
            tmp.mReels[1] = new ReelInfo(S_Reel2_F);
            tmp.mReels[2] = new ReelInfo(S_Reel3_F);
            tmp.mReels[3] = new ReelInfo(S_Reel4_F);
            tmp.mReels[4] = new ReelInfo(S_Reel5_F);
        }

        if (aGameName == "gameSix")
        {
            tmp = new PhysicalReelModel();
            tmp.mReels = new ReelInfo[mReelCount];

            tmp.mReels[0] = new ReelInfo(ReelSix1);
            tmp.mReels[1] = new ReelInfo(ReelSix2);
            tmp.mReels[2] = new ReelInfo(ReelSix3);
            tmp.mReels[3] = new ReelInfo(ReelSix4);
            tmp.mReels[4] = new ReelInfo(ReelSix5);
            tmp.mReels[5] = new ReelInfo(ReelSix6);
        }

        return tmp;
    }

    public int[] Shuffle()
    {
        // The grid is flat and row-major: row r of column c sits at r * mReelCount + c. With 5
        // reels, column 2 fills indices 2, 7 and 12.
        var mtx = new int[mReelCount*mLineCount];

        for (var i = 0; i < mReels.Length; ++i)
        {
            mReels[i].Shuffle(mtx, i);
        }

        return mtx;
    }

    /// <summary>
    /// Moves one reel a single entry further down its strip. After Shuffle, that is the entry just
    /// below the bottom row.
    /// </summary>
    public int GetNexSymbol(int aReelNdx)
    {
        return mReels[aReelNdx].GetNexSymbol();
    }

    /// <summary>
    /// Sets the first five reels' indices directly; the values are strip indices, not symbol ids. A
    /// sixth reel keeps its own index.
    /// </summary>
    public void SetSymbols(int aS0, int aS1, int aS2, int aS3, int aS4)
    {
        mReels[0].SetSymbol(aS0);
        mReels[1].SetSymbol(aS1);
        mReels[2].SetSymbol(aS2);
        mReels[3].SetSymbol(aS3);
        mReels[4].SetSymbol(aS4);
    }

    /// <summary>
    /// After Shuffle, this is the strip index of the bottom row, two below the top row's index with
    /// wrap.
    /// </summary>
    public int GetStop(int aReelNdx)
    {
        return mReels[aReelNdx].GetStop();
    }

    /// <summary>
    /// Keeps one strip and a current index into it. The strip is the array passed in, not a copy.
    /// </summary>
    public class ReelInfo
    {
        private readonly int[] mReel;
        private int mActNdx;

        public ReelInfo(int[] aReel)
        {
            mReel = aReel;
            // Integer Random.Range excludes its upper bound, so the start lies in
            // 0..GetReelLength() - 2.
            mActNdx = Random.Range(0, GetReelLength() - 1);
        }

        public void Shuffle(int[] aMtx, int aColumn)
        {
            // Adds 1 to 9 random steps of 0..length-1 each, then reduces modulo the length. The
            // sum stays far below overflow.
            var N = Random.Range(1, 10);

            for (var i = 0; i < N; ++i)
            {
                mActNdx += Random.Range(0, GetReelLength());
            }

            // For example, with length 39, index 10 and steps of 30 and 25, 65 % 39 = 26. The rows
            // then get entries 26, 25 and 24, and the index is left at 24.
            mActNdx = mActNdx%GetReelLength();

            // The top row takes the current entry and each lower row the entry before it, wrapping
            // from 0 to the last reachable index. Index 1 gives entries 1, 0, then GetReelLength()
            // - 1.
            aMtx[aColumn] = mReel[mActNdx--];

            if (mActNdx < 0)
                mActNdx = GetReelLength() - 1;

            aMtx[mReelCount + aColumn] = mReel[mActNdx--];

            if (mActNdx < 0)
                mActNdx = GetReelLength() - 1;

            aMtx[mReelCount*2 + aColumn] = mReel[mActNdx];
        }

        /// <summary>
        /// Reads the global DGame.mIsProgressiveJackpot flag on every call. When the flag is off,
        /// the strip's last entry is never reached: a 40-entry strip uses indices 0..38 only.
        /// Changing the flag affects every reel at once.
        /// </summary>
        private int GetReelLength()
        {
            if (DGame.mIsProgressiveJackpot)
            {
                return mReel.Length;
            }
            else
            {
                return mReel.Length - 1;
            }
        }

        /// <summary>
        /// Decrements first and wraps below 0 to the last reachable index, so repeated calls walk
        /// the strip backward.
        /// </summary>
        public int GetNexSymbol()
        {
            mActNdx--;

            if (mActNdx < 0)
                mActNdx = GetReelLength() - 1;

            return mReel[mActNdx];
        }

        /// <summary>
        /// Stores aSym as the index unchecked. Shuffle later reduces it modulo the length, but
        /// GetNexSymbol indexes with it minus one directly, so it must lie in 0..mReel.Length.
        /// </summary>
        public void SetSymbol(int aSym)
        {
            mActNdx = aSym;
        }

        public int GetStop()
        {
            return mActNdx;
        }
    } // ReelInfo
} // PhisicalReel
