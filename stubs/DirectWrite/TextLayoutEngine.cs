// Stand-in for the DirectWrite text engine behind SharpDX.DirectWrite's TextFormat and TextLayout:
// the settings a format or layout holds, and the layout itself. Font matching, shaping, line
// breaking, advances and glyph outlines are handed on to SixLabors.Fonts; this file adds what
// DirectWrite does on top of them: the per-range formats, pair kerning and character spacing,
// the lines and their metrics, alignment in the layout box, and drawing to a TextRenderer.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;
using SixLabors.Fonts;
using SixLabors.Fonts.Unicode;
using SLFontStyle = SixLabors.Fonts.FontStyle;

namespace SharpDX.DirectWrite
{
    /// <summary>The format of one text position; a layout holds one per UTF-16 position.</summary>
    internal readonly record struct CharFormat(string Family, float Size, FontWeight Weight, FontStyle Style, FontStretch Stretch,
        bool Underline = false, bool Strikethrough = false, bool PairKerning = false,
        float Leading = 0, float Trailing = 0, float MinimumAdvance = 0, FontFeature[] Features = null);

    /// <summary>What a text format or layout holds. Every change drops the laid-out text.</summary>
    internal sealed class TextState
    {
        object gate = new object();
        LaidText laid;
        CharFormat[] formats;

        public TextState(string family, FontWeight weight, FontStyle style, FontStretch stretch, float size)
        {
            Format = new CharFormat(family, CheckSize(size), weight, style, stretch);
        }

        public CharFormat Format { get; }
        public string Text { get; private set; }
        public TextAlignment TextAlignment;
        public ParagraphAlignment ParagraphAlignment;
        public WordWrapping WordWrapping;
        public ReadingDirection ReadingDirection;
        public FlowDirection FlowDirection;
        public LineSpacingMethod LineSpacingMethod;
        public float LineSpacing;
        public float Baseline;
        public float MaxWidth;
        public float MaxHeight;
        public OpticalAlignment OpticalAlignment;
        public VerticalGlyphOrientation VerticalGlyphOrientation;

        public CharFormat FormatAt(int position) => formats[position];

        /// <summary>DirectWrite takes no font size of zero or less (E_INVALIDARG).</summary>
        public static float CheckSize(float size) => size > 0 ? size : throw new SharpDXException(new Result(unchecked((int)0x80070057)), "The font size must be positive.");

        public TextState CreateLayout(string text, float maxWidth, float maxHeight)
        {
            var layout = (TextState)MemberwiseClone();
            layout.gate = new object();
            layout.laid = null;
            layout.Text = text ?? throw new ArgumentNullException(nameof(text));
            layout.formats = Enumerable.Repeat(Format, text.Length).ToArray();
            (layout.MaxWidth, layout.MaxHeight) = (maxWidth, maxHeight);
            return layout;
        }

        public void Change(Action<TextState> change)
        {
            lock (gate)
            {
                change(this);
                laid = null;
            }
        }

        public void SetRange(TextRange range, Func<CharFormat, CharFormat> change)
        {
            lock (gate)
            {
                var end = (int)Math.Min((long)range.StartPosition + range.Length, formats.Length);
                for (int i = Math.Max(0, range.StartPosition); i < end; i++)
                    formats[i] = change(formats[i]);
                laid = null;
            }
        }

        public LaidText Laid
        {
            get
            {
                lock (gate)
                    return laid ??= new LaidText(this);
            }
        }
    }

    /// <summary>The installed font faces, and the one DirectWrite would pick for a family, weight, style and stretch.</summary>
    internal static class Fonts
    {
        sealed record Face(FontFamily Family, SLFontStyle Style, string BaseName, int Weight, int Stretch, bool Italic);

        static readonly (string Word, int Weight, int Stretch)[] nameWords =
        {
            ("UltraCondensed", 0, 1), ("ExtraCondensed", 0, 2), ("SemiCondensed", 0, 4), ("Condensed", 0, 3),
            ("UltraExpanded", 0, 9), ("ExtraExpanded", 0, 8), ("SemiExpanded", 0, 6), ("Expanded", 0, 7),
            ("Thin", 100, 0), ("ExtraLight", 200, 0), ("UltraLight", 200, 0), ("SemiLight", 350, 0), ("Light", 300, 0), ("Medium", 500, 0),
            ("SemiBold", 600, 0), ("DemiBold", 600, 0), ("ExtraBold", 800, 0), ("UltraBold", 800, 0), ("Black", 900, 0), ("Heavy", 900, 0),
        };

