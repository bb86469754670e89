/*
 * Shared enumerations and user-interface callback delegates for the wall design program: block
 * families, design methods, soils, loads, reinforcement layers, units and label alignment. Several
 * enums are bit flags with named groups, so a single mask test covers a whole family of products
 * or design codes. The rest rely on implicit values counted from zero. The delegates describe
 * callbacks that update labels, progress, tabs and panels.
 */
using System;
using System.Windows.Forms;

namespace CydaZo
{
    /// <summary>
    /// Normal is zero, so an unset label type is Normal.
    /// </summary>
    public enum BlockLabelType
    {
        Normal,
        Special,
        LeftEndCap,
        RightEndCap,
        Rotated1,
        Rotated2,
        LeftEndCapRotated,
        RightEndCapRotated,
        InsideCornerLeft,
        InsideCornerRight,
        OutsideCornerLeft,
        OutsideCornerRight,
        LeftEndCapUpper,
        RightEndCapUpper
    }
    
    public enum LevelingPdTypes
    {
        lpGravel,
        lpConcrete
    }
    
    public enum TASCreepReduction
    {
        Polyester,
        Polyethylene,
        Polypropylene
    }
    
    public enum TASExtrapolation
    {
        NoExtrapolation,
        _1LogCycle,
        Polyester,
        Polyethylene,
        Polypropylene
    }
    
    public enum TASFillTypes
    {
        Class1,
        Class2,
        Uncontrolled,
        InSitu
    }
    
    public enum TASGeogridStr
    {
        GuranteedMinimum,
        GuranteedCharacteristic
    }
    
    public enum TASLFTypes
    {
        lfStr,
        lfService
    }
    
    public enum TASLoadCase
    {
        DeadLoad_G1,
        DeadLoadDriving_G2,
        DeadLoadSurcharge_G3,
        DeadLoadToe_G4,
        Live_Q1,
        LiveLoadDriving_Q2,
        LiveLoadToe_Q3
    }
    
    public enum TASLogCycles
    {
        _zero,
        _one,
        _1_5,
        _2
    }
    
    public enum TASPullout
    {
        Class1,
        Class2,
        insitu
    }
    
    public enum TASSCTypes
    {
        A,
        B,
        C
    }
    
    public enum TASSLTypes
    {
        yr30,
        yr100
    }
    
    public enum TASServiceLife
    {
        _30Year,
        _100Year
    }
    
    public enum TASServiceState
    {
        Strength,
        Stability,
        Service,
        Seismic
    }
    
    public enum TASSliding
    {
        Class1,
        Class2,
        UncontrolledFill,
        InSitu
    }
    /// <summary>
    /// Bit flags. None is 1 rather than 0, so it is a real bit and a value of zero matches no
    /// member. Values 4096 and 8192 are unused; UltraBlock is 16384.
    /// </summary>
    [Flags]
    public enum TBlockID
    {
        None = 1,
        EWP_Gravix = 2,
        EWP_Optima = 4,
        MS_Stacked = 8,
        MS_Classic = 16,
        VB_Stacked = 32,
        VB_Classic = 64,
        SRW_Stacked = 128,
        SRW_Classic = 256,
        PMB_Stacked = 512,
        PMB_Classic = 1024,
        BSK_Stacked = 2048,
        UltraBlock = 16384,

        /// <summary>
        /// 2 | 4 = 6; membership is tested with (id &amp; Stacked_EWP) != 0.
        /// </summary>
        Stacked_EWP = TBlockID.EWP_Gravix | TBlockID.EWP_Optima,
        /// <summary>
        /// 8 | 32 | 512 = 552, which groups the MS, VB and PMB stacked blocks; the classic variants
        /// and BSK fall outside it.
        /// </summary>
        Stacked_PMB = TBlockID.MS_Stacked | TBlockID.VB_Stacked | TBlockID.PMB_Stacked
    }
    /// <summary>
    /// cmNone is zero, so it is the default mode.
    /// </summary>
    public enum TCalcMode
    {
        cmNone,
        cmNewCalc,
        cmReCalc
    }

