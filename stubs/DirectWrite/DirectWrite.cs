// Stand-in for DirectWrite as SharpDX wraps it (SharpDX.DirectWrite, with the SharpDX.Direct2D1
// sink that glyph outlines are written to). The Windows text engine is not on this machine: text
// formats and layouts keep their settings in a state object behind a NativePointer, and the layout
// itself is handed on to SixLabors.Fonts (see TextLayoutEngine.cs). SharpDX's own core package
// (ComObject, CallbackBase, Result, RawBool, RawVector2) is the real one.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct2D1
{
    public struct BezierSegment
    {
        public RawVector2 Point1;
        public RawVector2 Point2;
        public RawVector2 Point3;
    }

    /// <summary>Receives the figures of a geometry, such as the outlines of a glyph run.</summary>
    public interface SimplifiedGeometrySink : ICallbackable
    {
        /// <summary>
        /// SharpDX's SimplifiedGeometrySink also has SetSegmentFlags and Close; this stub has
        /// neither, so a sink written against it implements only these five.
        /// </summary>
        void SetFillMode(FillMode fillMode);

        void BeginFigure(RawVector2 startPoint, FigureBegin figureBegin);

        void AddLines(RawVector2[] ointsRef);

        void AddBeziers(BezierSegment[] beziers);

        void EndFigure(FigureEnd figureEnd);
    }
}

namespace SharpDX.DirectWrite
{
    /// <summary>
    /// An empty class: SharpDX's Factory constructor creates a native DirectWrite factory, while
    /// here nothing is created and the constructors that take a factory ignore it.
    /// </summary>
    public class Factory : ComObject
    {
    }

    public struct TextRange
    {
        public int StartPosition;
        public int Length;

        public TextRange(int startPosition, int length)
        {
            StartPosition = startPosition;
            Length = length;
        }
    }

    public struct LineMetrics
    {
        public int Length;
        public int TrailingWhitespaceLength;
        public int NewlineLength;
        public float Height;
        public float Baseline;
        public RawBool IsTrimmed;
    }

    public struct TextMetrics1
    {
        public float Left;
        public float Top;
        public float Width;
        public float WidthIncludingTrailingWhitespace;
        public float Height;
        public float LayoutWidth;
        public float LayoutHeight;
        public int MaxBidiReorderingDepth;
        public int LineCount;
        public float HeightIncludingTrailingWhitespace;
    }

    public struct FontFeature
    {
        public FontFeature(FontFeatureTag nameTag, int parameter)
        {
            NameTag = nameTag;
            Parameter = parameter;
        }

        public FontFeatureTag NameTag;
        public int Parameter;
    }

    public class Typography : ComObject
    {
        internal readonly List<FontFeature> Features = new List<FontFeature>();

        public Typography(Factory factory)
        {
        }

        public void AddFontFeature(FontFeature fontFeature) => Features.Add(fontFeature);
    }

    public struct GlyphOffset
    {
        public float AdvanceOffset;
        public float AscenderOffset;
    }

    public class GlyphRun
    {
        public FontFace FontFace;
        public float FontSize;
        public short[] Indices;
        public float[] Advances;
        public GlyphOffset[] Offsets;
        public bool IsSideways;
        public int BidiLevel;
    }

    public class GlyphRunDescription
    {
        public string Text;
        public int TextPosition;
    }

    public struct Underline
    {
        public float Width;
        public float Thickness;
        public float Offset;
        public float RunHeight;
        public ReadingDirection ReadingDirection;
        public FlowDirection FlowDirection;
    }

    public struct Strikethrough
    {
        public float Width;
        public float Thickness;
        public float Offset;
        public ReadingDirection ReadingDirection;
        public FlowDirection FlowDirection;
    }

    public interface TextRenderer : ICallbackable
    {
        /// <summary>
        /// SharpDX's TextRenderer also has DrawInlineObject and the pixel-snapping members
        /// IsPixelSnappingDisabled, GetCurrentTransform and GetPixelsPerDip; this one has only the
        /// three drawing calls.
        /// </summary>
        Result DrawGlyphRun(object clientDrawingContext, float baselineOriginX, float baselineOriginY, MeasuringMode measuringMode, GlyphRun glyphRun, GlyphRunDescription glyphRunDescription, ComObject clientDrawingEffect);

        Result DrawUnderline(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref Underline underline, ComObject clientDrawingEffect);

        Result DrawStrikethrough(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref Strikethrough strikethrough, ComObject clientDrawingEffect);
    }

