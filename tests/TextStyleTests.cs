/*
 * Compares a "Hello World" mesh carrying one style against a plain one. Front-cap triangles are
 * split by centroid X at Split into a "Hello" part and a "World" part. Each test expects a
 * specific change in the "World" part, while AssertHelloUnchanged checks that "Hello" keeps its
 * extent and area. SetRange_(6, 5) starts after "Hello " (5 letters and a space) and covers the 5
 * letters of "World". The last test reuses one paragraph and one node to follow the dirty flag as
 * a style is enabled and disabled.
 */
using System;
using System.Linq;
using _VL_Stride_Text3d_.VL.Stride.Text3d;
using _VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles;
using SharpDX.DirectWrite;
using Stride.Core.Mathematics;
using Stride.Rendering;
using VL.Lib.Text;
using Xunit;

namespace Text3d.Tests
{
    /// <summary>Each style is set on the range of "World" in "Hello World" and applied by a FontAndParagraph.</summary>
    public class TextStyleTests : Host
    {
        /// <summary>
        /// Triangles whose centroid X lies above this value count as "World".
        /// </summary>
        const float Split = 86;

        /// <summary>
        /// A fresh node per call, so the plain mesh and the styled mesh are built independently.
        /// </summary>
        Mesh MeshWith(params ITextStyle_I[] styles)
        {
            var paragraph = FontAndParagraph_C.Create(Context).SetText("Hello World")
                .SetFont(new FontList("DejaVu Sans"), 32, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal)
                .SetTextStyles(SpreadOf(styles));
            Text3dMesh_TABwf6SAkAaMKw3Y2gefNW.Create(Context).Update(paragraph, 1, out var mesh);
            return mesh;
        }

        /// <summary>The extent and area of the front cap left of Split ("Hello") or right of it ("World").</summary>
        static (float Left, float Right, float Bottom, float Top, float Area) Part(Mesh mesh, bool world)
        {
            // The centroid's X is the mean of the three vertices' X.
            var triangles = Triangles(mesh, Vector3.UnitZ).Where(t => (t.Sum(p => p.X) / 3 > Split) == world).ToList();
            var points = triangles.SelectMany(t => t).ToList();
            // The extent comes from all points of the part, and the area is the signed sum of its
            // triangles, as in Host.FrontArea.
            return (points.Min(p => p.X), points.Max(p => p.X), points.Min(p => p.Y), points.Max(p => p.Y),
                triangles.Sum(t => Vector3.Cross(t[1] - t[0], t[2] - t[0]).Z / 2));
        }

        /// <summary>
        /// The left edge, right edge, height and area of "Hello" must match, so the style stays
        /// within its range.
        /// </summary>
        static void AssertHelloUnchanged(Mesh plain, Mesh styled)
        {
            var (a, b) = (Part(plain, false), Part(styled, false));
            Assert.Equal(a.Left, b.Left, 3);
            Assert.Equal(a.Right, b.Right, 3);
            Assert.Equal(a.Top - a.Bottom, b.Top - b.Bottom, 3);
            Assert.Equal(a.Area, b.Area, 1);
        }

        readonly Mesh plain;

        /// <summary>
        /// xUnit creates a new instance for every test, so the plain mesh is rebuilt each time.
        /// </summary>
        public TextStyleTests() => plain = MeshWith();