        static readonly Lazy<Face[]> faces = new Lazy<Face[]>(() => SystemFonts.Families.SelectMany(FacesOf).ToArray());
        static readonly ConcurrentDictionary<(string, FontWeight, FontStyle, FontStretch), FontFace> matches = new();
        static readonly ConcurrentDictionary<(string, SLFontStyle), FontFace> fontFaces = new();

        /// <summary>
        /// The family's faces are read from its name ("DejaVu Sans Condensed" is DejaVu Sans at a
        /// condensed stretch) and its styles.
        /// </summary>
        static IEnumerable<Face> FacesOf(FontFamily family)
        {
            var words = family.Name.Split(' ').ToList();
            int weight = 400, stretch = 5;
            while (words.Count > 1 && nameWords.FirstOrDefault(w => w.Word.Equals(words[^1], StringComparison.OrdinalIgnoreCase)) is { Word: not null } word)
            {
                weight = word.Weight > 0 ? word.Weight : weight;
                stretch = word.Stretch > 0 ? word.Stretch : stretch;
                words.RemoveAt(words.Count - 1);
            }
            var baseName = string.Join(" ", words);
            foreach (var style in family.GetAvailableStyles())
            {
                var bold = style is SLFontStyle.Bold or SLFontStyle.BoldItalic;
                yield return new Face(family, style, baseName, bold ? Math.Max(weight, 700) : weight, stretch, style is SLFontStyle.Italic or SLFontStyle.BoldItalic);
            }
        }

        /// <summary>
        /// Matches as DirectWrite does: among the faces of the family (or, when it is not
        /// installed, of the fallback family DejaVu Sans or else any), the nearest stretch, then
        /// style, then weight.
        /// </summary>
        public static FontFace Match(string family, FontWeight weight, FontStyle style, FontStretch stretch) => matches.GetOrAdd((family, weight, style, stretch), _ =>
        {
            static bool Named(Face f, string name) => string.Equals(f.BaseName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(f.Family.Name, name, StringComparison.OrdinalIgnoreCase);
            var candidates = faces.Value.Where(f => Named(f, family)).ToArray();
            if (candidates.Length == 0)
                candidates = faces.Value.Where(f => Named(f, "DejaVu Sans")).DefaultIfEmpty(faces.Value.FirstOrDefault()).ToArray();
            if (candidates[0] is null)
                throw new InvalidOperationException("No font is installed.");
            var wantedStretch = stretch == FontStretch.Undefined ? 5 : (int)stretch;
            var italic = style != FontStyle.Normal;
            var face = candidates
                .OrderBy(f => Math.Abs(f.Stretch - wantedStretch))
                .ThenBy(f => f.Italic == italic ? 0 : 1)
                .ThenBy(f => Math.Abs(f.Weight - (int)weight))
                .First();
            return fontFaces.GetOrAdd((face.Family.Name, face.Style), __ => new FontFace(face.Family, face.Style));
        });
    }

    /// <summary>A glyph's figures in em units, y down, relative to its pen position on the baseline.</summary>
    internal sealed class GlyphOutline
    {
        readonly List<(Vector2 Start, List<Vector2[]> Segments)> figures;

        public GlyphOutline(List<(Vector2 Start, List<Vector2[]> Segments)> figures)
        {
            this.figures = figures;
            var xs = figures.SelectMany(f => f.Segments.SelectMany(s => s).Append(f.Start)).Select(p => p.X).DefaultIfEmpty(float.NaN).ToList();
            (Left, Right) = (xs.Min(), xs.Max());
        }

        /// <summary>The horizontal extent of the figures' points, NaN for a glyph without figures.</summary>
        public float Left { get; }

        public float Right { get; }

