/*
 * Builds an extruded 3D text mesh on a background task and outputs the most recent mesh the node
 * has. Create or CreateDefault makes an instance. Each Update compares its inputs against an
 * InputsCache, copies changed settings into the shared Text3d object, and drives an AsyncTask
 * whose worker updates a graphics device node and a graphics context node and then calls
 * Text3d.Update to get a Mesh. The task's results feed a HoldLatest, whose current value becomes
 * Output_Out. In an immutable node context, state changes yield a new instance instead of mutating
 * this one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Stride.Graphics;
using Stride.Rendering;
using VL.AppServices;
using VL.AppServices.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Reactive;
using VL.Lib.Text;
using TextAlignment = SharpDX.DirectWrite.TextAlignment;
using ParagraphAlignment = SharpDX.DirectWrite.ParagraphAlignment;
using GraphicsDeviceNode = _VL_Stride_Graphics_.Stride.Utils.GraphicsDevice_V0mXf77TurpOVQNzgviejb;
using GraphicsContextNode = _VL_Stride_Graphics_.Stride.Utils.GraphicsContext_LZGVLOdpi83QS6XklGOZVK;
using InputsTuple = System.ValueTuple<VL.Stride.Text3d.Text3d, string, VL.Lib.Text.FontList, int, SharpDX.DirectWrite.TextAlignment, SharpDX.DirectWrite.ParagraphAlignment, float>;
using InputsCache = VL.AppServices.CompilerServices.Intrinsics.CacheManager<System.ValueTuple<VL.Stride.Text3d.Text3d, string, VL.Lib.Text.FontList, int, SharpDX.DirectWrite.TextAlignment, SharpDX.DirectWrite.ParagraphAlignment, float>, System.ValueTuple>;

namespace VL.Stride.Text3d
{
    /// <summary>
    /// All node state lives in four fields: the Text3d generator, the inputs cache, the async task
    /// and the holder. The copy constructor, Update and __WITH__ always move these four together.
    /// </summary>
    [Serializable]
    [Name("Text3dMesh (Async)")]
    [Category("VL.Stride.Models.Meshes")]
    public sealed class Text3dMesh_Async : PatchedObject<Text3dMesh_Async>, IDisposable
    {
        /// <summary>
        /// Definition id that is paired with per-site ids to build the node context in Create and
        /// CreateDefault, and the sub-contexts in __Create__ and the task's state factory.
        /// </summary>
        private const string DocumentId = "CZ8gAr2NmdROSWWoz2vu5O";

        /// <summary>
        /// Per-thread marker for an instance whose default construction is in progress, so
        /// CreateDefault can detect re-entry on the same thread.
        /// </summary>
        [ThreadStatic]
        public static Text3dMesh_Async __instanceBeingConstructed__;

        /// <summary>
        /// Update uses this font name when the FontList lookup reports no value.
        /// </summary>
        public static string DefaultFont = "Arial";

        /// <summary>
        /// Update clamps FontSize_In with Math.Max against this bound, so with the default of 1 an
        /// input of 0 or -5 becomes 1.
        /// </summary>
        public static int MinFontSize = 1;

        public Text3d Text3d;

        /// <summary>
        /// Stays null until the first Update, which creates the cache with an empty output tuple.
        /// It stores the previous input tuple for change detection.
        /// </summary>
        public InputsCache __cache_PmHhBIjTlu5NqwupyWDueN;

        public AsyncTask<Mesh> __p_DuVMc3E41P0NZmHpStrNOT;

        public HoldLatest<Mesh> __p_PRD1GfS5TOcNTxqjH6JfCy;

        public Text3dMesh_Async()
        {
        }

        public Text3dMesh_Async(NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// The new instance starts with all four of other's field values. Update and __WITH__ then
        /// overwrite only the fields whose values differ.
        /// </summary>
        public Text3dMesh_Async(Text3dMesh_Async other) : base(other)
        {
            Text3d = other.Text3d;
            __cache_PmHhBIjTlu5NqwupyWDueN = other.__cache_PmHhBIjTlu5NqwupyWDueN;
            __p_DuVMc3E41P0NZmHpStrNOT = other.__p_DuVMc3E41P0NZmHpStrNOT;
            __p_PRD1GfS5TOcNTxqjH6JfCy = other.__p_PRD1GfS5TOcNTxqjH6JfCy;
        }

        [CreateNew]
        [ShowCategory(true)]
        public static Text3dMesh_Async Create(NodeContext Node_Context)
        {
            // Attaches the definition id to the caller's context before the instance and its
            // sub-nodes are created under it.
            Node_Context = Node_Context.WithDefinitionId(DocumentId, "A6Xmbh0OoJHMqJJPgl2RSl");
            var node = new Text3dMesh_Async(Node_Context, PatchedObject.NewIdentity());
            return node.__Create__(Node_Context);
        }

        [CreateDefault]
        [ShowCategory(true)]
        public static Text3dMesh_Async CreateDefault()
        {
            // Re-entry on this thread means a default value depends on itself, so the recursion is
            // reported instead of constructing again.
            if (__instanceBeingConstructed__ != null)
                return CompilationHelper.ReportRecursive<Text3dMesh_Async>(__instanceBeingConstructed__);

            try
            {
                __instanceBeingConstructed__ = new Text3dMesh_Async(NodeContext.CurrentRoot.WithDefinitionId(DocumentId, "A6Xmbh0OoJHMqJJPgl2RSl"), PatchedObject.NewIdentity());
                return __instanceBeingConstructed__.__CreateDefault__();
            }
            finally
            {
                // The marker is cleared even when construction throws, so later CreateDefault
                // calls on this thread are not treated as recursive.
                __instanceBeingConstructed__ = null;
            }
        }

        [ShowCategory(true)]
        public Text3dMesh_Async Update([SerializedDefaultValue("fenrolio", false)] string Text_In,
                                       [SerializedDefaultValue("Arial", false)] FontList Font_In,
                                       [SerializedDefaultValue("32", false)] int FontSize_In,
                                                  TextAlignment Horizontal_Alignment_In,
                                                  ParagraphAlignment Paragraph_Alignment_In,
                                       [SerializedDefaultValue("1", false)] float Extrude_Amount_In,
                                       out Mesh Output_Out)
        {
            var context = __GetContext__();
            var text3d = Text3d;

            // On the first call there is no cache yet, so one is created here and stored at the
            // end of Update.
            var cache = __cache_PmHhBIjTlu5NqwupyWDueN ?? new InputsCache(ValueTuple.Create());
            // The Text3d reference is part of the tuple, so replacing the Text3d instance counts
            // as a change just like a new text or size.
            var inputs = new InputsTuple(text3d, Text_In, Font_In, FontSize_In, Horizontal_Alignment_In, Paragraph_Alignment_In, Extrude_Amount_In);
            var changed = cache.InputsChanged(inputs);

            if (changed)
            {
                // Only the exact empty string is replaced with a single space; a null Text_In
                // passes through unchanged.
                Text3d.Text = Text_In == "" ? " " : Text_In;
                // When the FontList yields no value, hasFont is false and DefaultFont is used
                // instead.
                _CoreLibBasics_.Text.FontList._Operations_.TryGetValue(Font_In, out var fontValue, out var hasFont);
                Text3d.Font = hasFont ? fontValue : DefaultFont;
                Text3d.FontSize = Math.Max(MinFontSize, FontSize_In);
                Text3d.HorizontalAlignment = Horizontal_Alignment_In;
                Text3d.VerticalAlignment = Paragraph_Alignment_In;

                Text3d.ExtrudeAmount = Extrude_Amount_In;

                // The cache returned by Update is kept and written back to the field, or into a
                // new instance, at the end of this method.
                cache = cache.Update(inputs, context.IsImmutable, false, null, ValueTuple.Create());
            }
            else
            {
                cache.Update(inputs, context.IsImmutable, false);
            }

            // Captured on the calling thread, so both delegates can make the same AppHost current
            // while their using scope lasts.
            var appHost = AppHost.Current;
            var task = __p_DuVMc3E41P0NZmHpStrNOT;

            _VL_Reactive_.Reactive.AsyncTask._Operations_.Update_H<Mesh, object>(task,
                () =>
                {
                    // State factory: creates the graphics device and context nodes under their own
                    // sub-contexts. The returned AsyncState is what the worker receives as
                    // stateObject.
                    using (appHost.MakeCurrentIfNone())
                    {
                        var state = new AsyncState();
                        state.GraphicsDevice = GraphicsDeviceNode.Create(context.CreateSubContext(DocumentId, "RpnU02gaaekOSij7Pm7WfJ"));
                        state.GraphicsContext = GraphicsContextNode.Create(context.CreateSubContext(DocumentId, "MLmzFZRwwBbPMUEK4HkQjX"));
                        return state;
                    }
                },
                (stateObject, cancellationToken) =>
                {
                    using (appHost.MakeCurrentIfNone())
                    {
                        // Turns the opaque stateObject back into an AsyncState with the node
                        // context before its nodes are used.
                        var state = CompilationHelper.Restore<AsyncState>(stateObject, context);

                        var graphicsDeviceNode = state.GraphicsDevice.Update(out GraphicsDevice graphicsDevice);
                        var graphicsContextNode = state.GraphicsContext.Update(out GraphicsContext graphicsContext);

                        // text3d is the local captured at the start of Update, the same object
                        // configured above when the inputs changed.
                        var output = text3d.Update(graphicsDevice, graphicsContext);

                        // Same copy-or-mutate rule as the node itself: in an immutable context a
                        // new AsyncState is made only if either node was replaced, so the
                        // passed-in state is never altered.
                        if (__GetContext__().IsImmutable)
                        {
                            if (!EqualityComparer<GraphicsDeviceNode>.Default.Equals(graphicsDeviceNode, state.GraphicsDevice)
                                || !EqualityComparer<GraphicsContextNode>.Default.Equals(graphicsContextNode, state.GraphicsContext))
                            {
                                state = new AsyncState(state);
                                state.GraphicsDevice = graphicsDeviceNode;
                                state.GraphicsContext = graphicsContextNode;
                            }
                        }
                        else
                        {
                            state.GraphicsDevice = graphicsDeviceNode;
                            state.GraphicsContext = graphicsContextNode;
                        }
                        // The task receives the state and the mesh as a pair, so the possibly new
                        // state is used on the next run.
                        return Tuple.Create<object, Mesh>(state, output);
                    }
                },
                changed, false, out task, out var meshes, out var inProgress);

            var holder = __p_PRD1GfS5TOcNTxqjH6JfCy;
            // Feeds the task's mesh stream into the holder and keeps the holder instance it
            // returns.
            _VL_Reactive_.Reactive.HoldLatest._Operations_.Update_H<Mesh>(holder, meshes, false, out holder);
            _VL_Reactive_.Reactive.HoldLatest._Operations_.GetData_H<Mesh>(holder, out holder, out var holderValue, out var hasValue);

            // Output_Out is whatever value the holder currently reports, not necessarily a mesh
            // for this call's inputs.
            Output_Out = holderValue;

            var result = this;
            // In an immutable context a changed cache, task or holder produces a copy that carries
            // the new values, and this instance stays untouched. Otherwise the fields are updated
            // in place.
            if (__GetContext__().IsImmutable)
            {
                if (!EqualityComparer<InputsCache>.Default.Equals(cache, __cache_PmHhBIjTlu5NqwupyWDueN)
                    || !EqualityComparer<AsyncTask<Mesh>>.Default.Equals(task, __p_DuVMc3E41P0NZmHpStrNOT)
                    || !EqualityComparer<HoldLatest<Mesh>>.Default.Equals(holder, __p_PRD1GfS5TOcNTxqjH6JfCy))
                {
                    result = new Text3dMesh_Async(this);
                    result.__cache_PmHhBIjTlu5NqwupyWDueN = cache;
                    result.__p_DuVMc3E41P0NZmHpStrNOT = task;
                    result.__p_PRD1GfS5TOcNTxqjH6JfCy = holder;
                }
            }
            else
            {
                __cache_PmHhBIjTlu5NqwupyWDueN = cache;
                __p_DuVMc3E41P0NZmHpStrNOT = task;
                __p_PRD1GfS5TOcNTxqjH6JfCy = holder;
            }

            return result;
        }

        public Text3dMesh_Async __Create__(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted
            // instead of overflowing during deeply nested construction.
            RuntimeHelpers.EnsureSufficientExecutionStack();

            var text3d = new Text3d();
            // Task and holder each get their own sub-context under the node's context.
            _VL_Reactive_.Reactive.AsyncTask._Operations_.Create_H<Mesh>(Node_Context.CreateSubContext(DocumentId, "DuVMc3E41P0NZmHpStrNOT"), out var task);
            _VL_Reactive_.Reactive.HoldLatest._Operations_.Create_H<Mesh>(Node_Context.CreateSubContext(DocumentId, "PRD1GfS5TOcNTxqjH6JfCy"), null, out var holder);

            Text3d = text3d;
            __p_DuVMc3E41P0NZmHpStrNOT = task;
            __p_PRD1GfS5TOcNTxqjH6JfCy = holder;
            // Clears the cache so the first Update starts change detection fresh.
            __cache_PmHhBIjTlu5NqwupyWDueN = null;
            return this;
        }

        public Text3dMesh_Async __CreateDefault__()
        {
            // A default instance has no Text3d, task or holder. All four fields are null until
            // Create builds a real node.
            Text3d = null;
            __cache_PmHhBIjTlu5NqwupyWDueN = null;
            __p_DuVMc3E41P0NZmHpStrNOT = null;
            __p_PRD1GfS5TOcNTxqjH6JfCy = null;
            return this;
        }

        public void Dispose()
        {
            // Disposal runs in order: holder, then task, then cache. Text3d is not passed here.
            CompilationHelper.ShieldedDisposeForManagedFields(__p_PRD1GfS5TOcNTxqjH6JfCy);
            CompilationHelper.ShieldedDisposeForManagedFields(__p_DuVMc3E41P0NZmHpStrNOT);
            CompilationHelper.ShieldedDisposeForManagedFields(__cache_PmHhBIjTlu5NqwupyWDueN);
        }

        void IDisposable.Dispose()
        {
            // Makes the node's AppHost current while the fields are disposed.
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                Dispose();
            }
        }

        protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            // Each field takes the dictionary value for its name if present, or otherwise keeps
            // its current value. __WITH__ then decides between copying and mutating.
            return __WITH__(
                CompilationHelper.GetValueOrExisting<Text3d>(values, "Text3d", ref Text3d),
                CompilationHelper.GetValueOrExisting<InputsCache>(values, "__cache_PmHhBIjTlu5NqwupyWDueN", ref __cache_PmHhBIjTlu5NqwupyWDueN),
                CompilationHelper.GetValueOrExisting<AsyncTask<Mesh>>(values, "__p_DuVMc3E41P0NZmHpStrNOT", ref __p_DuVMc3E41P0NZmHpStrNOT),
                CompilationHelper.GetValueOrExisting<HoldLatest<Mesh>>(values, "__p_PRD1GfS5TOcNTxqjH6JfCy", ref __p_PRD1GfS5TOcNTxqjH6JfCy));
        }

        internal Text3dMesh_Async __WITH__(Text3d text3d, InputsCache cache, AsyncTask<Mesh> task, HoldLatest<Mesh> holder)
        {
            var result = this;
            if (__GetContext__().IsImmutable)
            {
                // Text3d is compared too, unlike in Update, because __With__ can replace it.
                if (!EqualityComparer<Text3d>.Default.Equals(text3d, Text3d)
                    || !EqualityComparer<InputsCache>.Default.Equals(cache, __cache_PmHhBIjTlu5NqwupyWDueN)
                    || !EqualityComparer<AsyncTask<Mesh>>.Default.Equals(task, __p_DuVMc3E41P0NZmHpStrNOT)
                    || !EqualityComparer<HoldLatest<Mesh>>.Default.Equals(holder, __p_PRD1GfS5TOcNTxqjH6JfCy))
                {
                    result = new Text3dMesh_Async(this);
                    result.Text3d = text3d;
                    result.__cache_PmHhBIjTlu5NqwupyWDueN = cache;
                    result.__p_DuVMc3E41P0NZmHpStrNOT = task;
                    result.__p_PRD1GfS5TOcNTxqjH6JfCy = holder;
                }
            }
            else
            {
                Text3d = text3d;
                __cache_PmHhBIjTlu5NqwupyWDueN = cache;
                __p_DuVMc3E41P0NZmHpStrNOT = task;
                __p_PRD1GfS5TOcNTxqjH6JfCy = holder;
            }
            return result;
        }

        protected override object __ReadProperty__(string key)
        {
            if (key == "Text3d")
                return Text3d;
            if (key == "__cache_PmHhBIjTlu5NqwupyWDueN")
                return __cache_PmHhBIjTlu5NqwupyWDueN;
            if (key == "__p_DuVMc3E41P0NZmHpStrNOT")
                return __p_DuVMc3E41P0NZmHpStrNOT;
            if (key == "__p_PRD1GfS5TOcNTxqjH6JfCy")
                return __p_PRD1GfS5TOcNTxqjH6JfCy;
            // Unknown keys yield null rather than throwing.
            return null;
        }

        /// <summary>
        /// Holds the graphics device and context nodes that the worker delegate updates on every
        /// run. The copy constructor is used when an immutable context needs a new state.
        /// </summary>
        [Serializable]
        private sealed class AsyncState : IDisposable
        {
            public GraphicsDeviceNode GraphicsDevice;

            public GraphicsContextNode GraphicsContext;

            public AsyncState()
            {
            }

            public AsyncState(AsyncState other)
            {
                GraphicsDevice = other.GraphicsDevice;
                GraphicsContext = other.GraphicsContext;
            }

            void IDisposable.Dispose()
            {
                // The context node is disposed before the device node.
                CompilationHelper.ShieldedDisposeForManagedFields(GraphicsContext);
                CompilationHelper.ShieldedDisposeForManagedFields(GraphicsDevice);
            }
        }
    }
}
