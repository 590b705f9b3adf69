/*
 * Registers this assembly with the VL runtime. CollectDependencies adds three other assembly
 * initializers and a path entry for VL.Stride.Text3d, then calls the base class. Configure only
 * forwards the app host to the base.
 */
namespace _VL_Stride_Text3d_
{
    public sealed class CZ8gAr2NmdROSWWoz2vu5OInitializer : global::VL.Core.CompilerServices.PatchedAssemblyInitializer<CZ8gAr2NmdROSWWoz2vu5OInitializer>
    {
        public sealed override void CollectDependencies(global::VL.Core.CompilerServices.DependencyCollector collector)
        {
            collector.AddDependency(global::VL.Core.CompilerServices.AssemblyInitializer<global::_VL_CoreLib_.LMFQrbYrtQvO4pn4vSywS3Initializer>.Default);
            collector.AddDependency(global::VL.Core.CompilerServices.AssemblyInitializer<global::_VL_Stride_.DZTiJFhHydJQMleZQmJvQjInitializer>.Default);
            collector.AddDependency(global::VL.Core.CompilerServices.AssemblyInitializer<global::_VL_Stride_TextureFX_.HplBRXFgjfJPVyULDjUKiZInitializer>.Default);
            collector.AddPath("", "VL.Stride.Text3d");
            // The base call comes after this class's own entries, so those entries are added to
            // the collector first.
            base.CollectDependencies(collector);
        }

        public sealed override void Configure(global::VL.Core.AppHost appHost)
        {
            base.Configure(appHost);
        }

        public CZ8gAr2NmdROSWWoz2vu5OInitializer()
        {
        }
    }
}