        public void WriteTo(SimplifiedGeometrySink sink, float emSize, float x, float y)
        {
            RawVector2 At(Vector2 p) => new RawVector2(x + p.X * emSize, y + p.Y * emSize);
            foreach (var (start, segments) in figures)
            {
                sink.BeginFigure(At(start), FigureBegin.Filled);
                var previous = start;
                foreach (var segment in segments)
                {
                    if (segment.Length == 1)
                        sink.AddLines(new[] { At(segment[0]) });
                    else
                    {
                        // A quadratic segment is written as the cubic Bézier of the same curve.
                        var (c1, c2) = segment.Length == 2
                            ? (previous + (segment[0] - previous) * (2f / 3), segment[1] + (segment[0] - segment[1]) * (2f / 3))
                            : (segment[0], segment[1]);
                        sink.AddBeziers(new[] { new BezierSegment { Point1 = At(c1), Point2 = At(c2), Point3 = At(segment[^1]) } });
                    }
                    previous = segment[^1];
                }
                sink.EndFigure(FigureEnd.Closed);
            }
        }
    }

    /// <summary>A stretch of text in one format, laid out by SixLabors.Fonts as one text run.</summary>
    internal sealed class FormattedRun : TextRun
    {
        public CharFormat Format;
        public FontFace Face;
        public int TextStart;
        public int TextEnd;
    }

    internal sealed class PlacedGlyph
    {
        public FormattedRun Run;
        public ushort GlyphId;
        public int CodePoint;
        public float Size;
        public float SixLaborsPen = float.NaN;
        public float SixLaborsAdvance;
        public float SixLaborsBaseline;
        public float Offset;
        public float Advance;
        public float Kerning;
        public float Pen;
        public List<(Vector2 Start, List<Vector2[]> Segments)> Figures = new();

        public bool IsWhiteSpace => Rune.IsWhiteSpace(new Rune(CodePoint));
    }

    internal sealed class LaidLine
    {
        public List<PlacedGlyph> Glyphs = new();
        public int Start, Length, TrailingWhitespaceLength, NewlineLength;
        public float Height, Baseline, Top, X, Width, WidthIncludingTrailingWhitespace;
    }

    /// <summary>The text of a layout, laid out into lines of placed glyphs.</summary>
    internal sealed class LaidText
    {
        readonly TextState state;
        readonly List<LaidLine> lines = new();
        readonly List<FormattedRun> runs = new();

        public LaidText(TextState state)
        {
            this.state = state;
            if (state.ReadingDirection is ReadingDirection.TopToBottom or ReadingDirection.BottomToTop)
                throw new NotSupportedException("This stand-in lays out horizontal text only.");
            if (state.FlowDirection is FlowDirection.LeftToRight or FlowDirection.RightToLeft)
                throw new SharpDXException(new Result(unchecked((int)0x8898500B)), "A horizontal reading direction needs a vertical flow direction.");
            var text = state.Text;
            var graphemes = 0;
            for (int i = 0, length; i < text.Length; i += length, graphemes++)
            {
                length = StringInfo.GetNextTextElementLength(text, i);
                var format = state.FormatAt(i);
                if (runs.Count == 0 || runs[^1].Format != format)
                {
                    var face = Fonts.Match(format.Family, format.Weight, format.Style, format.Stretch);
                    runs.Add(new FormattedRun { Format = format, Face = face, Font = face.Family.CreateFont(format.Size, face.Style), Start = graphemes, TextStart = i });
                }
                runs[^1].End = graphemes + 1;
                runs[^1].TextEnd = i + length;
            }
            var glyphs = Render(text, runs, null);
            foreach (var run in runs.Where(r => r.Format.Features?.Any(f => f.Parameter != 0) == true))
                ApplyFeatures(glyphs, run);
            BreakLines(glyphs);
            foreach (var line in lines)
            {
                for (int i = 0; i + 1 < line.Glyphs.Count; i++)
                {
                    var (glyph, next) = (line.Glyphs[i], line.Glyphs[i + 1]);
                    if (glyph.Run == next.Run && glyph.Run.Format.PairKerning)
                        glyph.Kerning = Kerning(glyph.Run.Font, glyph, next);
                }
                Reorder(line);
            }
            foreach (var line in lines)
                PlaceGlyphs(line);
            PlaceLines();
            Metrics = Measure();
        }

        public TextMetrics1 Metrics { get; }

        bool RightToLeft => state.ReadingDirection == ReadingDirection.RightToLeft;

