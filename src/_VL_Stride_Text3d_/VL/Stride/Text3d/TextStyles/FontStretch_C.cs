/*
 * Holds a DirectWrite font stretch, a text range and an enabled flag, and writes that stretch onto
 * a SharpDX TextLayout when applied. An instance comes from Create (enabled) or CreateDefault
 * (disabled). SetValue, SetRange_ and SetEnabled_ then set it up, and Apply_ pushes the stretch
 * into a layout over the stored range, but only while enabled. SetRange_ and Update_ each keep
 * their own CacheManager field keyed by their inputs. SetRange_ reuses the previous range when its
 * two integers are reported unchanged, and Update_ records in IsDirty whether stretch, range or
 * flag changed since its last call. The ITextStyle_I members reach these methods after making the
 * app host current, and Dispose releases both caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
#pragma warning disable 1591

#pragma warning disable 105

namespace _VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles
{
    /// <summary>
    /// Mutable style object. Every setter writes into this same instance and returns it, so calls
    /// can be chained. The caches are reference-type fields that survive between calls and hold the
    /// change-detection state for SetRange_ and Update_.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "<Pending>")]
    [System.Serializable()]
    [global::VL.AppServices.CompilerServices.ElementAttribute(TracingId = 470341u, DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "S7oJwmHe7scOB7ALGhD3aV", Name = "FontStretch")]
    [global::VL.Core.CompilerServices.NameAttribute("FontStretch")]
    [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
    public sealed class FontStretch_C : global::VL.Core.PatchedObject<FontStretch_C>, IDisposable, global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I
    {
        /// <summary>
        /// Leaves every field at its CLR default (Enabled false, FontStretch default, caches null).
        /// Unlike __Create__ and __CreateDefault__, it assigns nothing itself.
        /// </summary>
        public FontStretch_C() {}
        
        /// <summary>
        /// Passes the node context and identity to the base. Field values are set afterwards by
        /// __Create__ or __CreateDefault__, as Create and CreateDefault do.
        /// </summary>
        public FontStretch_C(global::VL.Core.NodeContext context, uint identity) : base(context, identity) {}
        
        /// <summary>
        /// Copies every field from other. The two caches are reference types, so the copy shares
        /// the same cache objects as the source rather than owning fresh ones.
        /// </summary>
        public FontStretch_C(FontStretch_C other) : base(other)
        {
            this.FontStretch = other.FontStretch;
            this.Enabled = other.Enabled;
            this.IsDirty = other.IsDirty;
            this.TextRange = other.TextRange;
            // Sharing the cache means a later SetRange_ or Update_ on either object compares
            // against inputs stored by the other.
            this.__cache_R6Jk1LukX25NhT6bpnKzOF = other.__cache_R6Jk1LukX25NhT6bpnKzOF;
            this.__cache_MBBhiEu7XejPo2ejOTVeg7 = other.__cache_MBBhiEu7XejPo2ejOTVeg7;
        }
        
        /// <summary>
        /// Builds a change from a name-to-value map. Each field takes the map's entry under its
        /// name, or keeps its current value when the map has no such key, and the result goes
        /// through __WITH__.
        /// </summary>
        protected override global::VL.Core.IVLObject __With__(global::System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            return __WITH__(
                global::VL.AppServices.CompilationHelper.GetValueOrExisting<global::SharpDX.DirectWrite.FontStretch>(values, nameof(FontStretch), FontStretch),
                global::VL.AppServices.CompilationHelper.GetValueOrExisting<bool>(values, nameof(Enabled), Enabled),
                global::VL.AppServices.CompilationHelper.GetValueOrExisting<bool>(values, nameof(IsDirty), IsDirty),
                global::VL.AppServices.CompilationHelper.GetValueOrExisting<global::SharpDX.DirectWrite.TextRange>(values, nameof(TextRange), TextRange),
                global::VL.AppServices.CompilationHelper.GetValueOrExisting<global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<int, int>, global::System.ValueTuple<global::SharpDX.DirectWrite.TextRange>>>(values, "__cache_R6Jk1LukX25NhT6bpnKzOF", __cache_R6Jk1LukX25NhT6bpnKzOF),
                global::VL.AppServices.CompilationHelper.GetValueOrExisting<global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<global::SharpDX.DirectWrite.FontStretch, global::SharpDX.DirectWrite.TextRange, bool>, global::System.ValueTuple>>(values, "__cache_MBBhiEu7XejPo2ejOTVeg7", __cache_MBBhiEu7XejPo2ejOTVeg7)
            );
        }
        
        /// <summary>
        /// Overwrites all six fields on this instance and returns it. No new object is made, so
        /// anyone holding a reference sees the change.
        /// </summary>
        internal FontStretch_C __WITH__(global::SharpDX.DirectWrite.FontStretch FontStretch, bool Enabled, bool IsDirty, global::SharpDX.DirectWrite.TextRange TextRange, global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<int, int>, global::System.ValueTuple<global::SharpDX.DirectWrite.TextRange>> __cache_R6Jk1LukX25NhT6bpnKzOF, global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<global::SharpDX.DirectWrite.FontStretch, global::SharpDX.DirectWrite.TextRange, bool>, global::System.ValueTuple> __cache_MBBhiEu7XejPo2ejOTVeg7)
        {
            var result = this;
            result.FontStretch = FontStretch;
            result.Enabled = Enabled;
            result.IsDirty = IsDirty;
            result.TextRange = TextRange;
            result.__cache_R6Jk1LukX25NhT6bpnKzOF = __cache_R6Jk1LukX25NhT6bpnKzOF;
            result.__cache_MBBhiEu7XejPo2ejOTVeg7 = __cache_MBBhiEu7XejPo2ejOTVeg7;
            return result;
        }
        
        /// <summary>
        /// Looks up a field by its exact name, matched case-sensitively with ==, and boxes the
        /// value types.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            if (key == nameof(FontStretch)) return FontStretch;
            if (key == nameof(Enabled)) return Enabled;
            if (key == nameof(IsDirty)) return IsDirty;
            if (key == nameof(TextRange)) return TextRange;
            if (key == "__cache_R6Jk1LukX25NhT6bpnKzOF") return __cache_R6Jk1LukX25NhT6bpnKzOF;
            if (key == "__cache_MBBhiEu7XejPo2ejOTVeg7") return __cache_MBBhiEu7XejPo2ejOTVeg7;
            // Unknown keys, including null, fall through to null rather than throwing.
            return null;
        }
        
        /// <summary>
        /// Per-thread marker for the instance CreateDefault is building. A non-null value means
        /// CreateDefault was re-entered on the same thread during construction.
        /// </summary>
        [global::VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated = true)]
        [System.ThreadStatic]
        public static FontStretch_C __instanceBeingConstructed__;
        
        /// <summary>
        /// Builds an enabled instance: the context is tagged with this definition's ids and marked
        /// mutable, a fresh identity is drawn, and __Create__ fills the fields.
        /// </summary>
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "QwOSKlRwfR6OP7yypFn5zv", Name = "Create")]
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public static FontStretch_C Create(global::VL.Core.NodeContext Node_Context)
        {
            // Marking the context mutable matters later: SetRange_ and Update_ pass nc.IsImmutable
            // into their cache updates.
            Node_Context = Node_Context
                    .WithDefinitionId("CZ8gAr2NmdROSWWoz2vu5O", "S7oJwmHe7scOB7ALGhD3aV")
                    .WithIsImmutable(false);
            var result = new FontStretch_C(Node_Context, global::VL.Core.PatchedObject.NewIdentity());
            return result.__Create__(Node_Context);
        }
            
        
        /// <summary>
        /// Builds a default, disabled instance on the current root context. A guard prevents
        /// endless recursion if building the default asks for another default on the same thread.
        /// </summary>
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal | global::VL.Core.SymbolSmell.Hidden)]
        
        
        [global::VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public static FontStretch_C CreateDefault()
        {
            // Re-entry on this thread hands the half-built instance to ReportRecursive instead of
            // starting another construction.
            if (__instanceBeingConstructed__ is not null)
                return global::VL.AppServices.CompilationHelper.ReportRecursive<global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontStretch_C>(__instanceBeingConstructed__);
            // The assignment marks this thread as busy before __CreateDefault__ runs, so any
            // nested CreateDefault call sees the marker.
            try
            {
                return (__instanceBeingConstructed__ = 
                    new FontStretch_C(global::VL.Core.NodeContext.CurrentRoot
                    .WithDefinitionId("CZ8gAr2NmdROSWWoz2vu5O", "S7oJwmHe7scOB7ALGhD3aV")
                    .WithIsImmutable(false), global::VL.Core.PatchedObject.NewIdentity())
                    ).__CreateDefault__();
            }
            finally
            {
                // Cleared in finally so that the next call on this thread starts normally, even if
                // construction threw.
                __instanceBeingConstructed__ = null;
            }
        }
        
        /// <summary>
        /// Stores a text range built from the two integers, with negatives clamped to 0. For
        /// example (-3, 5) gives start 0, length 5, and (7, -2) gives start 7, length 0. Clamping
        /// happens after the cache comparison, so (-3, 5) and (-1, 5) count as different inputs
        /// even though both yield the range (0, 5).
        /// </summary>
        [global::VL.Core.CompilerServices.NameAttribute("SetRange")]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "N4a8ikOtlE8Ot6EqABhHtI", Name = "SetRange")]
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        public FontStretch_C SetRange_
        (
            int Start_Position_In,
            int Length_In
        )
        {

            var nc = this.__GetContext__();
            // This static flag is initialised to true, so stale outputs are handed to the cache
            // for disposal whenever the range is recomputed.
            var dispose = __slot_JI4C1VSoIPCMbDcGEYEKNJ;
            
            var forceUpdate = 0;
            // The cache is created lazily, seeded with a default TextRange as its first outputs.
            // It is stored back only at the end of the method.
            var __cache_R6Jk1LukX25NhT6bpnKzOF = this.__cache_R6Jk1LukX25NhT6bpnKzOF ?? new global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<int, int>, global::System.ValueTuple<global::SharpDX.DirectWrite.TextRange>>(
                		    global::System.ValueTuple.Create(default(global::SharpDX.DirectWrite.TextRange)));
            // The raw, unclamped inputs form the cache key.
            var __inputs__R6Jk1LukX25NhT6bpnKzOF = global::System.ValueTuple.Create(Start_Position_In, Length_In);
        
            var __result__R6Jk1LukX25NhT6bpnKzOF = __cache_R6Jk1LukX25NhT6bpnKzOF.Outputs;
            // forceUpdate is always 0 here, so recomputation depends only on the cache reporting
            // changed inputs. Otherwise the previous range in Outputs is reused.
            if (forceUpdate != 0 || __cache_R6Jk1LukX25NhT6bpnKzOF.InputsChanged(__inputs__R6Jk1LukX25NhT6bpnKzOF))
            {
                // Runs before the new range is built, so the outgoing outputs are released first.
                if (dispose)
                    __cache_R6Jk1LukX25NhT6bpnKzOF.DisposeOutputs();
                // Math.Max(0, x) keeps start and length non-negative. Positive values pass through
                // unchanged and are not checked against any text length.
                var startPosition = global::System.Math.Max(0, Start_Position_In);
                var length = global::System.Math.Max(0, Length_In);
                __result__R6Jk1LukX25NhT6bpnKzOF = global::System.ValueTuple.Create(new global::SharpDX.DirectWrite.TextRange(startPosition, length));
                // Update may return a different cache object, so the returned one replaces the
                // local variable.
                __cache_R6Jk1LukX25NhT6bpnKzOF = __cache_R6Jk1LukX25NhT6bpnKzOF.Update(__inputs__R6Jk1LukX25NhT6bpnKzOF, nc.IsImmutable, dispose, null, __result__R6Jk1LukX25NhT6bpnKzOF);
            }
            else
            {
                // With unchanged inputs the cache is still updated, without new outputs, and the
                // earlier range stays in use.
                __cache_R6Jk1LukX25NhT6bpnKzOF.Update(__inputs__R6Jk1LukX25NhT6bpnKzOF, nc.IsImmutable, dispose);
            }
            // Writing back here keeps the lazily created cache, so the next call compares against
            // these inputs.
            this.__cache_R6Jk1LukX25NhT6bpnKzOF = __cache_R6Jk1LukX25NhT6bpnKzOF;
            this.TextRange = __result__R6Jk1LukX25NhT6bpnKzOF.Item1;
            
            return this;
        }
        
        /// <summary>
        /// Static flag read as SetRange_'s dispose argument. Being static and public, a change to
        /// it affects every instance.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470377u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "JI4C1VSoIPCMbDcGEYEKNJ", 
                Name = "__slot_JI4C1VSoIPCMbDcGEYEKNJ", 
                IsAutoGenerated = true
            )
        ]
        public static bool __slot_JI4C1VSoIPCMbDcGEYEKNJ = true;
        
        /// <summary>
        /// The stretch that Apply_ writes to the layout. It is set by SetValue and reset by
        /// __Create__ and __CreateDefault__.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470379u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "RlNaAKj0QLIOCctisjwdZf", 
                Name = "FontStretch"
            )
        ]
        public global::SharpDX.DirectWrite.FontStretch FontStretch;
        
        /// <summary>
        /// Gates Apply_. When false, the layout is left untouched. __Create__ sets it to the flag
        /// read from __slot_TAecLdy5XGCPLisSYvyvqT, __CreateDefault__ sets it to false, and
        /// SetEnabled_ can change it.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470381u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "TGa2oNNoEmaPjPoQKq6SJJ", 
                Name = "Enabled"
            )
        ]
        public bool Enabled;
        
        /// <summary>
        /// Result of the most recent Update_: true when its cache reported that stretch, range or
        /// Enabled changed. GetIsDirty_ only reads it back.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470384u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "S3gg9MzZPYNNLdQPuCTopW", 
                Name = "IsDirty"
            )
        ]
        public bool IsDirty;
        /// <summary>
        /// The range Apply_ targets. It starts as default(TextRange) and is replaced only by
        /// SetRange_.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470398u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "EEsDJ8w61QoL2XjruByMu5", 
                Name = "TextRange"
            )
        ]
        public global::SharpDX.DirectWrite.TextRange TextRange;
        
        /// <summary>
        /// SetRange_'s cache, keyed by the raw (start, length) pair and holding the clamped range
        /// as output. It is null until the first SetRange_ call.
        /// </summary>
        [global::VL.AppServices.CompilerServices.ElementAttribute(TracingId = 470355u, DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "R6Jk1LukX25NhT6bpnKzOF", Name = "Cache", IsManaged = true, IsAutoGenerated = true)]
        
        public global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<int, int>, global::System.ValueTuple<global::SharpDX.DirectWrite.TextRange>> __cache_R6Jk1LukX25NhT6bpnKzOF;
        
        /// <summary>
        /// Stores the given stretch. An input equal to the deserialised "Undefined" value is
        /// replaced with __v_HLsuZIqgBu9Mnx1JpDZT7B, so that sentinel is never kept as FontStretch.
        /// </summary>
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        
        
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "MphpZyV2sWnLTNLwWFLN6x", Name = "SetValue")]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        public FontStretch_C SetValue
        (
            SharpDX.DirectWrite.FontStretch Font_Stretch_In
        )
        {
        
        // Compared against a static value that is deserialised once when the type is initialised,
        // not on each call.
        var isUndefined = Font_Stretch_In == __slot_AXIBNDeShImNYYQ3ywgqAW;
        
        this.FontStretch = isUndefined ? __v_HLsuZIqgBu9Mnx1JpDZT7B : Font_Stretch_In;
        return this;
        }
        
        /// <summary>
        /// Static flag that __Create__ copies into Enabled. It is initialised to true, so Create
        /// yields an enabled style.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470400u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "TAecLdy5XGCPLisSYvyvqT", 
                Name = "__slot_TAecLdy5XGCPLisSYvyvqT", 
                IsAutoGenerated = true
            )
        ]
        public static bool __slot_TAecLdy5XGCPLisSYvyvqT = true;
        
        /// <summary>
        /// Sentinel stretch deserialised from "Undefined". SetValue treats an input equal to it as
        /// "use the default stretch".
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470405u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "AXIBNDeShImNYYQ3ywgqAW", 
                Name = "__slot_AXIBNDeShImNYYQ3ywgqAW", 
                IsAutoGenerated = true
            )
        ]
        public static SharpDX.DirectWrite.FontStretch __slot_AXIBNDeShImNYYQ3ywgqAW = 
            global::VL.AppServices.CompilationHelper.Deserialize<global::SharpDX.DirectWrite.FontStretch>("Undefined", false, "CZ8gAr2NmdROSWWoz2vu5O", "AXIBNDeShImNYYQ3ywgqAW");
        
        /// <summary>
        /// Sets the flag that decides whether Apply_ touches the layout. It takes effect only on
        /// the next Apply_ call, and only changes IsDirty on the next Update_.
        /// </summary>
        [global::VL.Core.CompilerServices.NameAttribute("SetEnabled")]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "OY2ZS3Tp3J3MTq3DvO1gfR", Name = "SetEnabled")]
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        public FontStretch_C SetEnabled_(
            [global::VL.AppServices.CompilerServices.SerializedDefaultValueAttribute("True", false)]
            bool Enabled_In
        )
        {
        
        this.Enabled = Enabled_In;
        return this;
        }
        
        /// <summary>
        /// Writes FontStretch over TextRange into the given layout when Enabled is true. Otherwise
        /// it does nothing to the layout. It returns this either way, and nothing here updates
        /// IsDirty.
        /// </summary>
        [global::VL.Core.CompilerServices.NameAttribute("Apply")]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "EaNC2cRTYF4NqzpF60sPSR", Name = "Apply")]
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        public FontStretch_C Apply_(
            SharpDX.DirectWrite.TextLayout Input_In
        )
        {
        
        // Both fields are read once into locals, so the layout call gets the values as they stood
        // on entry.
        var SharpDX_DirectWrite_FontStretch = FontStretch;
        var SharpDX_DirectWrite_TextRange = TextRange;
        
        if (Enabled)
        {
            Input_In.SetFontStretch(SharpDX_DirectWrite_FontStretch, SharpDX_DirectWrite_TextRange);
        }
        
        return this;
        }
        
        /// <summary>
        /// Fallback stretch for SetValue, built once from the enum's CreateDefault, the same call
        /// __Create__ and __CreateDefault__ use for FontStretch.
        /// </summary>
        [
            global::VL.AppServices.CompilerServices.ElementAttribute(
                TracingId = 470409u, 
                DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", 
                PersistentId = "HLsuZIqgBu9Mnx1JpDZT7B", 
                Name = "Input 2", 
                IsAutoGenerated = true
            )
        ]
        public static SharpDX.DirectWrite.FontStretch __v_HLsuZIqgBu9Mnx1JpDZT7B = 
            global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontStretch._Operations_.CreateDefault();
        
        /// <summary>
        /// Reports IsDirty as last set by Update_. Without an Update_ call it returns whatever the
        /// constructor or copy left there.
        /// </summary>
        [global::VL.Core.CompilerServices.NameAttribute("GetIsDirty")]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "Nn7ZhMTWz87NKHVD9Jjmzv", Name = "GetIsDirty")]
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        public FontStretch_C GetIsDirty_(
            out bool IsDirty_Out
        )
        {
        
        IsDirty_Out = IsDirty;
        return this;
        }
        
        /// <summary>
        /// Detects changes: the current (FontStretch, TextRange, Enabled) triple is compared
        /// against the one stored on the previous call, and IsDirty records the result. The cache
        /// holds no real output, only the inputs.
        /// </summary>
        [global::VL.Core.CompilerServices.NameAttribute("Update")]
        [global::VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "JMI1O2lCJfkLC2DxNW7wie", Name = "Update")]
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        public FontStretch_C Update_()
        {

            var nc = this.__GetContext__();
            var Enabled = this.Enabled;
            var FontStretch = this.FontStretch;
            var TextRange = this.TextRange;
            
            var forceUpdate = 0;
            // Unlike SetRange_, this cache never disposes outputs, since its outputs are an empty
            // tuple.
            var dispose = false;
            // The cache is created lazily and stored in the field straight away, so the first
            // comparison's state is kept even on the unchanged branch.
            var __cache_MBBhiEu7XejPo2ejOTVeg7 = this.__cache_MBBhiEu7XejPo2ejOTVeg7 ?? (this.__cache_MBBhiEu7XejPo2ejOTVeg7 = new global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<SharpDX.DirectWrite.FontStretch, SharpDX.DirectWrite.TextRange, bool>, global::System.ValueTuple>(
                		    global::System.ValueTuple.Create()));
            // Field order in the key is stretch, range, flag. Changing any one of them makes the
            // next comparison differ.
            var __inputs__MBBhiEu7XejPo2ejOTVeg7 = global::System.ValueTuple.Create(FontStretch, TextRange, Enabled);
        
            var __result__MBBhiEu7XejPo2ejOTVeg7 = __cache_MBBhiEu7XejPo2ejOTVeg7.Outputs;
            // forceUpdate is fixed at 0, so changed comes only from the cache comparison.
            var changed = forceUpdate != 0 || __cache_MBBhiEu7XejPo2ejOTVeg7.InputsChanged(__inputs__MBBhiEu7XejPo2ejOTVeg7);
            if (changed)
            {
                if (dispose)
                    __cache_MBBhiEu7XejPo2ejOTVeg7.DisposeOutputs();
                __result__MBBhiEu7XejPo2ejOTVeg7 = global::System.ValueTuple.Create();
                this.__cache_MBBhiEu7XejPo2ejOTVeg7 = __cache_MBBhiEu7XejPo2ejOTVeg7 = __cache_MBBhiEu7XejPo2ejOTVeg7.Update(__inputs__MBBhiEu7XejPo2ejOTVeg7, nc.IsImmutable, dispose, null, __result__MBBhiEu7XejPo2ejOTVeg7);
            }
            else
            {
                __cache_MBBhiEu7XejPo2ejOTVeg7.Update(__inputs__MBBhiEu7XejPo2ejOTVeg7, nc.IsImmutable, dispose);
            }
            // Set on every call, so IsDirty is true only for the Update_ call that first sees a
            // change. The next call with the same values reports false again.
            this.IsDirty = changed;
            
            return this;
        }
        
        /// <summary>
        /// Update_'s change-detection cache: keyed by the stretch, range and flag triple, with an
        /// empty output. It is null until Update_ first runs.
        /// </summary>
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        
        
        [global::VL.AppServices.CompilerServices.ElementAttribute(TracingId = 470385u, DocumentId = "CZ8gAr2NmdROSWWoz2vu5O", PersistentId = "MBBhiEu7XejPo2ejOTVeg7", Name = "Cache", IsManaged = true, IsAutoGenerated = true)]
        
        public global::VL.AppServices.CompilerServices.Intrinsics.CacheManager<global::System.ValueTuple<SharpDX.DirectWrite.FontStretch, SharpDX.DirectWrite.TextRange, bool>, global::System.ValueTuple> __cache_MBBhiEu7XejPo2ejOTVeg7;
        
        /// <summary>
        /// Initialises a newly made instance for Create: enabled according to the static slot,
        /// default stretch, clean dirty flag, empty range and no caches. The first SetRange_ and
        /// Update_ calls then create their caches.
        /// </summary>
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal)]
        public FontStretch_C __Create__(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted, so
            // deeply nested creation fails early rather than overflowing.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            
            // Input Enabled
            var input1 = __slot_TAecLdy5XGCPLisSYvyvqT;
            this.Enabled = input1;
            
            // FontStretch gets the same enum default as __v_HLsuZIqgBu9Mnx1JpDZT7B.
            this.FontStretch = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontStretch._Operations_.CreateDefault();
            
            this.IsDirty = false;
            this.TextRange = default(global::SharpDX.DirectWrite.TextRange);
            // Dropping both caches makes the next SetRange_ and Update_ build fresh ones, with no
            // prior inputs to compare against.
            this.__cache_R6Jk1LukX25NhT6bpnKzOF = null;
            this.__cache_MBBhiEu7XejPo2ejOTVeg7 = null;
            
            return this;
        }
            
        /// <summary>
        /// Same resets as __Create__, except that Enabled is forced to false rather than read from
        /// the static slot.
        /// </summary>
        [global::VL.Core.CompilerServices.SmellAttribute(global::VL.Core.SymbolSmell.Internal | global::VL.Core.SymbolSmell.Hidden)]
        public FontStretch_C __CreateDefault__()
        {
            
            this.FontStretch = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontStretch._Operations_.CreateDefault();
        
            
            // A default instance does nothing in Apply_ until SetEnabled_(true) is called.
            this.Enabled = false;
            
            this.IsDirty = false;
            this.TextRange = default(global::SharpDX.DirectWrite.TextRange);
            this.__cache_R6Jk1LukX25NhT6bpnKzOF = null;
            this.__cache_MBBhiEu7XejPo2ejOTVeg7 = null;
            
            return this;
        }
        
    /// <summary>
    /// Releases both caches. The try block is empty, so the finally block always runs the
    /// disposals.
    /// </summary>
    public void Dispose()
    {
        try
        {
        }
        finally
        {
            // The Update_ cache is released first, then the SetRange_ cache. A field that was
            // never created is still null here.
            global::VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(__cache_MBBhiEu7XejPo2ejOTVeg7);
            global::VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(__cache_R6Jk1LukX25NhT6bpnKzOF);
        }
    }
        /// <summary>
        /// The ITextStyle_I entry points make the instance's app host current when none is, call
        /// the matching method, and end that scope on return.
        /// </summary>
        global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I.SetRange(int Start_Position_In, int Length_In)
        {
            using (var ____appHost____ = base.__GetAppHost__().MakeCurrentIfNone())
            {
                return this.SetRange_(Start_Position_In, Length_In);
            }
        }
        global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I.SetEnabled(bool Enabled_In)
        {
            using (var ____appHost____ = base.__GetAppHost__().MakeCurrentIfNone())
            {
                return this.SetEnabled_(Enabled_In);
            }
        }
        global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I.Apply(SharpDX.DirectWrite.TextLayout Input_In)
        {
            using (var ____appHost____ = base.__GetAppHost__().MakeCurrentIfNone())
            {
                return this.Apply_(Input_In);
            }
        }
        global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I.GetIsDirty(out bool IsDirty_Out)
        {
            using (var ____appHost____ = base.__GetAppHost__().MakeCurrentIfNone())
            {
                return this.GetIsDirty_(out IsDirty_Out);
            }
        }
        global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I.Update()
        {
            using (var ____appHost____ = base.__GetAppHost__().MakeCurrentIfNone())
            {
                return this.Update_();
            }
        }
        /// <summary>
        /// IDisposable routes through the same app-host scope before calling the public Dispose.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            using (var ____appHost____ = base.__GetAppHost__().MakeCurrentIfNone())
            {
                this.Dispose();
            }
        }
    }
}
