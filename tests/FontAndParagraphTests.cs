/*
 * Tests the paragraph nodes. Each test builds a FontAndParagraph_C in DejaVu Sans and passes it to
 * the mesh, metrics, line metrics or entity node. It then compares the outputs with each other or
 * with the plain-text mesh from Host.TextMesh. Settings are chained onto the paragraph before a
 * node runs. Most helpers create a fresh node per call, so nothing is cached between them. One
 * test keeps a single node and reads the paragraph's dirty flag after each update, to see when the
 * mesh is rebuilt.
 */
using System.Linq;
using _VL_Stride_Text3d_.VL.Stride.Text3d;
using SharpDX.DirectWrite;
using Stride.Core.Mathematics;
using Stride.Engine;
using Stride.Rendering;
using VL.Lib.Collections;
using VL.Lib.Text;
using Xunit;

namespace Text3d.Tests
{
    public class FontAndParagraphTests : Host
    {
        /// <summary>
        /// The default size of 32 matches Host.TextMesh, so widths from the two paths can be
        /// compared directly.
        /// </summary>
        FontAndParagraph_C Paragraph(string text, float size = 32) => FontAndParagraph_C.Create(Context)
            .SetText(text)
            .SetFont(new FontList("DejaVu Sans"), size, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal);

        /// <summary>
        /// Taking the node as a parameter lets a test reuse one node across updates and see whether
        /// it returns the same mesh.
        /// </summary>
        Mesh MeshOf(Text3dMesh_TABwf6SAkAaMKw3Y2gefNW node, FontAndParagraph_C paragraph)
        {
            node.Update(paragraph, 1, out var mesh);
            return mesh;
        }

        /// <summary>
        /// A new node per call, so every mesh is built from scratch.
        /// </summary>
        Mesh MeshOf(FontAndParagraph_C paragraph) => MeshOf(Text3dMesh_TABwf6SAkAaMKw3Y2gefNW.Create(Context), paragraph);

        (float Left, float Width, float Height, int LineCount) Metrics(FontAndParagraph_C paragraph)
        {
            // Only left, width, height and line count are kept; every other output is discarded.
            TextLayoutMetrics_CQcTzrtBpUdOCFWLhqWZ43.Create(Context).Update(paragraph, false, out var left, out _, out var width, out var height, out _, out _, out _, out _, out var lineCount, out _);
            return (left, width, height, lineCount);
        }

        [Fact]
        public void Text3dAdvancedBuildsTheEntityOfAFontAndParagraph()
        {
            var node = Text3d_CcmN8qhbSnZPtRMOR0ZaiC.Create(Context);

            // The 2 after the paragraph comes back as the mesh's Z depth in the last assertion,
            // and the scaling matrix comes back as the entity's local matrix.
            node.Update(Paragraph("Hello"), 2, Matrix.Scaling(2), null, true, Spread<EntityComponent>.Empty, Spread<Entity>.Empty, "advanced", true, out var entity);

            Assert.Equal("advanced", entity.Name);
            Assert.Equal(Matrix.Scaling(2), entity.Transform.LocalMatrix);
            var mesh = Assert.Single(entity.Get<ModelComponent>().Model.Meshes);
            // The paragraph path and the plain-text path must lay out "Hello" to the same width at
            // the same font and size.
            Assert.Equal(Width(TextMesh("Hello")), Width(mesh), 3);
            Assert.Equal(2, mesh.BoundingBox.Maximum.Z - mesh.BoundingBox.Minimum.Z, 3);
        }

        [Fact]
        public void Text3dMeshAdvancedGivesTheMeshOfTheLayout()
        {
            var oneLine = MeshOf(Paragraph("Hello"));
            var twoLines = MeshOf(Paragraph("Hello\nWorld"));

            // A second line adds one line's height at size 32; the range leaves room for the gap
            // between lines.
            Assert.InRange(Height(twoLines) - Height(oneLine), 30, 45);
            // The block is as wide as its wider line, "World".
            Assert.Equal(Width(TextMesh("World")), Width(twoLines), 3);
        }