        List<PlacedGlyph> Render(string text, IReadOnlyList<FormattedRun> textRuns, IReadOnlyList<SixLabors.Fonts.Tables.AdvancedTypographic.Tag> features)
        {
            if (text.Length == 0)
                return new List<PlacedGlyph>();
            var recorder = new Recorder(textRuns[^1]);
            var wraps = state.WordWrapping != WordWrapping.NoWrap && state.MaxWidth > 0 && features is null;
            var options = new TextOptions(textRuns[0].Font)
            {
                Dpi = 72,
                TextRuns = textRuns,
                // SixLabors.Fonts 1.0 kerns a text once for every text run it has; pair kerning is
                // added here instead, to the runs it is on for.
                KerningMode = KerningMode.None,
                // SixLabors.Fonts 1.0 takes the paragraph's direction from its first letter, or
                // reverses all of it: the glyphs come in their text's order, and Reorder puts them
                // into the order of the reading direction.
                TextDirection = TextDirection.LeftToRight,
                WrappingLength = wraps ? state.MaxWidth : -1,
                WordBreaking = state.WordWrapping switch
                {
                    WordWrapping.EmergencyBreak => WordBreaking.BreakWord,
                    WordWrapping.Character => WordBreaking.BreakAll,
                    WordWrapping.WholeWord => WordBreaking.KeepAll,
                    _ => WordBreaking.Standard,
                },
            };
            if (features is not null)
                options.FeatureTags = features;
            SixLabors.Fonts.TextRenderer.RenderTextTo(recorder, text, options);
            PlacedGlyph previous = null;
            foreach (var glyph in recorder.Glyphs)
            {
                var metrics = glyph.Run.Font.FontMetrics;
                if (!float.IsNaN(glyph.SixLaborsPen))
                    glyph.SixLaborsBaseline += metrics.UnderlinePosition * glyph.Size / metrics.UnitsPerEm;
                else
                    (glyph.SixLaborsPen, glyph.SixLaborsBaseline) = previous is null ? (0, 0) : (previous.SixLaborsPen + previous.SixLaborsAdvance, previous.SixLaborsBaseline);
                var sameLine = previous is not null && Math.Abs(previous.SixLaborsBaseline - glyph.SixLaborsBaseline) < 0.001f * glyph.Size;
                glyph.Offset = sameLine ? glyph.SixLaborsPen - previous.SixLaborsPen - previous.SixLaborsAdvance : 0;
                if (!glyph.Run.Face.HasOutline(glyph.GlyphId))
                {
                    var origin = new Vector2(glyph.SixLaborsPen, glyph.SixLaborsBaseline);
                    glyph.Run.Face.AddOutline(glyph.GlyphId, new GlyphOutline(glyph.Figures
                        .Select(f => ((f.Start - origin) / glyph.Size, f.Segments.Select(s => s.Select(p => (p - origin) / glyph.Size).ToArray()).ToList()))
                        .ToList()));
                }
                glyph.Figures = null;
                previous = glyph;
            }
            return recorder.Glyphs;
        }

        /// <summary>
        /// SixLabors.Fonts applies OpenType features to a whole text, not to a range: the run's text
        /// is shaped again on its own with its features, and its glyphs take the place of the run's
        /// glyphs. A run that was broken over several lines keeps the glyphs shaped without them.
        /// </summary>
        void ApplyFeatures(List<PlacedGlyph> glyphs, FormattedRun run)
        {
            var first = glyphs.FindIndex(g => g.Run == run);
            var count = glyphs.Skip(Math.Max(first, 0)).TakeWhile(g => g.Run == run).Count();
            if (first < 0 || glyphs.Skip(first + count).Any(g => g.Run == run) || glyphs.Skip(first).Take(count).Any(g => g.SixLaborsBaseline != glyphs[first].SixLaborsBaseline))
                return;
            var text = state.Text.Substring(run.TextStart, run.TextEnd - run.TextStart);
            var alone = new FormattedRun { Format = run.Format, Face = run.Face, Font = run.Font, Start = 0, End = run.End - run.Start, TextStart = run.TextStart, TextEnd = run.TextEnd };
            var tags = run.Format.Features.Where(f => f.Parameter != 0)
                .Select(f => new SixLabors.Fonts.Tables.AdvancedTypographic.Tag(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness((uint)f.NameTag))).ToArray();
            var shaped = Render(text, new[] { alone }, tags);
            foreach (var glyph in shaped)
                (glyph.Run, glyph.SixLaborsBaseline) = (run, glyphs[first].SixLaborsBaseline);
            if (shaped.Count > 0)
                shaped[0].Offset = glyphs[first].Offset;
            glyphs.RemoveRange(first, count);
            glyphs.InsertRange(first, shaped);
        }