    public abstract class TextRendererBase : CallbackBase, TextRenderer
    {
        public virtual Result DrawGlyphRun(object clientDrawingContext, float baselineOriginX, float baselineOriginY, MeasuringMode measuringMode, GlyphRun glyphRun, GlyphRunDescription glyphRunDescription, ComObject clientDrawingEffect) => Result.Ok;

        public virtual Result DrawUnderline(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref Underline underline, ComObject clientDrawingEffect) => Result.Ok;

        public virtual Result DrawStrikethrough(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref Strikethrough strikethrough, ComObject clientDrawingEffect) => Result.Ok;
    }

    /// <summary>
    /// A font face: one installed face of a family, whose glyph outlines are those SixLabors.Fonts
    /// drew for it while laying text out.
    /// </summary>
    public class FontFace : ComObject
    {
        readonly ConcurrentDictionary<ushort, GlyphOutline> outlines = new ConcurrentDictionary<ushort, GlyphOutline>();

        internal FontFace(SixLabors.Fonts.FontFamily family, SixLabors.Fonts.FontStyle style)
        {
            Family = family;
            Style = style;
        }

        internal SixLabors.Fonts.FontFamily Family { get; }

        internal SixLabors.Fonts.FontStyle Style { get; }

        internal void AddOutline(ushort glyphId, GlyphOutline outline) => outlines.TryAdd(glyphId, outline);

        internal bool HasOutline(ushort glyphId) => outlines.ContainsKey(glyphId);

        internal SixLabors.Fonts.FontMetrics Metrics => Family.TryGetMetrics(Style, out var metrics) ? metrics : throw new InvalidOperationException($"{Family.Name} has no {Style} face.");

        /// <summary>The horizontal extent of the glyph's ink relative to its pen position; null without ink.</summary>
        internal (float Left, float Right)? InkExtent(ushort glyphId, float size)
            => outlines.TryGetValue(glyphId, out var outline) && !float.IsNaN(outline.Left) ? (outline.Left * size, outline.Right * size) : null;

        /// <summary>
        /// Writes the outlines of the glyphs, pen advancing by their advances (leftwards when right
        /// to left) and moved by their offsets, in a y-down space whose origin is the baseline
        /// origin of the run.
        /// </summary>
        public void GetGlyphRunOutline(float emSize, short[] glyphIndices, float[] glyphAdvances, GlyphOffset[] glyphOffsets, bool isSideways, bool isRightToLeft, SimplifiedGeometrySink geometrySink)
        {
            geometrySink.SetFillMode(FillMode.Winding);
            float penX = 0;
            for (int i = 0; i < glyphIndices.Length; i++)
            {
                var advance = glyphAdvances[i];
                var offset = glyphOffsets?[i] ?? default;
                if (isRightToLeft)
                    penX -= advance;
                var x = penX + (isRightToLeft ? -offset.AdvanceOffset : offset.AdvanceOffset);
                // DirectWrite reads glyph outlines from the font file; this stub writes only the
                // glyphs that some layout already recorded for this face, writes nothing for any
                // other glyph id, and ignores isSideways, which DirectWrite uses to rotate glyphs.
                if (outlines.TryGetValue(unchecked((ushort)glyphIndices[i]), out var outline))
                    outline.WriteTo(geometrySink, emSize, x, -offset.AscenderOffset);
                if (!isRightToLeft)
                    penX += advance;
            }
        }
    }

    public class TextFormat : ComObject
    {
        static long lastPointer;
        static readonly ConcurrentDictionary<IntPtr, TextState> states = new ConcurrentDictionary<IntPtr, TextState>();
        readonly bool ownsState;

        public TextFormat(Factory factory, string fontFamilyName, FontWeight fontWeight, FontStyle fontStyle, FontStretch fontStretch, float fontSize)
            : this(new TextState(fontFamilyName, fontWeight, fontStyle, fontStretch, fontSize))
        {
        }

        protected TextFormat(IntPtr nativePointer)
            : base(nativePointer)
        {
        }

        internal TextFormat(TextState state)
            : base(new IntPtr(Interlocked.Increment(ref lastPointer)))
        {
            states[NativePointer] = state;
            ownsState = true;
        }

        internal TextState State => states.TryGetValue(NativePointer, out var state) ? state : throw new ObjectDisposedException(GetType().Name);

        public TextAlignment TextAlignment { get => State.TextAlignment; set => State.Change(s => s.TextAlignment = value); }

        public ParagraphAlignment ParagraphAlignment { get => State.ParagraphAlignment; set => State.Change(s => s.ParagraphAlignment = value); }