        [Fact]
        public void FontSizeMakesTheRangeTaller()
        {
            // Size 32 is doubled to 64 for the range.
            var styled = MeshWith(FontSize_C.Create(Context).SetRange_(6, 5).SetValue(64));

            var (before, after) = (Part(plain, true), Part(styled, true));
            // The range's height ratio is 2, to two decimals.
            Assert.Equal(2, (after.Top - after.Bottom) / (before.Top - before.Bottom), 2);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void FontWeightWidensTheStrokesOfTheRange()
        {
            var styled = MeshWith(FontWeight_C.Create(Context).SetRange_(6, 5).SetValue(FontWeight.Bold));

            // Bold strokes add more than 20% to the area.
            Assert.True(Part(styled, true).Area > 1.2f * Part(plain, true).Area);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void FontStyleSlantsTheRange()
        {
            var styled = MeshWith(FontStyle_C.Create(Context).SetRange_(6, 5).SetValue(FontStyle.Italic));

            var (before, after) = (Part(plain, true), Part(styled, true));
            // Slanting keeps the area within 10% but pushes the right edge out by more than 2.
            Assert.Equal(before.Area, after.Area, before.Area * 0.1);
            Assert.True(after.Right > before.Right + 2);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void FontStretchCondensesTheRange()
        {
            var styled = MeshWith(FontStretch_C.Create(Context).SetRange_(6, 5).SetValue(FontStretch.Condensed));

            // Condensed glyphs pull the right edge in by more than 5.
            Assert.True(Part(styled, true).Right < Part(plain, true).Right - 5);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void FontFamilyChangesTheOutlinesOfTheRange()
        {
            var styled = MeshWith(FontFamily_C.Create(Context).SetRange_(6, 5).SetValue(new FontList("DejaVu Serif")));

            // Any difference in area counts, at precision 0.
            Assert.NotEqual(Part(plain, true).Area, Part(styled, true).Area, 0);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void UnderlineAddsABarBelowTheRange()
        {
            var styled = MeshWith(Underline_C.Create(Context).SetRange_(6, 5).SetValue(true));

            var (before, after) = (Part(plain, true), Part(styled, true));
            // The bar lowers the bottom by 1 to 4 units and adds more than 40 to the area.
            Assert.InRange(before.Bottom - after.Bottom, 1, 4);
            Assert.True(after.Area > before.Area + 40);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void StrikeThroughAddsABarThroughTheRange()
        {
            var styled = MeshWith(StrikeThrough_C.Create(Context).SetRange_(6, 5).SetValue(true));

            var (before, after) = (Part(plain, true), Part(styled, true));
            // A bar through the glyphs leaves the bottom where it was but adds more than 40 to the
            // area.
            Assert.Equal(before.Bottom, after.Bottom, 3);
            Assert.True(after.Area > before.Area + 40);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void PairKerningMovesTheLettersOfTheRangeTogether()
        {
            var styled = MeshWith(PairKerning_C.Create(Context).SetRange_(6, 5).SetValue(true));

            // Kerning pulls the right edge in by 1 to 3 units.
            Assert.InRange(Part(plain, true).Right - Part(styled, true).Right, 1, 3);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void CharacterSpacingWidensTheRange()
        {
            var styled = MeshWith(CharacterSpacing_C.Create(Context).SetRange_(6, 5).SetValue(1, 2, 0));

            var (before, after) = (Part(plain, true), Part(styled, true));
            Assert.Equal(before.Left + 1, after.Left, 2);
            // The expected values fit 1 of spacing before each glyph and 2 after it: the first
            // glyph moves by 1, and the last by 1 plus four gaps of 3, which is 13.
            Assert.Equal(before.Right + 1 + 4 * 3, after.Right, 2);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void TypographyAppliesTheFeatureToTheRangeOnly()
        {
            // DejaVu Sans's stylistic alternate of "l" has a tail; "Hello" keeps its plain ones.
            var styled = MeshWith(Typography_C.Create(Context).SetRange_(6, 5).SetValue(FontFeatureTag.StylisticAlternates));

            // The alternates in "World" add more than 2 to the area.
            Assert.True(Part(styled, true).Area > Part(plain, true).Area + 2);
            AssertHelloUnchanged(plain, styled);
        }

        [Fact]
        public void ADisabledStyleChangesNothingAndChangingAStyleMarksTheLayoutDirty()
        {
            // The style starts disabled, so the first meshes must match the plain one.
            var bold = FontWeight_C.Create(Context).SetRange_(6, 5).SetValue(FontWeight.Bold).SetEnabled_(false);
            var paragraph = FontAndParagraph_C.Create(Context).SetText("Hello World")
                .SetFont(new FontList("DejaVu Sans"), 32, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal)
                .SetTextStyles(SpreadOf<ITextStyle_I>(bold));
            var node = Text3dMesh_TABwf6SAkAaMKw3Y2gefNW.Create(Context);
            node.Update(paragraph, 1, out var disabled);
            // A second update with nothing changed leaves the paragraph not dirty.
            node.Update(paragraph, 1, out var again);
            paragraph.GetIsDirty(out var againIsDirty);

            // Enabling the style alone, with no paragraph setter called, marks the paragraph dirty
            // and rebuilds with a bold "World".
            bold.SetEnabled_(true);
            node.Update(paragraph, 1, out var enabled);
            paragraph.GetIsDirty(out var enabledIsDirty);

            Assert.Equal(Part(plain, true).Area, Part(disabled, true).Area, 3);
            Assert.False(againIsDirty);
            Assert.True(enabledIsDirty);
            Assert.True(Part(enabled, true).Area > 1.2f * Part(disabled, true).Area);
            // Disabling the style again restores the plain area.
            bold.SetEnabled_(false);
            node.Update(paragraph, 1, out var disabledAgain);
            Assert.Equal(Part(plain, true).Area, Part(disabledAgain, true).Area, 3);
        }
    }
}
