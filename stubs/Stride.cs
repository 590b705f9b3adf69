// Stand-in for the parts of the Stride engine that no registry serves (Stride.Graphics,
// Stride.Rendering, Stride.Rendering.ProceduralModels, Stride.Engine): the data that models,
// meshes, buffers and entities hold, without a renderer or a GPU. Stride.Core and
// Stride.Core.Mathematics are the real packages.
using System;
using System.Collections.Generic;
using System.Linq;
using Stride.Core;
using Stride.Core.Mathematics;
using Stride.Graphics;

namespace Stride.Graphics
{
    /// <summary>The graphics device. There is no GPU behind it; buffers keep their data in memory.</summary>
    public class GraphicsDevice
    {
    }

    public class GraphicsContext
    {
    }

    public enum PrimitiveType
    {
        TriangleList = 4,
    }

    public struct VertexPositionNormalTexture
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Vector2 TextureCoordinate;

        public VertexPositionNormalTexture(Vector3 position, Vector3 normal, Vector2 textureCoordinate)
        {
            Position = position;
            Normal = normal;
            TextureCoordinate = textureCoordinate;
        }
    }

    public class GeometricMeshData<T> where T : struct
    {
        public GeometricMeshData(T[] vertices, int[] indices, bool isLeftHanded)
        {
            Vertices = vertices;
            Indices = indices;
            IsLeftHanded = isLeftHanded;
        }

        public T[] Vertices { get; set; }

        public int[] Indices { get; set; }

        public bool IsLeftHanded { get; set; }

        public string Name { get; set; }
    }

    /// <summary>A GPU buffer; this one keeps a copy of the data it was made with.</summary>
    public class Buffer : IDisposable
    {
        readonly Array data;

        Buffer(GraphicsDevice device, Array data)
        {
            GraphicsDevice = device;
            this.data = data;
        }

        public GraphicsDevice GraphicsDevice { get; }

        /// <summary>
        /// Returns a copy of the array kept in memory and takes no command list, while a Stride
        /// buffer reads its contents back from the GPU.
        /// </summary>
        public T[] GetData<T>() where T : struct => (T[])((T[])data).Clone();

        /// <summary>
        /// Releases nothing here, while disposing a Stride buffer frees its GPU resource.
        /// </summary>
        public void Dispose()
        {
        }

        public static class Vertex
        {
            public static Buffer New<T>(GraphicsDevice device, T[] data) where T : struct => new Buffer(device, (T[])data.Clone());
        }

        public static class Index
        {
            public static Buffer New<T>(GraphicsDevice device, T[] data) where T : struct => new Buffer(device, (T[])data.Clone());
        }
    }

    public struct VertexBufferBinding
    {
        public VertexBufferBinding(Buffer buffer, int count)
        {
            Buffer = buffer;
            Count = count;
        }

        public Buffer Buffer { get; }

        public int Count { get; }
    }

    public class IndexBufferBinding
    {
        public IndexBufferBinding(Buffer buffer, bool is32Bit, int count)
        {
            Buffer = buffer;
            Is32Bit = is32Bit;
            Count = count;
        }

        public Buffer Buffer { get; }

        public bool Is32Bit { get; }

        public int Count { get; }
    }
}

namespace Stride.Rendering
{
    public class Material
    {
    }

    public class MeshDraw
    {
        public PrimitiveType PrimitiveType;
        public int DrawCount;
        public VertexBufferBinding[] VertexBuffers;
        public IndexBufferBinding IndexBuffer;
    }

    public class Mesh
    {
        public MeshDraw Draw { get; set; }

        public BoundingBox BoundingBox { get; set; }
    }

    public class Model
    {
        public List<Mesh> Meshes { get; } = new List<Mesh>();
    }
}

namespace Stride.Rendering.ProceduralModels
{
    public abstract class PrimitiveProceduralModelBase
    {
        protected abstract GeometricMeshData<VertexPositionNormalTexture> CreatePrimitiveMeshData();

