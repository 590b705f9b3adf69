// Stand-in for the VL.Stride libraries' nodes that this library's patches use (_VL_Stride_Graphics_,
// _VL_Stride_Engine_, _VL_Stride_Games_) and for the assembly initializers of the libraries it
// depends on (_VL_CoreLib_, _VL_Stride_, _VL_Stride_TextureFX_).
using System;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;

namespace _VL_Stride_Games_.Stride.Utils
{
    /// <summary>Hands out the app host's game.</summary>
    public sealed class Game_NFOYCtbjpVWPQqunXUGp2r
    {
        readonly AppHost appHost;

        Game_NFOYCtbjpVWPQqunXUGp2r(AppHost appHost) => this.appHost = appHost;

        public static Game_NFOYCtbjpVWPQqunXUGp2r Create(NodeContext Node_Context) => new Game_NFOYCtbjpVWPQqunXUGp2r(Node_Context.AppHost);

        public static Game_NFOYCtbjpVWPQqunXUGp2r CreateDefault() => new Game_NFOYCtbjpVWPQqunXUGp2r(AppHost.Current);

        internal static global::Stride.Engine.Game GameOf(AppHost appHost) => appHost.GetOrAddService(() => new global::Stride.Engine.Game());

        public Game_NFOYCtbjpVWPQqunXUGp2r Update(out global::Stride.Engine.Game Output_Out)
        {
            Output_Out = GameOf(appHost);
            return this;
        }
    }
}

namespace _VL_Stride_Graphics_.Stride.Utils
{
    /// <summary>Hands out the graphics device of the app host's game.</summary>
    public sealed class GraphicsDevice_V0mXf77TurpOVQNzgviejb
    {
        readonly AppHost appHost;

        GraphicsDevice_V0mXf77TurpOVQNzgviejb(AppHost appHost) => this.appHost = appHost;

        public static GraphicsDevice_V0mXf77TurpOVQNzgviejb Create(NodeContext Node_Context) => new GraphicsDevice_V0mXf77TurpOVQNzgviejb(Node_Context.AppHost);

        public GraphicsDevice_V0mXf77TurpOVQNzgviejb Update(out global::Stride.Graphics.GraphicsDevice Output_Out)
        {
            Output_Out = global::_VL_Stride_Games_.Stride.Utils.Game_NFOYCtbjpVWPQqunXUGp2r.GameOf(appHost).GraphicsDevice;
            return this;
        }
    }

    /// <summary>Hands out the graphics context of the app host's game.</summary>
    public sealed class GraphicsContext_LZGVLOdpi83QS6XklGOZVK
    {
        readonly AppHost appHost;

        GraphicsContext_LZGVLOdpi83QS6XklGOZVK(AppHost appHost) => this.appHost = appHost;

        public static GraphicsContext_LZGVLOdpi83QS6XklGOZVK Create(NodeContext Node_Context) => new GraphicsContext_LZGVLOdpi83QS6XklGOZVK(Node_Context.AppHost);

        public GraphicsContext_LZGVLOdpi83QS6XklGOZVK Update(out global::Stride.Graphics.GraphicsContext Output_Out)
        {
            Output_Out = global::_VL_Stride_Games_.Stride.Utils.Game_NFOYCtbjpVWPQqunXUGp2r.GameOf(appHost).GraphicsContext;
            return this;
        }
    }
}

namespace _VL_Stride_Engine_.Stride.Models
{
    using global::Stride.Engine;
    using global::Stride.Rendering;

    /// <summary>
    /// An entity with a model component. The setters keep the values; Update writes them all to
    /// the entity, which stays the same object from frame to frame.
    /// </summary>
    public sealed class ModelEntity_C : IDisposable
    {
        readonly Entity entity = new Entity();
        readonly ModelComponent modelComponent = new ModelComponent();
        global::Stride.Core.Mathematics.Matrix transformation = global::Stride.Core.Mathematics.Matrix.Identity;
        Model model;
        Material material;
        bool isShadowCaster = true;
        Spread<EntityComponent> components = Spread<EntityComponent>.Empty;
        Spread<Entity> children = Spread<Entity>.Empty;
        Spread<EntityComponent> addedComponents = Spread<EntityComponent>.Empty;
        Spread<Entity> addedChildren = Spread<Entity>.Empty;
        string name;
        bool enabled = true;

        ModelEntity_C() => entity.Add(modelComponent);

        public static ModelEntity_C Create(NodeContext Node_Context) => new ModelEntity_C();

        public static ModelEntity_C CreateDefault() => new ModelEntity_C();

        public ModelEntity_C SetTransformation(global::Stride.Core.Mathematics.Matrix Transformation_In) { transformation = Transformation_In; return this; }

        public ModelEntity_C SetModel(Model Model_In) { model = Model_In; return this; }

        public ModelEntity_C SetMaterial(Material Material_In) { material = Material_In; return this; }

        public ModelEntity_C SetIsShadowCaster(bool Is_Shadow_Caster_In) { isShadowCaster = Is_Shadow_Caster_In; return this; }

        public ModelEntity_C SetComponents(Spread<EntityComponent> Components_In) { components = Components_In ?? Spread<EntityComponent>.Empty; return this; }

        public ModelEntity_C SetEntities(Spread<Entity> Children_In) { children = Children_In ?? Spread<Entity>.Empty; return this; }

        public ModelEntity_C SetName(string Name_In) { name = Name_In; return this; }

        public ModelEntity_C SetEnabled(bool Enabled_In) { enabled = Enabled_In; return this; }

        public ModelEntity_C Update(out Entity Entity_Out)
        {
            entity.Name = name;
            entity.Transform.LocalMatrix = transformation;
            modelComponent.Model = model;
            modelComponent.Materials[0] = material;
            modelComponent.IsShadowCaster = isShadowCaster;
            modelComponent.Enabled = enabled;
            if (components != addedComponents)
            {
                foreach (var component in addedComponents)
                    entity.Remove(component);
                foreach (var component in components)
                    entity.Add(component);
                addedComponents = components;
            }
            if (children != addedChildren)
            {
                foreach (var child in addedChildren)
                    entity.RemoveChild(child);
                foreach (var child in children)
                    entity.AddChild(child);
                addedChildren = children;
            }
            Entity_Out = entity;
            return this;
        }

        public void Dispose()
        {
            foreach (var child in addedChildren)
                entity.RemoveChild(child);
            foreach (var component in addedComponents)
                entity.Remove(component);
        }
    }
}

namespace _VL_CoreLib_
{
    public sealed class LMFQrbYrtQvO4pn4vSywS3Initializer : AssemblyInitializer<LMFQrbYrtQvO4pn4vSywS3Initializer>
    {
    }
}

namespace _VL_Stride_
{
    public sealed class DZTiJFhHydJQMleZQmJvQjInitializer : AssemblyInitializer<DZTiJFhHydJQMleZQmJvQjInitializer>
    {
    }
}

namespace _VL_Stride_TextureFX_
{
    public sealed class HplBRXFgjfJPVyULDjUKiZInitializer : AssemblyInitializer<HplBRXFgjfJPVyULDjUKiZInitializer>
    {
    }
}
