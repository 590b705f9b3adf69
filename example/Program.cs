// The host's part, as the VL runtime plays it when it loads this library: an app host with its
// root node context, the assembly initializer, the application patch, and one frame of a Text3d
// node. Usage: dotnet run --project example -- "<text>" [font] [size] [extrude]
using System;
using System.Globalization;
using _VL_Stride_Text3d_;
using _VL_Stride_Text3d_.VL.Stride.Text3d;
using SharpDX.DirectWrite;
using Stride.Core.Mathematics;
using Stride.Engine;
using Stride.Rendering;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using VL.Lib.Text;
using VL.Stride.Text3d;

var text = args.Length > 0 ? args[0] : "Hello";
var font = args.Length > 1 ? args[1] : "DejaVu Sans";
var size = args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : 32;
var extrude = args.Length > 3 ? float.Parse(args[3], CultureInfo.InvariantCulture) : 1f;

var appHost = new AppHost();
using var frame = appHost.MakeCurrent();
var collector = new DependencyCollector();
CZ8gAr2NmdROSWWoz2vu5OInitializer.Default.CollectDependencies(collector);
foreach (var dependency in collector.Dependencies)
    dependency.Configure(appHost);
CZ8gAr2NmdROSWWoz2vu5OInitializer.Default.Configure(appHost);

using var application = Text3dApplication.Create(appHost.RootContext).Update();
using var node = Text3d_FxIPdQYI2WcLlNYIjYMQqm.Create(appHost.RootContext);
node.Update(text, new FontList(font), size, TextAlignment.Leading, ParagraphAlignment.Near, extrude, Matrix.Identity, new Material(), true,
    Spread<EntityComponent>.Empty, Spread<Entity>.Empty, "Text3d", true, out var entity);

var mesh = entity.Get<ModelComponent>().Model.Meshes[0];
Console.WriteLine($"Entity: {entity.Name}");
Console.WriteLine($"Vertices: {mesh.Draw.VertexBuffers[0].Count}");
Console.WriteLine(FormattableString.Invariant($"Bounding box: {mesh.BoundingBox.Minimum} to {mesh.BoundingBox.Maximum}"));