        [Fact]
        public void TextLayoutMetricsMeasureTheLayoutAndAreZeroWithoutOne()
        {
            var metrics = Metrics(Paragraph("Hello\nWorld"));
            var world = Metrics(Paragraph("World"));

            Assert.Equal(2, metrics.LineCount);
            Assert.Equal(world.Width, metrics.Width, 3);
            // Two lines of equal height give exactly twice the height of one.
            Assert.Equal(2 * world.Height, metrics.Height, 3);
            // A default paragraph without text or font yields all-zero metrics and, on the next
            // line, a null mesh rather than an empty one.
            Assert.Equal((0f, 0f, 0f, 0), Metrics(FontAndParagraph_C.CreateDefault()));
            Assert.Null(MeshOf(FontAndParagraph_C.CreateDefault()));
            // Size 0 still measures a small positive height, between 0.001 and 0.1.
            Assert.InRange(Metrics(Paragraph("Hello", size: 0)).Height, 0.001f, 0.1f);
        }

        [Fact]
        public void LineSpacingAndFlowDirectionStackTheLines()
        {
            // Uniform spacing with 50 and 40: the assertions below expect each line to report
            // height 50 and baseline 40.
            LineMetrics_PTYG6GTrbeCPqNWUvz2rE2.Create(Context).Update(Paragraph("Hello\nWorld").SetLineSpacing(LineSpacingMethod.Uniform, 50, 40), false,
                out var baseline, out var height, out _, out _, out _, out _);
            // Left edge of the upper line: the smallest X among the vertices above the mesh's
            // vertical centre.
            float TopLineLeft(FontAndParagraph_C paragraph)
            {
                var mesh = MeshOf(paragraph);
                return Vertices(mesh).Where(v => v.Position.Y > mesh.BoundingBox.Center.Y).Min(v => v.Position.X);
            }

            Assert.Equal(new[] { 50f, 50f }, height);
            Assert.Equal(new[] { 40f, 40f }, baseline);
            // Two identical lines have equal glyph extents, so the height gain is exactly the
            // uniform line height of 50.
            Assert.Equal(50, Height(MeshOf(Paragraph("Hello\nHello").SetLineSpacing(LineSpacingMethod.Uniform, 50, 40))) - Height(MeshOf(Paragraph("Hello"))), 3);
            // With bottom-to-top flow the second line, "World", ends up on top.
            Assert.Equal(TopLineLeft(Paragraph("World")), TopLineLeft(Paragraph("Hello\nWorld").SetDirection(ReadingDirection.LeftToRight, FlowDirection.BottomToTop)), 3);
            // The default flow keeps the first line, "Hello", on top.
            Assert.Equal(TopLineLeft(Paragraph("Hello")), TopLineLeft(Paragraph("Hello\nWorld")), 3);
        }

        [Fact]
        public void LineMetricsGiveOneEntryPerLine()
        {
            // The space before the newline makes the trailing counts differ from the newline
            // counts.
            LineMetrics_PTYG6GTrbeCPqNWUvz2rE2.Create(Context).Update(Paragraph("Hello \nWorld"), false,
                out var baseline, out var height, out var trimmed, out var length, out var newline, out var trailing);

            // Line one is "Hello", the space and the newline, 5 + 1 + 1 = 7; line two is "World"
            // with 5.
            Assert.Equal(new[] { 7, 5 }, length);
            Assert.Equal(new[] { 1, 0 }, newline);
            // Line one's trailing whitespace counts the space and the newline, which is 2; one of
            // these is the newline counted above.
            Assert.Equal(new[] { 2, 0 }, trailing);
            Assert.Equal(new[] { false, false }, trimmed);
            Assert.Equal(height[0], height[1]);
            // The baseline lies in the lower quarter of the line's height.
            Assert.InRange(baseline[0], 0.75f * height[0], height[0]);
        }