        public WordWrapping WordWrapping { get => State.WordWrapping; set => State.Change(s => s.WordWrapping = value); }

        public ReadingDirection ReadingDirection { get => State.ReadingDirection; set => State.Change(s => s.ReadingDirection = value); }

        public FlowDirection FlowDirection { get => State.FlowDirection; set => State.Change(s => s.FlowDirection = value); }

        public void SetLineSpacing(LineSpacingMethod lineSpacingMethod, float lineSpacing, float baseline)
            => State.Change(s => (s.LineSpacingMethod, s.LineSpacing, s.Baseline) = (lineSpacingMethod, lineSpacing, baseline));

        /// <summary>Only the object that made the state releases it; the ones cast from its pointer don't.</summary>
        protected override void Dispose(bool disposing)
        {
            if (ownsState)
                states.TryRemove(NativePointer, out _);
            NativePointer = IntPtr.Zero;
            base.Dispose(disposing);
        }
    }

    public class TextLayout : TextFormat
    {
        public TextLayout(Factory factory, string text, TextFormat textFormat, float maxWidth, float maxHeight)
            : base(textFormat.State.CreateLayout(text, maxWidth, maxHeight))
        {
        }

        public TextLayout(IntPtr nativePointer)
            : base(nativePointer)
        {
        }

        public void SetFontFamilyName(string fontFamilyName, TextRange textRange) => State.SetRange(textRange, f => f with { Family = fontFamilyName });

        public void SetFontSize(float fontSize, TextRange textRange)
        {
            TextState.CheckSize(fontSize);
            State.SetRange(textRange, f => f with { Size = fontSize });
        }

        public void SetFontWeight(FontWeight fontWeight, TextRange textRange) => State.SetRange(textRange, f => f with { Weight = fontWeight });

        public void SetFontStyle(FontStyle fontStyle, TextRange textRange) => State.SetRange(textRange, f => f with { Style = fontStyle });

        public void SetFontStretch(FontStretch fontStretch, TextRange textRange) => State.SetRange(textRange, f => f with { Stretch = fontStretch });

        public void SetUnderline(RawBool hasUnderline, TextRange textRange) => State.SetRange(textRange, f => f with { Underline = hasUnderline });

        public void SetStrikethrough(RawBool hasStrikethrough, TextRange textRange) => State.SetRange(textRange, f => f with { Strikethrough = hasStrikethrough });

        public void SetTypography(Typography typography, TextRange textRange)
        {
            var features = typography.Features.ToArray();
            State.SetRange(textRange, f => f with { Features = features });
        }

        public LineMetrics[] GetLineMetrics() => State.Laid.GetLineMetrics();

        /// <summary>
        /// Hands the renderer the layout's glyph runs and their underlines and strikethroughs, line
        /// by line, relative to the given origin.
        /// </summary>
        public void Draw(object clientDrawingContext, TextRenderer renderer, float originX, float originY) => State.Laid.Draw(clientDrawingContext, renderer, originX, originY);
    }

    public class TextLayout1 : TextLayout
    {
        public TextLayout1(IntPtr nativePointer)
            : base(nativePointer)
        {
        }

        public static explicit operator TextLayout1(IntPtr nativePointer) => nativePointer == IntPtr.Zero ? null : new TextLayout1(nativePointer);

        public void SetPairKerning(RawBool isPairKerningEnabled, TextRange textRange) => State.SetRange(textRange, f => f with { PairKerning = isPairKerningEnabled });

        public void SetCharacterSpacing(float leadingSpacing, float trailingSpacing, float minimumAdvanceWidth, TextRange textRange)
            => State.SetRange(textRange, f => f with { Leading = leadingSpacing, Trailing = trailingSpacing, MinimumAdvance = minimumAdvanceWidth });
    }

    public class TextLayout2 : TextLayout1
    {
        public TextLayout2(IntPtr nativePointer)
            : base(nativePointer)
        {
        }

        public static explicit operator TextLayout2(IntPtr nativePointer) => nativePointer == IntPtr.Zero ? null : new TextLayout2(nativePointer);

        public TextMetrics1 Metrics => State.Laid.Metrics;

        public OpticalAlignment OpticalAlignment { get => State.OpticalAlignment; set => State.Change(s => s.OpticalAlignment = value); }

        public VerticalGlyphOrientation VerticalGlyphOrientation { get => State.VerticalGlyphOrientation; set => State.Change(s => s.VerticalGlyphOrientation = value); }
    }
}
