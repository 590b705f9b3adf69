/*
 * Base class for every test class. Its constructor creates an AppHost and makes it current, and
 * Context exposes the host's root context for creating nodes. Dispose, which xUnit calls after
 * each test, ends that frame. Static helpers read a mesh's GPU buffers back into arrays to pick
 * triangles by normal, test whether the front cap covers a point, sum its area and measure the
 * bounding box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _VL_Stride_Text3d_.VL.Stride.Text3d;
using SharpDX.DirectWrite;
using Stride.Core.Mathematics;
using Stride.Graphics;
using Stride.Rendering;
using VL.Core;
using VL.Core.Utils;
using VL.Lib.Collections;
using VL.Lib.Text;

namespace Text3d.Tests
{
    /// <summary>Each test runs with an app host current, as the host runs the nodes.</summary>
    public abstract class Host : IDisposable
    {
        /// <summary>
        /// Held so that Dispose can end the scope opened by MakeCurrent in the constructor.
        /// </summary>
        readonly AppHost.Frame frame;

        protected Host()
        {
            AppHost = new AppHost();
            frame = AppHost.MakeCurrent();
        }

        protected AppHost AppHost { get; }

        protected NodeContext Context => AppHost.RootContext;

        public void Dispose() => frame.Dispose();

        /// <summary>
        /// Builds a Spread from the arguments, with the builder sized to the item count.
        /// </summary>
        protected static Spread<T> SpreadOf<T>(params T[] items)
        {
            var builder = CollectionBuilders.GetBuilder(Spread<T>.Empty, items.Length);
            foreach (var item in items)
                builder.Add(item);
            return builder.Commit();
        }

        /// <summary>
        /// Runs the plain-text mesh node once with DejaVu Sans at size 32; other tests use it as
        /// the reference layout.
        /// </summary>
        protected Mesh TextMesh(string text, string font = "DejaVu Sans", int size = 32, float extrude = 1, TextAlignment alignment = TextAlignment.Leading, ParagraphAlignment paragraph = ParagraphAlignment.Near)
        {
            Text3dMesh_CzZ1XdZ6vZeQcsM9QD7IZs.Create(Context).Update(text, new FontList(font), size, alignment, paragraph, extrude, out var mesh);
            return mesh;
        }

        protected static VertexPositionNormalTexture[] Vertices(Mesh mesh) => mesh.Draw.VertexBuffers[0].Buffer.GetData<VertexPositionNormalTexture>();

        /// <summary>
        /// Walks the index buffer three at a time and yields a triangle when its first vertex's
        /// normal equals the given one exactly; Vector3.UnitZ selects the front cap.
        /// </summary>
        protected static IEnumerable<Vector3[]> Triangles(Mesh mesh, Vector3 normal)
        {
            var vertices = Vertices(mesh);
            var indices = mesh.Draw.IndexBuffer.Buffer.GetData<int>();
            for (int i = 0; i < indices.Length; i += 3)
                if (vertices[indices[i]].Normal == normal)
                    yield return new[] { vertices[indices[i]].Position, vertices[indices[i + 1]].Position, vertices[indices[i + 2]].Position };
        }

        /// <summary>Whether a triangle of the front cap covers the point.</summary>
        protected static bool Covers(Mesh mesh, float x, float y) => Triangles(mesh, Vector3.UnitZ).Any(t =>
        {
            // Z of the cross product of edge a→b with a→point, which is non-negative when the
            // point lies left of or on the edge. For triangle (0,0),(1,0),(0,1) and point
            // (0.2,0.2), the three sides give 0.2, 0.6 and 0.2, so the point is covered; clockwise
            // triangles never count.
            float Side(Vector3 a, Vector3 b) => (b.X - a.X) * (y - a.Y) - (b.Y - a.Y) * (x - a.X);
            return Side(t[0], t[1]) >= 0 && Side(t[1], t[2]) >= 0 && Side(t[2], t[0]) >= 0;
        });

        /// <summary>
        /// Half of each cross product's Z is the triangle's signed area, which is positive for
        /// counter-clockwise winding.
        /// </summary>
        protected static float FrontArea(Mesh mesh) => Triangles(mesh, Vector3.UnitZ).Sum(t => Vector3.Cross(t[1] - t[0], t[2] - t[0]).Z / 2);

        protected static float Width(Mesh mesh) => mesh.BoundingBox.Maximum.X - mesh.BoundingBox.Minimum.X;

        protected static float Height(Mesh mesh) => mesh.BoundingBox.Maximum.Y - mesh.BoundingBox.Minimum.Y;
    }
}