        /// <summary>The kerning between two glyphs of a run's font, as its kerning pairs give it.</summary>
        static float Kerning(Font font, PlacedGlyph first, PlacedGlyph second)
        {
            Glyph? Find(PlacedGlyph glyph) => font.TryGetGlyphs(new CodePoint(glyph.CodePoint), out var glyphs)
                ? glyphs.Where(g => g.GlyphMetrics.GlyphId == glyph.GlyphId).Cast<Glyph?>().FirstOrDefault()
                : null;
            return Find(first) is { } a && Find(second) is { } b && font.TryGetKerningOffset(a, b, 72, out var offset) ? offset.X : 0;
        }

        static int NewlineLengthAt(string text, int i) => text[i] switch
        {
            '\r' => i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1,
            '\n' or '\u0085' or '\u2028' or '\u2029' => 1,
            _ => 0,
        };

        /// <summary>
        /// SixLabors.Fonts hands out glyphs line by line without their text positions: each line's
        /// glyphs are matched against the text that follows the previous line, so that every line
        /// gets its range of the text, including its trailing whitespace and newline. Empty lines
        /// have no glyphs and are found at the newlines.
        /// </summary>
        void BreakLines(List<PlacedGlyph> glyphs)
        {
            var text = state.Text;
            var wraps = state.WordWrapping != WordWrapping.NoWrap && state.MaxWidth > 0;
            var breaksBetweenWords = state.WordWrapping is WordWrapping.Wrap or WordWrapping.WholeWord;
            int cursor = 0;
            void AddLine(int start, List<PlacedGlyph> lineGlyphs)
            {
                var end = cursor;
                while (cursor < text.Length && char.IsWhiteSpace(text[cursor]) && NewlineLengthAt(text, cursor) == 0)
                    cursor++;
                var newline = cursor < text.Length ? NewlineLengthAt(text, cursor) : 0;
                cursor += newline;
                lines.Add(new LaidLine { Glyphs = lineGlyphs, Start = start, Length = cursor - start, NewlineLength = newline, TrailingWhitespaceLength = cursor - end });
            }
            for (int g = 0; g < glyphs.Count;)
            {
                var lineGlyphs = glyphs.Skip(g).TakeWhile(x => Math.Abs(x.SixLaborsBaseline - glyphs[g].SixLaborsBaseline) < 0.001f * x.Size).ToList();
                g += lineGlyphs.Count;
                while (cursor < text.Length && NewlineLengthAt(text, cursor) > 0)
                    AddLine(cursor, new List<PlacedGlyph>());
                var start = cursor;
                var needed = lineGlyphs.GroupBy(x => x.CodePoint).ToDictionary(x => x.Key, x => x.Count());
                var remaining = lineGlyphs.Count;
                while (cursor < text.Length && remaining > 0 && NewlineLengthAt(text, cursor) == 0)
                {
                    Rune.DecodeFromUtf16(text.AsSpan(cursor), out var rune, out var length);
                    if (needed.TryGetValue(rune.Value, out var n) && n > 0)
                        (needed[rune.Value], remaining) = (n - 1, remaining - 1);
                    cursor += length;
                }
                // The rest of the last word (a ligature's later letters), or the rest of the paragraph when lines don't wrap.
                while (cursor < text.Length && NewlineLengthAt(text, cursor) == 0
                    && (!wraps || breaksBetweenWords && !char.IsWhiteSpace(text[cursor])))
                    cursor++;
                while (cursor > start && char.IsWhiteSpace(text[cursor - 1]) && NewlineLengthAt(text, cursor - 1) == 0)
                    cursor--;
                AddLine(start, lineGlyphs);
            }
            while (cursor < text.Length)
            {
                var start = cursor;
                while (cursor < text.Length && NewlineLengthAt(text, cursor) == 0 && !char.IsWhiteSpace(text[cursor]))
                    cursor++;
                AddLine(start, new List<PlacedGlyph>());
            }
            if (text.Length == 0 || NewlineLengthAt(text, text.Length - 1) > 0)
                lines.Add(new LaidLine { Start = text.Length });
        }

