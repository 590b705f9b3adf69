/*
 * Tests the plain-text nodes. The entity node is checked with its transform, material, flags,
 * extra components and children. The mesh node's geometry is checked for area, depth, glyph holes,
 * winding, alignment around the origin, an unknown font name and sizes below 1. The async mesh
 * node must deliver its mesh only on later updates, and the model must be reused while inputs stay
 * the same. Measurements go through Host's buffer-reading helpers.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using _VL_Stride_Text3d_.VL.Stride.Text3d;
using SharpDX.DirectWrite;
using Stride.Core.Mathematics;
using Stride.Engine;
using Stride.Rendering;
using VL.Lib.Collections;
using VL.Lib.Text;
using VL.Stride.Text3d;
using Xunit;

namespace Text3d.Tests
{
    public class Text3dTests : Host
    {
        [Fact]
        public void Text3dBuildsTheEntityOfTheExtrudedText()
        {
            var node = Text3d_FxIPdQYI2WcLlNYIjYMQqm.Create(Context);
            var transformation = Matrix.Translation(1, 2, 3);
            var material = new Material();
            var component = new ModelComponent();
            var child = new Entity("child");

            // Extrude 2, a translation, the material and both false flags go in; the assertions
            // read each one back from the entity and its model component.
            node.Update("Hello", new FontList("DejaVu Sans"), 32, TextAlignment.Leading, ParagraphAlignment.Near, 2, transformation, material, false,
                SpreadOf<EntityComponent>(component), SpreadOf(child), "greeting", false, out var entity);

            Assert.Equal("greeting", entity.Name);
            Assert.Equal(transformation, entity.Transform.LocalMatrix);
            var model = entity.Get<ModelComponent>();
            Assert.Same(material, model.Materials[0]);
            Assert.False(model.IsShadowCaster);
            Assert.False(model.Enabled);
            Assert.Contains(component, entity.Components);
            Assert.Equal(new[] { child }, entity.GetChildren());
            var mesh = Assert.Single(model.Model.Meshes);
            // Only a loose size check; the message prints the box when it fails.
            Assert.True(Width(mesh) > 60 && Height(mesh) > 20, $"{mesh.BoundingBox}");
        }

        [Fact]
        public void Text3dMeshHoldsTheTrianglesOfTheText()
        {
            var mesh = TextMesh("Hello", extrude: 3);

            // The draw covers the whole index buffer.
            Assert.Equal(mesh.Draw.IndexBuffer.Count, mesh.Draw.DrawCount);
            Assert.True(FrontArea(mesh) > 100);
            // Depth equals the extrude amount of 3.
            Assert.Equal(3, mesh.BoundingBox.Maximum.Z - mesh.BoundingBox.Minimum.Z, 3);
            // The box's left edge is exactly the smallest vertex X.
            Assert.Equal(Vertices(mesh).Min(v => v.Position.X), mesh.BoundingBox.Minimum.X);
        }

        [Fact]
        public void AsyncTextMeshGivesTheMeshOfTheLatestText()
        {
            var node = Text3dMesh_Async.Create(Context);
            // The first update returns null because no mesh has been built yet.
            node.Update("Hello", new FontList("DejaVu Sans"), 32, TextAlignment.Leading, ParagraphAlignment.Near, 1, out var first);
            Assert.Null(first);
            var hello = WaitForMesh(node, "Hello", null);
            // Passing the previous mesh makes the wait skip it and return only the mesh for the
            // new text.
            var helloWorld = WaitForMesh(node, "Hello World", hello);

            // The async result matches the synchronous node's width for the same text.
            Assert.Equal(Width(TextMesh("Hello World")), Width(helloWorld), 3);
            node.Dispose();
        }

        /// <summary>
        /// Polls every 10 ms with the same font settings until the node returns a mesh that is
        /// neither null nor the previous one, giving up after 20 seconds; the final assertion fails
        /// if none arrived.
        /// </summary>
        static Mesh WaitForMesh(Text3dMesh_Async node, string text, Mesh previous)
        {
            var watch = Stopwatch.StartNew();
            Mesh mesh;
            do
            {
                Thread.Sleep(10);
                node.Update(text, new FontList("DejaVu Sans"), 32, TextAlignment.Leading, ParagraphAlignment.Near, 1, out mesh);
            }
            while ((mesh is null || mesh == previous) && watch.Elapsed < TimeSpan.FromSeconds(20));
            Assert.NotNull(mesh);
            return mesh;
        }

        [Fact]
        public void WiderTextGivesAProportionallyWiderMesh()
        {
            var hello = TextMesh("Hello");
            var helloHello = TextMesh("HelloHello");

            // Repeating the text keeps the height and roughly doubles the width; the upper bound
            // of 2.2 allows for more than a plain doubling.
            Assert.Equal(Height(hello), Height(helloHello), 3);
            Assert.InRange(Width(helloHello) / Width(hello), 2.0, 2.2);
        }

        [Fact]
        public void HolesOfTheGlyphsStayOpen()
        {
            foreach (var glyph in new[] { "o", "B", "e" })
            {
                // Size 100 makes the holes big enough to probe with a single point.
                var mesh = TextMesh(glyph, size: 100);
                var box = mesh.BoundingBox;
                // Each probe is aimed into an enclosed area of the glyph: the centre for "o", 70%
                // up the box for "e", and 27% up for the lower bowl of "B".
                var y = glyph == "e" ? box.Minimum.Y + (box.Maximum.Y - box.Minimum.Y) * 0.7f : box.Center.Y;
                y = glyph == "B" ? box.Minimum.Y + (box.Maximum.Y - box.Minimum.Y) * 0.27f : y;
                Assert.False(Covers(mesh, box.Center.X, y), glyph);
                // A point 3 units in from the left edge at mid-height lies on the stroke and must
                // be covered.
                Assert.True(Covers(mesh, box.Minimum.X + 3, box.Center.Y), glyph);
            }
        }

        [Fact]
        public void CapsAndWallsFaceOutwards()
        {
            var mesh = TextMesh("o", size: 100, extrude: 10);
            var vertices = Vertices(mesh);
            var indices = mesh.Draw.IndexBuffer.Buffer.GetData<int>();
            var center = mesh.BoundingBox.Center;

            for (int i = 0; i < indices.Length; i += 3)
            {
                var (a, b, c) = (vertices[indices[i]], vertices[indices[i + 1]], vertices[indices[i + 2]]);
                // Geometric face normal from the winding, which must not point against the vertex
                // normal.
                var facing = Vector3.Cross(b.Position - a.Position, c.Position - a.Position);
                Assert.True(Vector3.Dot(facing, a.Normal) >= 0, $"triangle {i / 3} winds against its normal");
                if (a.Normal.Z == 0)
                {
                    // A wall of the outer ring faces away from the centre, one of the hole towards it.
                    var outward = new Vector3(a.Position.X - center.X, a.Position.Y - center.Y, 0);
                    // Wall points farther than 23 units from the centre count as the outer ring,
                    // nearer ones as the hole.
                    var outer = outward.Length() > 23;
                    Assert.True(Vector3.Dot(outward, a.Normal) > 0 == outer, $"wall {i / 3}");
                }
            }
        }

        [Fact]
        public void EmptyTextGivesAnEmptyMesh()
        {
            var mesh = TextMesh("");

            // Empty text still gives a mesh object, only with nothing to draw, whereas a default
            // paragraph gives null.
            Assert.Equal(0, mesh.Draw.DrawCount);
        }

        [Fact]
        public void AFontThatIsNotInstalledFallsBack()
        {
            // An unknown family name gives the same width as DejaVu Sans, while DejaVu Serif gives
            // a different one.
            Assert.Equal(Width(TextMesh("Hello", "DejaVu Sans")), Width(TextMesh("Hello", "No Such Font")), 3);
            Assert.NotEqual(Width(TextMesh("Hello", "DejaVu Sans")), Width(TextMesh("Hello", "DejaVu Serif")), 1);
        }

        [Fact]
        public void ASizeBelowTheMinimumIsClamped()
        {
            // Sizes 1 and −5 give the same height, and that height lies between 0.5 and 1.
            Assert.Equal(Height(TextMesh("Hello", size: 1)), Height(TextMesh("Hello", size: -5)), 4);
            Assert.InRange(Height(TextMesh("Hello", size: 1)), 0.5, 1);
        }

        [Fact]
        public void UnchangedInputsKeepTheModelAndChangedOnesBuildANewOne()
        {
            var node = Text3d_FxIPdQYI2WcLlNYIjYMQqm.Create(Context);
            // Runs the same node on each call, so model reuse across frames can be compared by
            // reference.
            Model Frame(string text, float extrude)
            {
                node.Update(text, new FontList("DejaVu Sans"), 32, TextAlignment.Leading, ParagraphAlignment.Near, extrude, Matrix.Identity, null, true,
                    Spread<EntityComponent>.Empty, Spread<Entity>.Empty, "", true, out var entity);
                return entity.Get<ModelComponent>().Model;
            }

            var first = Frame("Hello", 1);
            Assert.Same(first, Frame("Hello", 1));
            var deeper = Frame("Hello", 5);
            Assert.NotSame(first, deeper);
            // A maximum Z of 2.5 at extrude 5 means the depth is centred on Z = 0.
            Assert.Equal(5, deeper.Meshes[0].BoundingBox.Maximum.Z * 2, 3);
            // A change of text also builds a new model.
            Assert.NotSame(deeper, Frame("Hello!", 5));
        }

        [Fact]
        public void AlignmentsPlaceTheTextAroundTheOrigin()
        {
            var leading = TextMesh("Hello");
            var center = TextMesh("Hello", alignment: TextAlignment.Center, paragraph: ParagraphAlignment.Center);
            var trailing = TextMesh("Hello", alignment: TextAlignment.Trailing, paragraph: ParagraphAlignment.Far);

            // Leading and near alignment put the text right of and below the origin.
            Assert.True(leading.BoundingBox.Minimum.X >= 0 && leading.BoundingBox.Maximum.Y < 0);
            // Centring on both axes puts the box centre within a few units of the origin.
            Assert.InRange(center.BoundingBox.Center.X, -3, 3);
            Assert.InRange(center.BoundingBox.Center.Y, -5, 5);
            // Trailing and far alignment put the text left of and above the origin, at the same
            // width.
            Assert.True(trailing.BoundingBox.Maximum.X <= 0 && trailing.BoundingBox.Minimum.Y > 0);
            Assert.Equal(Width(leading), Width(trailing), 3);
        }
    }
}
