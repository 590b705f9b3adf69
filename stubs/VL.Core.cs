// Stand-in for the VL runtime's core (VL.Core): patched objects with their node contexts and
// identities, the app host, the compiler attributes and assembly initializers the generated code
// names, and the spread builders. Only what this library and its example call.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using VL.Lib.Collections;

namespace VL.Core
{
    public interface IVLObject
    {
    }

    [Flags]
    public enum SymbolSmell
    {
        None = 0,
        Internal = 4,
        Hidden = 8,
        Obsolete = 16,
        Constructor = 32,
        CreateDefault = 64,
    }

    /// <summary>
    /// The host of a running application. It is current per thread; the host's own services (the
    /// game of the Stride stand-in) live here.
    /// </summary>
    public class AppHost
    {
        [ThreadStatic]
        static AppHost current;

        readonly ConcurrentDictionary<Type, object> services = new ConcurrentDictionary<Type, object>();

        public AppHost()
        {
            RootContext = new NodeContext(this, "", isImmutable: false);
        }

        public static AppHost Current => current;

        public NodeContext RootContext { get; }

        public T GetOrAddService<T>(Func<T> create) => (T)services.GetOrAdd(typeof(T), _ => create());

        public Frame MakeCurrent()
        {
            var frame = new Frame(current);
            current = this;
            return frame;
        }

        public Frame MakeCurrentIfNone() => current is null ? MakeCurrent() : default;

        public struct Frame : IDisposable
        {
            readonly AppHost previous;
            readonly bool active;

            internal Frame(AppHost previous)
            {
                this.previous = previous;
                active = true;
            }

            public void Dispose()
            {
                if (active)
                    current = previous;
            }
        }
    }

    /// <summary>
    /// Where a node lives: its app host, its path of element ids and whether it runs immutable.
    /// </summary>
    public sealed class NodeContext
    {
        internal NodeContext(AppHost appHost, string path, bool isImmutable, string definitionId = null)
        {
            AppHost = appHost;
            Path = path;
            IsImmutable = isImmutable;
            DefinitionId = definitionId;
        }

        public static NodeContext CurrentRoot => (AppHost.Current ?? throw new InvalidOperationException("No app host is current.")).RootContext;

        public AppHost AppHost { get; }

        public string Path { get; }

        public string DefinitionId { get; }

        public bool IsImmutable { get; }

        public NodeContext WithDefinitionId(string documentId, string persistentId) => new NodeContext(AppHost, Path, IsImmutable, documentId + "/" + persistentId);

        public NodeContext WithIsImmutable(bool isImmutable) => new NodeContext(AppHost, Path, isImmutable, DefinitionId);

        public NodeContext CreateSubContext(string documentId, string persistentId) => new NodeContext(AppHost, Path + "/" + persistentId, IsImmutable);
    }

    public abstract class PatchedObject : IVLObject
    {
        static int lastIdentity;

        readonly NodeContext context;

        protected PatchedObject()
            : this(NodeContext.CurrentRoot, NewIdentity())
        {
        }

        protected PatchedObject(NodeContext context, uint identity)
        {
            this.context = context;
            Identity = identity;
        }

        protected PatchedObject(PatchedObject other)
            : this(other.context, other.Identity)
        {
        }

        public uint Identity { get; }

        public static uint NewIdentity() => (uint)Interlocked.Increment(ref lastIdentity);

        protected NodeContext __GetContext__() => context;

        protected AppHost __GetAppHost__() => context.AppHost;

        protected abstract IVLObject __With__(IReadOnlyDictionary<string, object> values);

        protected abstract object __ReadProperty__(string key);
    }

    public abstract class PatchedObject<T> : PatchedObject
        where T : PatchedObject<T>
    {
        protected PatchedObject()
        {
        }

        protected PatchedObject(NodeContext context, uint identity)
            : base(context, identity)
        {
        }

        protected PatchedObject(PatchedObject other)
            : base(other)
        {
        }
    }
}

namespace VL.Core.CompilerServices
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NameAttribute : Attribute
    {
        public NameAttribute(string name) => Name = name;

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category) => Category = category;

        public string Category { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SmellAttribute : Attribute
    {
        public SmellAttribute(SymbolSmell smell) => Smell = smell;

        public SymbolSmell Smell { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ShowCategoryAttribute : Attribute
    {
        public ShowCategoryAttribute(bool show = true) => Show = show;

        public bool Show { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CreateNewAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CreateDefaultAttribute : Attribute
    {
    }

    /// <summary>
    /// What the host runs first for each assembly: it collects the assembly's dependencies and
    /// paths, then lets it configure the app host.
    /// </summary>
    public abstract class AssemblyInitializer
    {
        public virtual void CollectDependencies(DependencyCollector collector)
        {
        }

        public virtual void Configure(AppHost appHost)
        {
        }
    }

    public abstract class AssemblyInitializer<T> : AssemblyInitializer
        where T : AssemblyInitializer<T>, new()
    {
        public static readonly T Default = new T();
    }

    public abstract class PatchedAssemblyInitializer<T> : AssemblyInitializer<T>
        where T : PatchedAssemblyInitializer<T>, new()
    {
    }

    public sealed class DependencyCollector
    {
        public List<AssemblyInitializer> Dependencies { get; } = new List<AssemblyInitializer>();

        public List<(string Root, string Path)> Paths { get; } = new List<(string, string)>();

        public void AddDependency(AssemblyInitializer dependency)
        {
            if (!Dependencies.Contains(dependency))
                Dependencies.Add(dependency);
        }

        public void AddPath(string root, string path) => Paths.Add((root, path));
    }
}

namespace VL.Core.Utils
{
    public static class CollectionBuilders
    {
        public static SpreadBuilder<T> GetBuilder<T>(Spread<T> previous, int capacity) => new SpreadBuilder<T>(previous, capacity);
    }
}