        /// <summary>
        /// Puts a line's glyphs from their text's order into the order they are seen in, by the
        /// bidirectional algorithm in short: letters take the level of their direction in the
        /// paragraph, numbers read left to right, a neutral between two of one direction takes it
        /// and any other neutral the paragraph's; then every stretch at a level of k or more is
        /// reversed, from the highest k down to 1.
        /// </summary>
        void Reorder(LaidLine line)
        {
            var paragraph = RightToLeft ? 1 : 0;
            var directions = line.Glyphs.Select(g => new BidiClass(new CodePoint(g.CodePoint)).CharacterType switch
            {
                BidiCharacterType.LeftToRight or BidiCharacterType.EuropeanNumber or BidiCharacterType.ArabicNumber => 1,
                BidiCharacterType.RightToLeft or BidiCharacterType.ArabicLetter => -1,
                _ => 0,
            }).ToArray();
            var levels = new int[directions.Length];
            for (int i = 0; i < directions.Length; i++)
            {
                var direction = directions[i];
                if (direction == 0)
                {
                    var before = directions.Take(i).LastOrDefault(d => d != 0);
                    var after = directions.Skip(i + 1).FirstOrDefault(d => d != 0);
                    direction = before == after ? before : 0;
                }
                levels[i] = direction switch { 1 => paragraph == 0 ? 0 : 2, -1 => 1, _ => paragraph };
            }
            for (int level = levels.DefaultIfEmpty().Max(); level >= 1; level--)
                for (int i = 0; i < levels.Length;)
                {
                    var end = i;
                    while (end < levels.Length && levels[end] >= level)
                        end++;
                    if (end > i)
                    {
                        line.Glyphs.Reverse(i, end - i);
                        Array.Reverse(levels, i, end - i);
                    }
                    i = end + 1;
                }
        }

        /// <summary>
        /// The advances: with the kerning of the runs pair kerning is on for, and the run's
        /// character spacing; then the widths with and without trailing whitespace and, for a
        /// justified line that was wrapped, the space left spread over its inner spaces.
        /// </summary>
        void PlaceGlyphs(LaidLine line)
        {
            foreach (var glyph in line.Glyphs)
            {
                var format = glyph.Run.Format;
                glyph.Advance = glyph.SixLaborsAdvance + glyph.Kerning;
                if (glyph.Advance > 0 && (format.Leading != 0 || format.Trailing != 0 || format.MinimumAdvance != 0))
                {
                    var leading = format.Leading;
                    var spaced = glyph.Advance + leading + format.Trailing;
                    if (spaced < format.MinimumAdvance)
                        (leading, spaced) = (leading + (format.MinimumAdvance - spaced) / 2, format.MinimumAdvance);
                    (glyph.Offset, glyph.Advance) = (glyph.Offset + leading, spaced);
                }
            }
            var trailing = (RightToLeft ? line.Glyphs : Enumerable.Reverse(line.Glyphs)).TakeWhile(g => g.IsWhiteSpace).ToList();
            var content = line.Glyphs.Except(trailing).ToList();
            line.Width = content.Sum(g => g.Advance);
            var inner = content.Where(g => g.IsWhiteSpace).ToList();
            if (state.TextAlignment == TextAlignment.Justified && line.NewlineLength == 0 && line != lines[^1] && inner.Count > 0 && state.MaxWidth > line.Width)
            {
                foreach (var space in inner)
                    space.Advance += (state.MaxWidth - line.Width) / inner.Count;
                line.Width = state.MaxWidth;
            }
            line.WidthIncludingTrailingWhitespace = line.Glyphs.Sum(g => g.Advance);
            float pen = 0;
            foreach (var glyph in line.Glyphs)
                (glyph.Pen, pen) = (pen, pen + glyph.Advance);
            var contentStart = RightToLeft ? line.WidthIncludingTrailingWhitespace - line.Width : 0;
            var leadingEdge = (state.TextAlignment, RightToLeft) switch
            {
                (TextAlignment.Trailing, false) or (TextAlignment.Leading or TextAlignment.Justified, true) => state.MaxWidth - line.Width,
                (TextAlignment.Center, _) => (state.MaxWidth - line.Width) / 2,
                _ => 0,
            };
            line.X = leadingEdge - contentStart;
            if (state.OpticalAlignment == OpticalAlignment.NoSideBearings && content.Count > 0 && state.TextAlignment != TextAlignment.Center)
            {
                // The side bearing of the glyph at the edge the line is aligned to is taken off.
                var atLeft = (state.TextAlignment == TextAlignment.Trailing) == RightToLeft;
                var edge = atLeft ? content[0] : content[^1];
                var ink = edge.Run.Face.InkExtent(edge.GlyphId, edge.Size);
                if (ink.HasValue)
                    line.X += atLeft ? -ink.Value.Left - edge.Offset : edge.Advance - ink.Value.Right - edge.Offset;
            }
        }

