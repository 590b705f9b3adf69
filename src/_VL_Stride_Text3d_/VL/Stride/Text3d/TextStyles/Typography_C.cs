/*
 * Applies one DirectWrite font feature, with a shared parameter, to a character range of a
 * TextLayout, and reports when its settings change. Callers set the range, feature tag, enabled
 * flag and Factory through chained setters. Update then compares tag, range and flag with a cache
 * to set IsDirty, and Apply builds a Typography from the Factory and sets it on the layout.
 * SetRange and Update each keep a cache in a field, which is reused across calls and disposed in
 * Dispose. The remaining members create, copy, read and rebuild the instance by field name for the
 * host runtime.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SharpDX.DirectWrite;
using VL.AppServices;
using VL.AppServices.CompilerServices;
using VL.AppServices.CompilerServices.Intrinsics;
using VL.Core;
using VL.Core.CompilerServices;

namespace _VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles
{
    #nullable disable
    [Serializable]
    [Name("Typography")]
    public sealed class Typography_C : PatchedObject<Typography_C>, ITextStyle_I, IVLObject, IDisposable
    {
        /// <summary>
        /// Holds the instance CreateDefault is building on this thread. A reentrant call on the
        /// same thread is then reported as recursive instead of building again.
        /// </summary>
        [ThreadStatic]
        public static Typography_C __instanceBeingConstructed__;

        public FontFeatureTag FontFeatureTag;
        public Factory Factory;
        public bool Enabled;
        public bool IsDirty;
        public TextRange TextRange;
        /// <summary>
        /// Remembers the last (start, length) inputs and the TextRange made from them, so SetRange
        /// rebuilds the range only when an input changes.
        /// </summary>
        public CacheManager<(int, int), ValueTuple<TextRange>> __cache_SV18raIlLFINKyNazXJGfm;
        /// <summary>
        /// Remembers the last tag, range and enabled flag passed to Update; whether they changed
        /// becomes IsDirty.
        /// </summary>
        public CacheManager<(FontFeatureTag, TextRange, bool), ValueTuple> __cache_HbUFYWRKgaAOC7hO3FbeNZ;

        #pragma warning restore
        /// <summary>
        /// These statics are shared by every instance. DisposeCachedRange decides whether SetRange
        /// disposes its cached range when inputs change. EnabledOnCreate is the Enabled value
        /// Create starts with. FeatureParameter is the value every Apply gives the font feature.
        /// </summary>
        public static bool DisposeCachedRange = true;
        public static bool EnabledOnCreate = true;
        public static int FeatureParameter = 1;

        /// <summary>
        /// Starts Enabled as EnabledOnCreate, which is true unless changed, whereas CreateDefault
        /// starts it false. Both leave Factory null, so an enabled Apply before SetFactory passes a
        /// null Factory to the Typography constructor.
        /// </summary>
        [CreateNew]
        [ShowCategory(true)]
        public static Typography_C Create(NodeContext Node_Context)
        {
            Node_Context = Node_Context.WithDefinitionId("CZ8gAr2NmdROSWWoz2vu5O", "V6piaM1Phm5Wzv5DC0QqXP").WithIsImmutable(false);
            Typography_C instance = new Typography_C(Node_Context, PatchedObject.NewIdentity());
            return instance.__Create__(Node_Context);
        }

        [CreateDefault]
        [ShowCategory(true)]
        public static Typography_C CreateDefault()
        {
            // Reentered on the same thread while an instance is still being built: the in-progress
            // instance goes to ReportRecursive rather than being built again.
            if (__instanceBeingConstructed__ != null)
            {
                return CompilationHelper.ReportRecursive<Typography_C>(__instanceBeingConstructed__);
            }
            try
            {
                __instanceBeingConstructed__ = new Typography_C(NodeContext.CurrentRoot.WithDefinitionId("CZ8gAr2NmdROSWWoz2vu5O", "V6piaM1Phm5Wzv5DC0QqXP").WithIsImmutable(false), PatchedObject.NewIdentity());
                return __instanceBeingConstructed__.__CreateDefault__();
            }
            finally
            {
                // Cleared even when construction throws, so later calls on this thread are not
                // treated as recursive.
                __instanceBeingConstructed__ = null;
            }
        }

        /// <summary>
        /// Clamps both inputs to at least zero, so (-3, 5) yields TextRange(0, 5) and (2, -1)
        /// yields TextRange(2, 0). The range is rebuilt only when the (start, length) pair differs
        /// from the cached one; otherwise the cached range is reused.
        /// </summary>
        [ShowCategory(true)]
        [Name("SetRange")]
        public Typography_C SetRange_(int Start_Position_In, int Length_In)
        {
            NodeContext context = __GetContext__();
            bool disposeOutputs = DisposeCachedRange;
            CacheManager<(int, int), ValueTuple<TextRange>> cache = __cache_SV18raIlLFINKyNazXJGfm;
            if (cache == null)
            {
                cache = new CacheManager<(int, int), ValueTuple<TextRange>>(ValueTuple.Create(default(TextRange)));
            }
            (int, int) inputs = (Start_Position_In, Length_In);
            // Read before the change check so that the unchanged branch still assigns the cached
            // range to TextRange.
            ValueTuple<TextRange> outputs = cache.Outputs;
            if (cache.InputsChanged(inputs))
            {
                // With DisposeCachedRange false, the old cached outputs are kept instead of being
                // disposed.
                if (disposeOutputs)
                {
                    cache.DisposeOutputs();
                }
                int start = Math.Max(0, Start_Position_In);
                int length = Math.Max(0, Length_In);
                outputs = ValueTuple.Create(new TextRange(start, length));
                cache = cache.Update(inputs, context.IsImmutable, disposeOutputs, null, outputs);
            }
            else
            {
                cache.Update(inputs, context.IsImmutable, disposeOutputs);
            }
            // Stored back because the changed branch takes whatever cache object Update returns,
            // and this also keeps a cache created above on the first call.
            __cache_SV18raIlLFINKyNazXJGfm = cache;
            TextRange = outputs.Item1;
            return this;
        }

        /// <summary>
        /// Only stores the tag. It reaches the layout at the next enabled Apply and shows in
        /// IsDirty after the next Update.
        /// </summary>
        [ShowCategory(true)]
        public Typography_C SetValue(FontFeatureTag Font_Feature_Tag_In)
        {
            FontFeatureTag = Font_Feature_Tag_In;
            return this;
        }

        [ShowCategory(true)]
        [Name("SetEnabled")]
        public Typography_C SetEnabled_([SerializedDefaultValue("True", false)] bool Enabled_In)
        {
            Enabled = Enabled_In;
            return this;
        }

        /// <summary>
        /// When Enabled is false the layout is left untouched and the method returns at once.
        /// Otherwise the feature is set on the layout over TextRange, which is default(TextRange)
        /// until SetRange has run.
        /// </summary>
        [ShowCategory(true)]
        [Name("Apply")]
        public Typography_C Apply_(TextLayout Input_In)
        {
            if (Enabled)
            {
                // A new Typography object is built on every enabled call, from whatever Factory
                // was last set, and released once the layout holds it.
                using Typography typography = new Typography(Factory);
                // FeatureParameter is static, so changing it alters the parameter used by every
                // instance's next Apply.
                FontFeature feature = new FontFeature(FontFeatureTag, FeatureParameter);
                typography.AddFontFeature(feature);
                Input_In.SetTypography(typography, TextRange);
            }
            return this;
        }

        [ShowCategory(true)]
        public Typography_C SetFactory(Factory Input_In)
        {
            Factory = Input_In;
            return this;
        }

        /// <summary>
        /// Reports the flag as of the last Update; setters called since then do not change it until
        /// Update runs again.
        /// </summary>
        [ShowCategory(true)]
        [Name("GetIsDirty")]
        public Typography_C GetIsDirty_(out bool IsDirty_Out)
        {
            IsDirty_Out = IsDirty;
            return this;
        }

        /// <summary>
        /// Compares (FontFeatureTag, TextRange, Enabled) with the values from the last call and
        /// sets IsDirty to whether any differ. Factory is not among them, so SetFactory alone does
        /// not make the style dirty. Call the setters first so that this sees their values.
        /// </summary>
        [ShowCategory(true)]
        [Name("Update")]
        public Typography_C Update_()
        {
            NodeContext context = __GetContext__();
            CacheManager<(FontFeatureTag, TextRange, bool), ValueTuple> cache = __cache_HbUFYWRKgaAOC7hO3FbeNZ;
            if (cache == null)
            {
                cache = new CacheManager<(FontFeatureTag, TextRange, bool), ValueTuple>(ValueTuple.Create());
            }
            (FontFeatureTag, TextRange, bool) inputs = (FontFeatureTag, TextRange, Enabled);
            bool changed = cache.InputsChanged(inputs);
            if (changed)
            {
                // The outputs are empty and false disposes nothing, so the cache only records the
                // inputs.
                cache = cache.Update(inputs, context.IsImmutable, false, null, ValueTuple.Create());
            }
            else
            {
                cache.Update(inputs, context.IsImmutable, false);
            }
            __cache_HbUFYWRKgaAOC7hO3FbeNZ = cache;
            IsDirty = changed;
            return this;
        }

        /// <summary>
        /// Resets every field and nulls both caches, so the first SetRange and Update build new
        /// ones. EnsureSufficientExecutionStack throws InsufficientExecutionStackException when the
        /// stack is nearly exhausted.
        /// </summary>
        public Typography_C __Create__(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            Enabled = EnabledOnCreate;
            FontFeatureTag = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontFeatureTag._Operations_.CreateDefault();
            Factory = null;
            IsDirty = false;
            TextRange = default(TextRange);
            __cache_SV18raIlLFINKyNazXJGfm = null;
            __cache_HbUFYWRKgaAOC7hO3FbeNZ = null;
            return this;
        }

        /// <summary>
        /// Performs the same reset as __Create__ but with Enabled false, so a default instance
        /// applies nothing until SetEnabled(true).
        /// </summary>
        public Typography_C __CreateDefault__()
        {
            FontFeatureTag = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontFeatureTag._Operations_.CreateDefault();
            Factory = null;
            Enabled = false;
            IsDirty = false;
            TextRange = default(TextRange);
            __cache_SV18raIlLFINKyNazXJGfm = null;
            __cache_HbUFYWRKgaAOC7hO3FbeNZ = null;
            return this;
        }

        /// <summary>
        /// Disposes both caches inside finally. Factory and any TextLayout passed to Apply are not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            try
            {
            }
            finally
            {
                CompilationHelper.ShieldedDisposeForManagedFields(__cache_HbUFYWRKgaAOC7hO3FbeNZ);
                CompilationHelper.ShieldedDisposeForManagedFields(__cache_SV18raIlLFINKyNazXJGfm);
            }
        }

        /// <summary>
        /// Each interface member forwards to the matching public method, with the app host made
        /// current if none is. SetValue and SetFactory are not in the interface, so they are
        /// reachable only through this class.
        /// </summary>
        ITextStyle_I ITextStyle_I.SetRange(int Start_Position_In, int Length_In)
        {
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                return SetRange_(Start_Position_In, Length_In);
            }
        }

        ITextStyle_I ITextStyle_I.SetEnabled(bool Enabled_In)
        {
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                return SetEnabled_(Enabled_In);
            }
        }

        ITextStyle_I ITextStyle_I.Apply(TextLayout Input_In)
        {
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                return Apply_(Input_In);
            }
        }

        ITextStyle_I ITextStyle_I.GetIsDirty(out bool IsDirty_Out)
        {
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                return GetIsDirty_(out IsDirty_Out);
            }
        }

        ITextStyle_I ITextStyle_I.Update()
        {
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                return Update_();
            }
        }

        void IDisposable.Dispose()
        {
            using (__GetAppHost__().MakeCurrentIfNone())
            {
                Dispose();
            }
        }

        public Typography_C()
        {
        }

        public Typography_C(NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// Copies field values. Both caches and the Factory are shared by reference with the
        /// source, so both instances point at the same cache objects.
        /// </summary>
        public Typography_C(Typography_C other) : base(other)
        {
            FontFeatureTag = other.FontFeatureTag;
            Factory = other.Factory;
            Enabled = other.Enabled;
            IsDirty = other.IsDirty;
            TextRange = other.TextRange;
            __cache_SV18raIlLFINKyNazXJGfm = other.__cache_SV18raIlLFINKyNazXJGfm;
            __cache_HbUFYWRKgaAOC7hO3FbeNZ = other.__cache_HbUFYWRKgaAOC7hO3FbeNZ;
        }

        /// <summary>
        /// Each field takes the value stored under its name in values, or keeps its current value
        /// when the key is absent. __WITH__ then writes these into this instance and returns it
        /// rather than a new one.
        /// </summary>
        protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            return __WITH__(
                CompilationHelper.GetValueOrExisting<FontFeatureTag>(values, "FontFeatureTag", ref FontFeatureTag),
                CompilationHelper.GetValueOrExisting<Factory>(values, "Factory", ref Factory),
                CompilationHelper.GetValueOrExisting<bool>(values, "Enabled", ref Enabled),
                CompilationHelper.GetValueOrExisting<bool>(values, "IsDirty", ref IsDirty),
                CompilationHelper.GetValueOrExisting<TextRange>(values, "TextRange", ref TextRange),
                CompilationHelper.GetValueOrExisting<CacheManager<(int, int), ValueTuple<TextRange>>>(values, "__cache_SV18raIlLFINKyNazXJGfm", ref __cache_SV18raIlLFINKyNazXJGfm),
                CompilationHelper.GetValueOrExisting<CacheManager<(FontFeatureTag, TextRange, bool), ValueTuple>>(values, "__cache_HbUFYWRKgaAOC7hO3FbeNZ", ref __cache_HbUFYWRKgaAOC7hO3FbeNZ));
        }

        internal Typography_C __WITH__(FontFeatureTag FontFeatureTag, Factory Factory, bool Enabled, bool IsDirty, TextRange TextRange, CacheManager<(int, int), ValueTuple<TextRange>> __cache_SV18raIlLFINKyNazXJGfm, CacheManager<(FontFeatureTag, TextRange, bool), ValueTuple> __cache_HbUFYWRKgaAOC7hO3FbeNZ)
        {
            this.FontFeatureTag = FontFeatureTag;
            this.Factory = Factory;
            this.Enabled = Enabled;
            this.IsDirty = IsDirty;
            this.TextRange = TextRange;
            this.__cache_SV18raIlLFINKyNazXJGfm = __cache_SV18raIlLFINKyNazXJGfm;
            this.__cache_HbUFYWRKgaAOC7hO3FbeNZ = __cache_HbUFYWRKgaAOC7hO3FbeNZ;
            return this;
        }

        /// <summary>
        /// Maps a field name to its current value; any other key returns null.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            if (key == "FontFeatureTag")
            {
                return FontFeatureTag;
            }
            if (key == "Factory")
            {
                return Factory;
            }
            if (key == "Enabled")
            {
                return Enabled;
            }
            if (key == "IsDirty")
            {
                return IsDirty;
            }
            if (key == "TextRange")
            {
                return TextRange;
            }
            if (key == "__cache_SV18raIlLFINKyNazXJGfm")
            {
                return __cache_SV18raIlLFINKyNazXJGfm;
            }
            if (key == "__cache_HbUFYWRKgaAOC7hO3FbeNZ")
            {
                return __cache_HbUFYWRKgaAOC7hO3FbeNZ;
            }
            return null;
        }
    }
}