        [Fact]
        public void AChangedSettingMarksDirtyAndRebuildsTheMeshAndAnUnchangedOneDoesNot()
        {
            // One paragraph and one node are used across all updates, so caching and the dirty
            // flag can be observed.
            var paragraph = Paragraph("Hello\nWorld");
            var node = Text3dMesh_TABwf6SAkAaMKw3Y2gefNW.Create(Context);
            var first = MeshOf(node, paragraph);
            // The flag is read after each update and is expected to be true after the first build.
            paragraph.GetIsDirty(out var firstIsDirty);
            var again = MeshOf(node, paragraph);
            // Nothing changed since the last update, so the flag is false and the same mesh
            // instance comes back.
            paragraph.GetIsDirty(out var againIsDirty);

            // Raising the size from 32 to 64 is a change, so the next update rebuilds.
            paragraph.SetFont(new FontList("DejaVu Sans"), 64, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal);
            var larger = MeshOf(node, paragraph);
            paragraph.GetIsDirty(out var largerIsDirty);

            Assert.True(firstIsDirty && largerIsDirty);
            Assert.False(againIsDirty);
            Assert.Same(first, again);
            // When the size goes from 32 to 64, height doubles to within 0.1 and width to within 3
            // decimals.
            Assert.Equal(2 * Height(first), Height(larger), 1);
            Assert.Equal(2 * Metrics(Paragraph("Hello\nWorld")).Width, Metrics(paragraph).Width, 3);
        }

        [Fact]
        public void WrappingAtAMaximumWidthBreaksALongLine()
        {
            // A layout box 120 wide with wrapping forces a break at the space.
            var paragraph = Paragraph("Hello World").SetLayoutBox(120, 0).SetWordWrapping(WordWrapping.Wrap);
            LineMetrics_PTYG6GTrbeCPqNWUvz2rE2.Create(Context).Update(paragraph, false, out _, out _, out _, out var length, out var newline, out var trailing);

            // Line one is "Hello " (6, with the space as its 1 trailing character) and line two is
            // "World" (5); neither ends in a newline.
            Assert.Equal(new[] { 6, 5 }, length);
            Assert.Equal(new[] { 0, 0 }, newline);
            Assert.Equal(new[] { 1, 0 }, trailing);
            // Without wrapping, the same text stays on one line.
            Assert.Equal(1, Metrics(paragraph.SetWordWrapping(WordWrapping.NoWrap)).LineCount);
        }

        [Fact]
        public void AlignmentsAndReadingDirectionPlaceTheLinesInTheLayoutBox()
        {
            // Left edge of the whole mesh.
            float LeftOf(FontAndParagraph_C paragraph) => MeshOf(paragraph).BoundingBox.Minimum.X;
            var width = Metrics(Paragraph("Hello")).Width;
            var leading = LeftOf(Paragraph("Hello").SetLayoutBox(200, 100));
            var center = LeftOf(Paragraph("Hello").SetLayoutBox(200, 100).SetAlignment(TextAlignment.Center, ParagraphAlignment.Near));
            var trailing = LeftOf(Paragraph("Hello").SetLayoutBox(200, 100).SetAlignment(TextAlignment.Trailing, ParagraphAlignment.Near));
            var rightToLeft = LeftOf(Paragraph("Hello").SetLayoutBox(200, 100).SetDirection(ReadingDirection.RightToLeft, FlowDirection.TopToBottom));

            // In a box 200 wide, centring shifts the line by half the free space and trailing
            // alignment by all of it: for width w, that is (200 − w) / 2 and 200 − w.
            Assert.Equal((200 - width) / 2, center - leading, 2);
            Assert.Equal(200 - width, trailing - leading, 2);
            // Right-to-left reading puts a single line where trailing alignment does.
            Assert.Equal(trailing, rightToLeft, 2);
            // Without side bearings, the leftmost outline point sits exactly at X = 0.
            Assert.Equal(0, LeftOf(Paragraph("Hello").SetGlyphAlignment(OpticalAlignment.NoSideBearings, VerticalGlyphOrientation.Default)), 3);
            var far = Metrics(Paragraph("Hello").SetLayoutBox(200, 100).SetAlignment(TextAlignment.Leading, ParagraphAlignment.Far));
            var farMesh = MeshOf(Paragraph("Hello").SetLayoutBox(200, 100).SetAlignment(TextAlignment.Leading, ParagraphAlignment.Far));
            // Text lies below the origin at negative Y, so far alignment in a box 100 high puts
            // the text's bottom near −100, at most half its height above.
            Assert.InRange(farMesh.BoundingBox.Minimum.Y, -100, -100 + far.Height / 2);
        }
    }
}