        /// <summary>
        /// Lines are as high as the tallest font on them (or as the line spacing says) and stack in
        /// the flow direction, the whole of them aligned in the layout box's height.
        /// </summary>
        void PlaceLines()
        {
            foreach (var line in lines)
            {
                var lineRuns = runs.Where(r => r.TextStart < Math.Max(line.Start + line.Length, line.Start + 1) && r.TextEnd > line.Start).DefaultIfEmpty(runs.LastOrDefault()).ToList();
                float ascent = 0, descent = 0, gap = 0;
                foreach (var run in lineRuns)
                {
                    var metrics = run?.Font.FontMetrics ?? Fonts.Match(state.Format.Family, state.Format.Weight, state.Format.Style, state.Format.Stretch).Metrics;
                    var scale = (run?.Format.Size ?? state.Format.Size) / metrics.UnitsPerEm;
                    ascent = Math.Max(ascent, metrics.HorizontalMetrics.Ascender * scale);
                    descent = Math.Max(descent, -metrics.HorizontalMetrics.Descender * scale);
                    gap = Math.Max(gap, metrics.HorizontalMetrics.LineGap * scale);
                }
                (line.Height, line.Baseline) = state.LineSpacingMethod switch
                {
                    LineSpacingMethod.Uniform => (state.LineSpacing, state.Baseline),
                    LineSpacingMethod.Proportional => ((ascent + descent + gap) * state.LineSpacing, ascent * state.Baseline),
                    _ => (ascent + descent + gap, ascent),
                };
            }
            var height = lines.Sum(l => l.Height);
            var top = (state.MaxHeight - height) * state.ParagraphAlignment switch { ParagraphAlignment.Far => 1, ParagraphAlignment.Center => 0.5f, _ => 0 };
            foreach (var line in lines)
            {
                line.Top = state.FlowDirection == FlowDirection.BottomToTop ? state.MaxHeight - top - line.Height : top;
                top += line.Height;
            }
        }

        TextMetrics1 Measure()
        {
            var text = state.Text;
            var strong = Enumerable.Range(0, text.Length).Where(i => !char.IsSurrogate(text[i]))
                .Select(i => new BidiClass(new CodePoint(text[i])).CharacterType).ToList();
            var opposite = RightToLeft ? strong.Contains(BidiCharacterType.LeftToRight) : strong.Any(t => t is BidiCharacterType.RightToLeft or BidiCharacterType.ArabicLetter);
            var contentLefts = lines.Select(l => l.X + (RightToLeft ? l.WidthIncludingTrailingWhitespace - l.Width : 0)).ToList();
            return new TextMetrics1
            {
                Left = contentLefts.Min(),
                Top = lines.Min(l => l.Top),
                Width = lines.Max(l => l.Width),
                WidthIncludingTrailingWhitespace = lines.Max(l => l.WidthIncludingTrailingWhitespace),
                Height = lines.Sum(l => l.Height),
                HeightIncludingTrailingWhitespace = lines.Sum(l => l.Height),
                LayoutWidth = state.MaxWidth,
                LayoutHeight = state.MaxHeight,
                LineCount = lines.Count,
                MaxBidiReorderingDepth = opposite ? 2 : 1,
            };
        }

        public LineMetrics[] GetLineMetrics() => lines.Select(l => new LineMetrics
        {
            Length = l.Length,
            TrailingWhitespaceLength = l.TrailingWhitespaceLength,
            NewlineLength = l.NewlineLength,
            Height = l.Height,
            Baseline = l.Baseline,
            IsTrimmed = false,
        }).ToArray();