        /// <summary>
        /// Adds to the model one mesh of the primitive's triangles, in buffers of the graphics
        /// device that the services hold.
        /// </summary>
        public void Generate(IServiceRegistry services, Model model)
        {
            // Stride's procedural models also apply their scale, offset and texture-coordinate
            // scale and add a material; this one copies the primitive's vertices unchanged into
            // one mesh.
            var device = services.GetService<GraphicsDevice>();
            var data = CreatePrimitiveMeshData();
            var positions = data.Vertices.Select(v => v.Position).ToArray();
            model.Meshes.Add(new Mesh
            {
                Draw = new MeshDraw
                {
                    PrimitiveType = PrimitiveType.TriangleList,
                    DrawCount = data.Indices.Length,
                    VertexBuffers = new[] { new VertexBufferBinding(Graphics.Buffer.Vertex.New(device, data.Vertices), data.Vertices.Length) },
                    IndexBuffer = new IndexBufferBinding(Graphics.Buffer.Index.New(device, data.Indices), true, data.Indices.Length),
                },
                BoundingBox = positions.Length > 0 ? BoundingBox.FromPoints(positions) : default,
            });
        }
    }
}

namespace Stride.Engine
{
    using Stride.Rendering;

    public class EntityComponent
    {
        public Entity Entity { get; internal set; }
    }

    public abstract class ActivableEntityComponent : EntityComponent
    {
        public bool Enabled { get; set; } = true;
    }

    public sealed class TransformComponent : EntityComponent
    {
        /// <summary>
        /// Only this matrix is kept; Stride's transform also holds position, rotation and scale and
        /// by default rebuilds the local matrix from them on each update.
        /// </summary>
        public Matrix LocalMatrix = Matrix.Identity;

        public TransformComponent Parent { get; internal set; }

        public List<TransformComponent> Children { get; } = new List<TransformComponent>();
    }

    public sealed class ModelComponent : ActivableEntityComponent
    {
        public Model Model { get; set; }

        public bool IsShadowCaster { get; set; } = true;

        public Dictionary<int, Material> Materials { get; } = new Dictionary<int, Material>();
    }

    public class Entity
    {
        readonly List<EntityComponent> components = new List<EntityComponent>();

        public Entity(string name = null)
        {
            Name = name;
            Add(Transform = new TransformComponent());
        }

        public string Name { get; set; }

        public TransformComponent Transform { get; }

        public IReadOnlyList<EntityComponent> Components => components;

        public T Get<T>() where T : EntityComponent => components.OfType<T>().FirstOrDefault();

        public void Add(EntityComponent component)
        {
            if (component.Entity is not null && component.Entity != this)
                throw new InvalidOperationException("The component belongs to another entity.");
            component.Entity = this;
            components.Add(component);
        }

        public void Remove(EntityComponent component)
        {
            if (components.Remove(component))
                component.Entity = null;
        }

        public void AddChild(Entity child)
        {
            child.Transform.Parent?.Children.Remove(child.Transform);
            child.Transform.Parent = Transform;
            Transform.Children.Add(child.Transform);
        }

        public void RemoveChild(Entity child)
        {
            if (Transform.Children.Remove(child.Transform))
                child.Transform.Parent = null;
        }

        public IEnumerable<Entity> GetChildren() => Transform.Children.Select(t => t.Entity);
    }

    /// <summary>The game: its services registry holds the graphics device that models are built with.</summary>
    public class Game
    {
        public Game()
        {
            // The device exists and is registered as soon as the game is constructed, while in
            // Stride the game creates its graphics device only when it starts running.
            Services.AddService(GraphicsDevice);
        }

        public ServiceRegistry Services { get; } = new ServiceRegistry();

        public GraphicsDevice GraphicsDevice { get; } = new GraphicsDevice();

        public GraphicsContext GraphicsContext { get; } = new GraphicsContext();
    }
}
