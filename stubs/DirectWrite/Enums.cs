// Stand-in for the enums of DirectWrite as SharpDX names them (SharpDX.DirectWrite, and the
// Direct2D1 enums that glyph outlines and measuring use), with SharpDX's member names and values.
namespace SharpDX.DirectWrite
{
    public enum FontWeight
    {
        Thin = 100, ExtraLight = 200, UltraLight = 200, Light = 300, SemiLight = 350, Normal = 400, Regular = 400, Medium = 500,
        DemiBold = 600, SemiBold = 600, Bold = 700, ExtraBold = 800, UltraBold = 800, Black = 900, Heavy = 900, ExtraBlack = 950, UltraBlack = 950,
    }

    public enum FontStyle { Normal = 0, Oblique = 1, Italic = 2 }

    public enum FontStretch
    {
        Undefined = 0, UltraCondensed = 1, ExtraCondensed = 2, Condensed = 3, SemiCondensed = 4, Normal = 5, Medium = 5,
        SemiExpanded = 6, Expanded = 7, ExtraExpanded = 8, UltraExpanded = 9,
    }

    public enum TextAlignment { Leading = 0, Trailing = 1, Center = 2, Justified = 3 }

    public enum ParagraphAlignment { Near = 0, Far = 1, Center = 2 }

    public enum WordWrapping { Wrap = 0, NoWrap = 1, EmergencyBreak = 2, WholeWord = 3, Character = 4 }

    public enum ReadingDirection { LeftToRight = 0, RightToLeft = 1, TopToBottom = 2, BottomToTop = 3 }

    public enum FlowDirection { TopToBottom = 0, BottomToTop = 1, LeftToRight = 2, RightToLeft = 3 }

    public enum LineSpacingMethod { Default = 0, Uniform = 1, Proportional = 2 }

    public enum OpticalAlignment { None = 0, NoSideBearings = 1 }

    public enum VerticalGlyphOrientation { Default = 0, Stacked = 1 }

    /// <summary>OpenType feature tags; each value is the tag's four letters, first letter in the low byte.</summary>
    public enum FontFeatureTag
    {
        AlternativeFractions = 0x63726661,
        PetiteCapitalsFromCapitals = 0x63703263,
        SmallCapitalsFromCapitals = 0x63733263,
        ContextualAlternates = 0x746C6163,
        CaseSensitiveForms = 0x65736163,
        GlyphCompositionDecomposition = 0x706D6363,
        ContextualLigatures = 0x67696C63,
        CapitalSpacing = 0x70737063,
        ContextualSwash = 0x68777363,
        CursivePositioning = 0x73727563,
        Default = 0x746C6664,
        DiscretionaryLigatures = 0x67696C64,
        ExpertForms = 0x74707865,
        Fractions = 0x63617266,
        FullWidth = 0x64697766,
        HalfForms = 0x666C6168,
        HalantForms = 0x6E6C6168,
        AlternateHalfWidth = 0x746C6168,
        HistoricalForms = 0x74736968,
        HorizontalKanaAlternates = 0x616E6B68,
        HistoricalLigatures = 0x67696C68,
        HalfWidth = 0x64697768,
        HojoKanjiForms = 0x6F6A6F68,
        Jis04Forms = 0x3430706A,
        Jis78Forms = 0x3837706A,
        Jis83Forms = 0x3338706A,
        Jis90Forms = 0x3039706A,
        Kerning = 0x6E72656B,
        StandardLigatures = 0x6167696C,
        LiningFigures = 0x6D756E6C,
        LocalizedForms = 0x6C636F6C,
        MarkPositioning = 0x6B72616D,
        MathematicalGreek = 0x6B72676D,
        MarkToMarkPositioning = 0x6B6D6B6D,
        AlternateAnnotationForms = 0x746C616E,
        NlcKanjiForms = 0x6B636C6E,
        OldStyleFigures = 0x6D756E6F,
        Ordinals = 0x6E64726F,
        ProportionalAlternateWidth = 0x746C6170,
        PetiteCapitals = 0x70616370,
        ProportionalFigures = 0x6D756E70,
        ProportionalWidths = 0x64697770,
        QuarterWidths = 0x64697771,
        RequiredLigatures = 0x67696C72,
        RubyNotationForms = 0x79627572,
        StylisticAlternates = 0x746C6173,
        ScientificInferiors = 0x666E6973,
        SmallCapitals = 0x70636D73,
        SimplifiedForms = 0x6C706D73,
        StylisticSet1 = 0x31307373,
        StylisticSet2 = 0x32307373,
        StylisticSet3 = 0x33307373,
        StylisticSet4 = 0x34307373,
        StylisticSet5 = 0x35307373,
        StylisticSet6 = 0x36307373,
        StylisticSet7 = 0x37307373,
        StylisticSet8 = 0x38307373,
        StylisticSet9 = 0x39307373,
        StylisticSet10 = 0x30317373,
        StylisticSet11 = 0x31317373,
        StylisticSet12 = 0x32317373,
        StylisticSet13 = 0x33317373,
        StylisticSet14 = 0x34317373,
        StylisticSet15 = 0x35317373,
        StylisticSet16 = 0x36317373,
        StylisticSet17 = 0x37317373,
        StylisticSet18 = 0x38317373,
        StylisticSet19 = 0x39317373,
        StylisticSet20 = 0x30327373,
        Subscript = 0x73627573,
        Superscript = 0x73707573,
        Swash = 0x68737773,
        Titling = 0x6C746974,
        TraditionalNameForms = 0x6D616E74,
        TabularFigures = 0x6D756E74,
        TraditionalForms = 0x64617274,
        ThirdWidths = 0x64697774,
        Unicase = 0x63696E75,
        VerticalWriting = 0x74726576,
        VerticalAlternatesAndRotation = 0x32747276,
        SlashedZero = 0x6F72657A,
    }
}

namespace SharpDX.Direct2D1
{
    public enum MeasuringMode { Natural = 0, GdiClassic = 1, GdiNatural = 2 }

    public enum FillMode { Alternate = 0, Winding = 1 }

    public enum FigureBegin { Filled = 0, Hollow = 1 }

    public enum FigureEnd { Open = 0, Closed = 1 }
}
