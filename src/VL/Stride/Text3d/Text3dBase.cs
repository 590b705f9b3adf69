/*
 * Turns a DirectWrite text layout into a triangle mesh. Extrude has the layout draw itself into an
 * OutlineRenderer, which gathers the outlines of each glyph run through an OutlineSink (curves
 * flattened, Y turned up) along with underline and strikethrough rectangles. Clipper then merges
 * all of them into contours that don't overlap. Those contours are triangulated for the two caps
 * and walked edge by edge for the walls. Every cap triangle and wall quad gets vertices of its
 * own, so normals stay flat, and texture coordinates stretch from 0 to 1 over the merged shape's
 * bounding box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using SharpDX.Mathematics.Interop;
using Stride.Core.Mathematics;
using Stride.Graphics;
using Stride.Rendering.ProceduralModels;

namespace VL.Stride.Text3d
{
    /// <summary>
    /// Extrudes the glyphs of a DirectWrite text layout into a solid: a front cap facing +Z and a
    /// back cap facing -Z, ExtrudeAmount apart around z = 0, joined by walls along every contour.
    /// The text stands upright (Y up) in the layout's units.
    /// </summary>
    public abstract class Text3dBase : PrimitiveProceduralModelBase
    {
        /// <summary>
        /// Decimal places Clipper keeps in its unions and triangulation; 4 rounds coordinates to
        /// 0.0001 layout units.
        /// </summary>
        const int Precision = 4;
        /// <summary>
        /// Each cubic Bézier becomes this many straight segments, ending at t = 1/8, 2/8 and so on
        /// up to 1; its start point is already in the figure.
        /// </summary>
        const int BezierSteps = 8;

        /// <summary>
        /// Total depth; the caps sit at plus and minus half of it, so 1 puts them at z = 0.5 and z
        /// = -0.5.
        /// </summary>
        public float ExtrudeAmount { get; set; } = 1f;

        protected GeometricMeshData<VertexPositionNormalTexture> Extrude(TextLayout layout)
        {
            var outlines = new OutlineRenderer();
            // A null drawing context and the origin (0, 0) leave the points in the layout's own
            // coordinates.
            layout.Draw(null, outlines, 0, 0);
            // The figures of each run were already merged under their own fill rule, so this
            // NonZero union joins what overlaps between runs and rectangles, such as touching
            // letters or an underline crossing a descender.
            var shape = Clipper.Union(outlines.Shapes, new PathsD(), FillRule.NonZero, Precision);
            var vertices = new List<VertexPositionNormalTexture>();
            var indices = new List<int>();
            // Empty or all-blank text gives no contours, and then a mesh with no vertices and no
            // indices.
            if (shape.Count > 0)
            {
                var bounds = Clipper.GetBounds(shape);
                var front = ExtrudeAmount / 2;
                // u runs left to right and v top to bottom over the bounds, and Math.Max keeps a
                // flat shape from dividing by zero; with bounds left 0 and width 100, x = 25 gives
                // u = 0.25.
                Vector2 Uv(PointD p) => new Vector2((float)((p.x - bounds.left) / Math.Max(bounds.Width, 1e-6)), (float)((bounds.bottom - p.y) / Math.Max(bounds.Height, 1e-6)));
                void Add(PointD p, float z, Vector3 normal) => vertices.Add(new VertexPositionNormalTexture(new Vector3((float)p.x, (float)p.y, z), normal, Uv(p)));

                Clipper.Triangulate(shape, Precision, out var triangles, true);
                // Only true triangles are kept; any other path Triangulate gives is dropped.
                foreach (var triangle in triangles.Where(t => t.Count == 3))
                {
                    // Each cap winds counter-clockwise seen from the side its normal points to.
                    var t = Clipper.IsPositive(triangle) ? triangle : new PathD(triangle.AsEnumerable().Reverse());
                    foreach (var p in t)
                    {
                        // Vertices are never shared, so each index is just the number of vertices
                        // added so far.
                        indices.Add(vertices.Count);
                        Add(p, front, Vector3.UnitZ);
                    }
                    // The back cap takes the same triangle in reverse order, so it winds
                    // counter-clockwise seen from -Z.
                    foreach (var p in t.AsEnumerable().Reverse())
                    {
                        indices.Add(vertices.Count);
                        Add(p, -front, -Vector3.UnitZ);
                    }
                }
                // Outer contours run counter-clockwise and holes clockwise, so the right-hand side
                // of every edge is outside the solid.
                foreach (var contour in shape)
                {
                    for (int i = 0; i < contour.Count; i++)
                    {
                        // The modulo joins the last point back to the first, closing the contour.
                        var (a, b) = (contour[i], contour[(i + 1) % contour.Count]);
                        // (dy, -dx) turns the edge a quarter turn clockwise, towards its
                        // right-hand side: an edge from (0, 0) to (1, 0) gets the normal (0, -1).
                        var normal = Vector3.Normalize(new Vector3((float)(b.y - a.y), (float)(a.x - b.x), 0));
                        // Four vertices per edge keep each wall flat-shaded; the quad, a to b at
                        // the back and b to a at the front, splits into the triangles first,
                        // first+1, first+2 and first, first+2, first+3.
                        var first = vertices.Count;
                        Add(a, -front, normal);
                        Add(b, -front, normal);
                        Add(b, front, normal);
                        Add(a, front, normal);
                        indices.AddRange(new[] { first, first + 1, first + 2, first, first + 2, first + 3 });
                    }
                }
            }
            // The false marks the data as not left-handed.
            return new GeometricMeshData<VertexPositionNormalTexture>(vertices.ToArray(), indices.ToArray(), false) { Name = "Text3d" };
        }

        /// <summary>
        /// Collects the glyph outlines and the underline and strikethrough rectangles of a layout as
        /// polygons, Y turned up.
        /// </summary>
        sealed class OutlineRenderer : TextRendererBase
        {
            /// <summary>
            /// Filled by every DrawGlyphRun, DrawUnderline and DrawStrikethrough call of one Draw,
            /// and read once drawing is done.
            /// </summary>
            public readonly PathsD Shapes = new PathsD();

            public override Result DrawGlyphRun(object clientDrawingContext, float baselineOriginX, float baselineOriginY, MeasuringMode measuringMode, GlyphRun glyphRun, GlyphRunDescription glyphRunDescription, ComObject clientDrawingEffect)
            {
                var sink = new OutlineSink(baselineOriginX, baselineOriginY);
                // An odd bidi level means the run reads right to left.
                glyphRun.FontFace.GetGlyphRunOutline(glyphRun.FontSize, glyphRun.Indices, glyphRun.Advances, glyphRun.Offsets, glyphRun.IsSideways, glyphRun.BidiLevel % 2 == 1, sink);
                // The union resolves the counters of each glyph by the fill mode the sink was
                // given, so holes come out as holes before the runs are merged with each other.
                Shapes.AddRange(Clipper.Union(sink.Figures, new PathsD(), sink.FillRule, Precision));
                return Result.Ok;
            }

            public override Result DrawUnderline(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref Underline underline, ComObject clientDrawingEffect)
            {
                // The offset is measured from the baseline with y down, and the thickness hangs
                // below it.
                AddRectangle(baselineOriginX, baselineOriginY + underline.Offset, underline.Width, underline.Thickness);
                return Result.Ok;
            }

            public override Result DrawStrikethrough(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref Strikethrough strikethrough, ComObject clientDrawingEffect)
            {
                AddRectangle(baselineOriginX, baselineOriginY + strikethrough.Offset, strikethrough.Width, strikethrough.Thickness);
                return Result.Ok;
            }

            void AddRectangle(float left, float top, float width, float height)
            {
                // The top is y-down, so it is negated; the corners run down, right, then up, which
                // winds counter-clockwise with Y up.
                Shapes.Add(new PathD { new PointD(left, -top), new PointD(left, -top - height), new PointD(left + width, -top - height), new PointD(left + width, -top) });
            }
        }

        /// <summary>Takes the figures of a glyph run, offset to its baseline origin, Béziers flattened.</summary>
        sealed class OutlineSink : CallbackBase, SimplifiedGeometrySink
        {
            readonly float originX, originY;
            PathD figure;
            /// <summary>
            /// The last point added, which is where the next Bézier starts.
            /// </summary>
            RawVector2 last;

            public OutlineSink(float originX, float originY) => (this.originX, this.originY) = (originX, originY);

            public PathsD Figures { get; } = new PathsD();

            public FillRule FillRule { get; private set; } = FillRule.NonZero;

            /// <summary>
            /// Winding maps to NonZero and Alternate to EvenOdd.
            /// </summary>
            public void SetFillMode(FillMode fillMode) => FillRule = fillMode == FillMode.Winding ? FillRule.NonZero : FillRule.EvenOdd;

            public void BeginFigure(RawVector2 startPoint, FigureBegin figureBegin)
            {
                // Clipper treats every path as closed, so EndFigure has nothing to do.
                Figures.Add(figure = new PathD());
                Add(startPoint);
            }

            public void AddLines(RawVector2[] ointsRef)
            {
                foreach (var point in ointsRef)
                    Add(point);
            }

            public void AddBeziers(BezierSegment[] beziers)
            {
                foreach (var bezier in beziers)
                {
                    var p0 = last;
                    for (int i = 1; i <= BezierSteps; i++)
                    {
                        float t = (float)i / BezierSteps, u = 1 - t;
                        // The cubic in Bernstein form; at t = 0.5 the four points weigh 1/8, 3/8,
                        // 3/8 and 1/8.
                        float Along(float a, float b, float c, float d) => u * u * u * a + 3 * u * u * t * b + 3 * u * t * t * c + t * t * t * d;
                        Add(new RawVector2(Along(p0.X, bezier.Point1.X, bezier.Point2.X, bezier.Point3.X), Along(p0.Y, bezier.Point1.Y, bezier.Point2.Y, bezier.Point3.Y)));
                    }
                }
            }

            public void EndFigure(FigureEnd figureEnd)
            {
            }

            void Add(RawVector2 point)
            {
                last = point;
                // The baseline origin of the run is added, then Y is negated so y-down outlines
                // stand upright: (3, -10) from origin (0, 0) becomes (3, 10).
                figure.Add(new PointD(originX + point.X, -(originY + point.Y)));
            }
        }
    }
}