    /// <summary>
    /// Not flags. None is declared last, so default(TDesign) is NCMA, not None.
    /// </summary>
    public enum TDesign
    {
        NCMA,
        AASHTO,
        LRFD,
        AS4678,
        None
    }
    
    public enum TDesignCalc
    {
        BasicMethod,
        Coh_Seismic
    }
    /// <summary>
    /// Bit flags. None is 512, so a value of zero names no method.
    /// </summary>
    [Flags]
    public enum TDesignMethod
    {
        NCMA_09_3rd_Ed = 1,
        AASHTO_2002 = 2,
        AASHTO_LRFD_2012 = 4,
        AASHTO_LRFD_2014 = 8,
        AASHTO_LRFD_2020 = 16,
        CAN_CSA_S6 = 32,
        AS_4678 = 64,
        AASHTO_2020_STIFFNESS = 128,
        EUROCODE_7 = 256,
        None = 512,

        /// <summary>
        /// 2 + 4 + 8 + 16 + 32 + 128 = 190. AASHTO_2002, which the AASHTO 2002 gravity design sets,
        /// is inside this group but outside AASHTO_LRFD.
        /// </summary>
        AASHTO_AASHTO = AASHTO_2002 | AASHTO_LRFD_2012 | AASHTO_LRFD_2014 | AASHTO_LRFD_2020 | CAN_CSA_S6 | AASHTO_2020_STIFFNESS,
        /// <summary>
        /// Equals 188, the AASHTO group without AASHTO_2002; NCMA, AS 4678 and Eurocode 7 belong to
        /// neither group.
        /// </summary>
        AASHTO_LRFD = AASHTO_LRFD_2012 | AASHTO_LRFD_2014 | AASHTO_LRFD_2020 | CAN_CSA_S6 | AASHTO_2020_STIFFNESS
    }
    
    public enum TDrawingUnitsSI
    {
        Millimeter,
        Meter,
        Centimeter
    }
    
    public enum TDrawingUnitsUS
    {
        Inches,
        Feet,
        Centimeters
    }
    
    public enum TLFTypes
    {
        lfStrMax,
        lfStrMin,
        lfEQMax,
        lfEQMin,
        lfService
    }
    
    public enum TLayerTypes
    {
        lyFndn,
        lyLevelingPad,
        lyBlock,
        Reinforced,
        lyRetained
    }
    
    public enum TLayers
    {
        Fndn,
        LevelingPad,
        Wall,
        ReinforcedFill,
        RetainedFill,
        RockFill
    }

    /// <summary>
    /// Each implicit value equals the number at the end of the member's name, from InfillSoilW0 = 0
    /// to ExtCohesionW32 = 32. Inserting or reordering a member breaks that match.
    /// </summary>
    public enum TLoads
    {
        InfillSoilW0,

        BlockFaceW1,

        SoilWedgeW2,

        MSESoil3,

        MSESoil4,

        MSESoil5,

        MSESoil6,

        LiveLoadOverMassW7,

        DeadLoadOverMassW8,

        ExtEarthPressureW9,

        ExtLiveLoadW10,

        ExtDeadLoadW11,

        SeismicPifW12,

        SeismicPirW13,

        Seismic1W14,

        Seismic2W15,

        SeisimcPae16,

        Blank1W17,

        LvlPadDeadLoadW18,

        UniformExtDLW19,

        UniformIntDLW20,

        ParapetWallW21,

        HydroDrivingW22,

        HydroResistingW23,

        PassiveReistingW24,

        LiveLoad2W25,

        LiveLoad2OverMassW26,

        HorizRailLoadW27,

        UniformLoadOverMass28,

        DeadLoad2OverMassW29,

        ExtDeadLoad2W30,

        CohesionW31,

        ExtCohesionW32
    }
    public enum TProperties
    {
        height,
        width,
        depth,
        weight,
        batter,
        voids,
        batterSetback,
        faceArea
    }
    
    public enum TRFTypes
    {
        rfStatic,
        rfSeismic,
        rfService
    }
    