        public void Draw(object context, TextRenderer renderer, float originX, float originY)
        {
            foreach (var line in lines)
            {
                var baselineY = originY + line.Top + line.Baseline;
                for (int i = 0; i < line.Glyphs.Count;)
                {
                    var run = line.Glyphs.Skip(i).TakeWhile(g => g.Run == line.Glyphs[i].Run && g.Size == line.Glyphs[i].Size).ToList();
                    var first = run[0];
                    var x = originX + line.X + first.Pen;
                    var lineBaseline = line.Glyphs[0].SixLaborsBaseline;
                    var glyphRun = new GlyphRun
                    {
                        FontFace = first.Run.Face,
                        FontSize = first.Size,
                        Indices = run.Select(g => unchecked((short)g.GlyphId)).ToArray(),
                        Advances = run.Select(g => g.Advance).ToArray(),
                        Offsets = run.Select(g => new GlyphOffset { AdvanceOffset = g.Offset, AscenderOffset = lineBaseline - g.SixLaborsBaseline }).ToArray(),
                    };
                    var description = new GlyphRunDescription { Text = state.Text.Substring(first.Run.TextStart, first.Run.TextEnd - first.Run.TextStart), TextPosition = first.Run.TextStart };
                    renderer.DrawGlyphRun(context, x, baselineY, MeasuringMode.Natural, glyphRun, description, null);
                    var width = glyphRun.Advances.Sum();
                    var metrics = first.Run.Font.FontMetrics;
                    var scale = first.Size / metrics.UnitsPerEm;
                    if (first.Run.Format.Underline)
                    {
                        var underline = new Underline { Width = width, Offset = -metrics.UnderlinePosition * scale, Thickness = metrics.UnderlineThickness * scale, RunHeight = line.Height, ReadingDirection = state.ReadingDirection, FlowDirection = state.FlowDirection };
                        renderer.DrawUnderline(context, x, baselineY, ref underline, null);
                    }
                    if (first.Run.Format.Strikethrough)
                    {
                        var strikethrough = new Strikethrough { Width = width, Offset = -metrics.StrikeoutPosition * scale, Thickness = metrics.StrikeoutSize * scale, ReadingDirection = state.ReadingDirection, FlowDirection = state.FlowDirection };
                        renderer.DrawStrikethrough(context, x, baselineY, ref strikethrough, null);
                    }
                    i += run.Count;
                }
            }
        }

        /// <summary>
        /// Takes down what SixLabors.Fonts draws: each glyph, its figures, and its pen position,
        /// advance and baseline, read off the underline it is asked to draw for every glyph.
        /// </summary>
        sealed class Recorder : IGlyphRenderer
        {
            public readonly List<PlacedGlyph> Glyphs = new();
            readonly FormattedRun lastRun;
            PlacedGlyph glyph;

            /// <summary>
            /// Where SixLabors.Fonts counts more graphemes than .NET does, it puts the rest of the
            /// text in a run of its own; that rest is in the last run's format.
            /// </summary>
            public Recorder(FormattedRun lastRun) => this.lastRun = lastRun;
            List<Vector2[]> segments;
            Vector2 last;

            public void BeginText(in FontRectangle bounds)
            {
            }

            public bool BeginGlyph(in FontRectangle bounds, in GlyphRendererParameters parameters)
            {
                glyph = new PlacedGlyph { Run = parameters.TextRun as FormattedRun ?? lastRun, GlyphId = parameters.GlyphId, CodePoint = parameters.CodePoint.Value, Size = parameters.PointSize };
                Glyphs.Add(glyph);
                return true;
            }

            public void BeginFigure() => segments = null;

            public void MoveTo(Vector2 point)
            {
                segments = new List<Vector2[]>();
                glyph.Figures.Add((point, segments));
                last = point;
            }

            public void LineTo(Vector2 point) => Add(point);

            public void QuadraticBezierTo(Vector2 secondControlPoint, Vector2 point) => Add(secondControlPoint, point);

            public void CubicBezierTo(Vector2 secondControlPoint, Vector2 thirdControlPoint, Vector2 point) => Add(secondControlPoint, thirdControlPoint, point);

            void Add(params Vector2[] points)
            {
                if (points.Length == 1 && points[0] == last)
                    return;
                segments.Add(points);
                last = points[^1];
            }

            public void EndFigure()
            {
            }

            public void EndGlyph()
            {
            }

            public void EndText()
            {
            }

            public TextDecorations EnabledDecorations() => TextDecorations.Underline;

            public void SetDecoration(TextDecorations textDecorations, Vector2 start, Vector2 end, float thickness)
            {
                if (textDecorations == TextDecorations.Underline && glyph is not null)
                    (glyph.SixLaborsPen, glyph.SixLaborsAdvance, glyph.SixLaborsBaseline) = (start.X, end.X - start.X, start.Y);
            }
        }
    }
}
