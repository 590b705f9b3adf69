/*
 * Checks the library's entry points. Its initializer must report three dependencies and one path
 * and configure the test host, after which the application node survives a first update. The
 * adaptive node lookup must return defaults for enum and style types and evaluate bitwise-or,
 * inequality and greater-than on sample values.
 */
using _VL_Stride_Text3d_;
using _VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles;
using SharpDX.DirectWrite;
using VL.Core.CompilerServices;
using VL.Stride.Text3d;
using Xunit;

namespace Text3d.Tests
{
    public class StartTests : Host
    {
        [Fact]
        public void TheInitializerNamesItsDependenciesAndPathAndTheApplicationRuns()
        {
            var collector = new DependencyCollector();
            // Dependencies are collected first, then the same initializer configures the host
            // before any node is created.
            CZ8gAr2NmdROSWWoz2vu5OInitializer.Default.CollectDependencies(collector);
            CZ8gAr2NmdROSWWoz2vu5OInitializer.Default.Configure(AppHost);

            Assert.Equal(3, collector.Dependencies.Count);
            Assert.Contains(_VL_Stride_.DZTiJFhHydJQMleZQmJvQjInitializer.Default, collector.Dependencies);
            // Exactly one path pair is reported.
            Assert.Equal(("", "VL.Stride.Text3d"), Assert.Single(collector.Paths));
            var application = Text3dApplication.Create(Context);
            // Update, GetMesh and SetBoundingBox each return the application itself, so the chain
            // ends at the same instance.
            Assert.Same(application, application.Update().GetMesh().SetBoundingBox());
        }

        [Fact]
        public void EnumDefaultsAndAdaptiveOperatorsGiveTheValuesTheirCodeStates()
        {
            // Each overload is picked by the type of its out variable.
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out TextAlignment textAlignment);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out WordWrapping wordWrapping);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out FontWeight fontWeight);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out FontStretch fontStretch);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out OpticalAlignment opticalAlignment);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out ITextStyle_I style);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.CreateDefault(out FontStretch_C stretchStyle);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.OperatorBitwiseOr(FontStyle.Oblique, FontStyle.Italic, out var either);
            __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O.NE(ParagraphAlignment.Near, ParagraphAlignment.Far, out var differ);
            default(__AdaptiveImplementations__CZ8gAr2NmdROSWWoz2vu5O).OperatorGreater(2.5f, 2f, out var greater);

            // "NoWrap" is no TextAlignment, so its default is the enum's first value.
            Assert.Equal(TextAlignment.Leading, textAlignment);
            Assert.Equal(WordWrapping.NoWrap, wordWrapping);
            Assert.Equal(FontWeight.Normal, fontWeight);
            Assert.Equal(FontStretch.Normal, fontStretch);
            Assert.Equal(OpticalAlignment.None, opticalAlignment);
            // The interface-typed style defaults to null, while FontStretch_C defaults to an
            // instance that is disabled.
            Assert.Null(style);
            Assert.False(stretchStyle.Enabled);
            // Oblique (1) or Italic (2) gives 3, which no FontStyle member names, hence the cast.
            Assert.Equal((FontStyle)3, either);
            // Near and Far differ, and 2.5 is greater than 2.
            Assert.True(differ && greater);
        }
    }
}