    /// <summary>
    /// Explicit values run from 0 to 5 in layer order, with rfnone last.
    /// </summary>
    public enum TReinTypes
    {
        rfprimary = 0,
        rfsecondary = 1,
        rfthird = 2,
        rfforth = 3,
        rffifth = 4,
        rfnone = 5
    }
    
    public enum TSeismicDesignMethod
    {
        Am_Method,
        Kavazanjian_eqn,
        NCHRP_611_Displ,
        AASHTO_2020_Displacement
    }
    
    public enum TSoilNames
    {
        CrushedStone,
        SelectFill,
        Sand,
        Silt_SandyClay,
        Clay,
        LevelingPad
    }
    
    public enum TSoilTypes
    {
        stClay,
        stSilty,
        stSand,
        stStone
    }
    
    public enum TSoilZones
    {
        Reinforced,
        Retained,
        Foundation,
        InFill,
        LevelingPad
    }
    
    /// <summary>
    /// Declared out of order with explicit values. CrushedStone 0 through LevelingPad 5 line up
    /// with TSoilNames, except that value 1 is SandGravel here and SelectFill there.
    /// </summary>
    public enum TSoils
    {
        Clay = 4,
        Silt_SandyClay = 3,
        Sand = 2,
        SandGravel = 1,
        CrushedStone = 0,
        LevelingPad = 5
    }
    
    public enum TStackMethod
    {
        None,
        SRW,
        PMB,
        BSK,
        GVX,
        OPT
    }
    
    /// <summary>
    /// C is zero, so the default classification is C.
    /// </summary>
    public enum TStructuralClassification
    {
        C,
        B,
        A
    }
    
    public enum TUnitCapSize
    {
        ucsNone,
        ucsHalf,
        ucsFull
    }
    
    /// <summary>
    /// uscUnknown is zero, so a default cap type is unknown, not ucsNone.
    /// </summary>
    public enum TUnitCapType
    {
        uscUnknown,
        ucsNone,
        ucsDouble,
        ucsHalfOpen,
        ucsHalfClosed,
        ucsPMBStepped,
        ucsDualStepped
    }
    
    /// <summary>
    /// SecWrap is Secondary | SecondaryPrimary (3) and PriWrap is SecondaryPrimary | PrimaryOnly
    /// (6). The two overlap on SecondaryPrimary, so a value of 2 gives a non-zero mask with both.
    /// </summary>
    [Flags]
    public enum TWrapOption
    {
        None = 0,
        Secondary = 1,
        SecondaryPrimary = 2,
        PrimaryOnly = 4,
        SecWrap = 3,
        PriWrap = 6
    }

    public enum TextAlign
    {
        Left,
        Center,
        Right,
        Top,
        Bottom,
        BottomLeft,
        BottomRight,
        CCW90Left,
        CCW90Right,
        TopLeft,
        TopCenter,
        TopRight,
        Middle
    }
    /// <summary>
    /// Callback signatures for updating the user interface; only dSetProgessBar and dSetUpCalc
    /// return a value to the caller.
    /// </summary>
    public delegate void dChangeSectionName(string text);
    public delegate void dCloseSplashScreen(bool closeSplashScreen);
    public delegate void dDefineSections(string programName);
    public delegate void dGetDesignMethod(Section section);
    public delegate void dRemoveSections(int idx);
    public delegate void dSetDesignLabel(TDesignMethod method);
    public delegate void dSetDesignMethodColors(TDesignMethod method);
    public delegate bool dSetProgessBar(int value);
    public delegate void dSetTabControl(int idx);
    public delegate bool dSetUpCalc(TCalcMode calcMode);
    public delegate void dTurn_pnlBlocksOff(bool pnlBlocks_On);
    public delegate void dTurn_pnlGeogridsOff(bool pnlGeogrids_On);
    public delegate void dTurn_pnlInputOff(bool pnlInput_On);
    public delegate void dTurn_splInputsOff(bool splInput_On);
    public delegate void dtslDesignMethod(string text);

}
