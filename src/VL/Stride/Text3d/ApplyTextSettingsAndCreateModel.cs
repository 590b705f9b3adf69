/*
 * Keeps a VL Text3d node's 3D text model in step with its inputs, rebuilding the model only when
 * those inputs change. Update packs the seven inputs into a tuple and asks the cache whether they
 * differ from the last call. If they do, it writes the settings into the Text3d, creates a new
 * Model and has the Text3d generate geometry into it, using the ServiceRegistry from the services
 * node. If they don't, it returns the cached model. The cache and services fields are threaded
 * through __WITH__, which changes this instance in place or returns a changed copy when the
 * context is immutable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SharpDX.DirectWrite;
using Stride.Core;
using Stride.Rendering;
using VL.AppServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Text;
using Services = _VL_Stride_Text3d_.VL.Stride.Text3d.Services_J2Y9DKykLx6O4KJvQyalPn;
using ModelCache = VL.AppServices.CompilerServices.Intrinsics.CacheManager<System.ValueTuple<VL.Stride.Text3d.Text3d, string, VL.Lib.Text.FontList, int, SharpDX.DirectWrite.TextAlignment, SharpDX.DirectWrite.ParagraphAlignment, float>, System.ValueTuple<Stride.Rendering.Model>>;

namespace VL.Stride.Text3d
{
	[Serializable]
	[Name("ApplyTextSettingsAndCreateModel")]
	public sealed class ApplyTextSettingsAndCreateModel : PatchedObject<ApplyTextSettingsAndCreateModel>, IDisposable
	{
		/// <summary>
		/// DocumentId is shared with Text3dApplication; together with DefinitionId it tags the node
		/// context, and ServicesId names the sub-context given to the services node.
		/// </summary>
		const string DocumentId = "CZ8gAr2NmdROSWWoz2vu5O";
		const string DefinitionId = "EDp4b5Tt355LFOepPWftDt";
		const string ServicesId = "I5QkYTTLjFPMuLLxbCD3Ue";

		/// <summary>
		/// Set only while CreateDefault runs on this thread, so a nested CreateDefault on the same
		/// thread is reported as recursion instead of recursing.
		/// </summary>
		[ThreadStatic]
		public static ApplyTextSettingsAndCreateModel __instanceBeingConstructed__;

		/// <summary>
		/// Read once per Update; when true, the previous outputs are disposed before a new model
		/// replaces them.
		/// </summary>
		public static bool DisposeReplacedModels = true;
		/// <summary>
		/// Used when Font_In can't be resolved to a font name.
		/// </summary>
		public static string FallbackFont = "Arial";
		/// <summary>
		/// Lower bound for the font size: FontSize_In 0 or -5 becomes 1, while 32 stays 32.
		/// </summary>
		public static int MinimumFontSize = 1;

		/// <summary>
		/// Null until the first Update; holds the last inputs and the model built from them.
		/// </summary>
		public ModelCache __cache_ByaOQf3oG5RLbuwx6cibJ3;
		/// <summary>
		/// Created by __Create__ or __CreateDefault__, so one of them must run before Update, which
		/// calls it on every pass.
		/// </summary>
		public Services __p_I5QkYTTLjFPMuLLxbCD3Ue;

		[CreateNew]
		public static ApplyTextSettingsAndCreateModel Create(NodeContext Node_Context)
		{
			Node_Context = Node_Context.WithDefinitionId(DocumentId, DefinitionId);
			var node = new ApplyTextSettingsAndCreateModel(Node_Context, PatchedObject.NewIdentity());
			return node.__Create__(Node_Context);
		}

		[CreateDefault]
		public static ApplyTextSettingsAndCreateModel CreateDefault()
		{
			if (__instanceBeingConstructed__ != null)
				return CompilationHelper.ReportRecursive<ApplyTextSettingsAndCreateModel>(__instanceBeingConstructed__);
			try
			{
				// The finally below clears the guard even if construction throws, so later calls
				// on this thread aren't misreported as recursive.
				__instanceBeingConstructed__ = new ApplyTextSettingsAndCreateModel(NodeContext.CurrentRoot.WithDefinitionId(DocumentId, DefinitionId), PatchedObject.NewIdentity());
				return __instanceBeingConstructed__.__CreateDefault__();
			}
			finally
			{
				__instanceBeingConstructed__ = null;
			}
		}

		public ApplyTextSettingsAndCreateModel Update(
			Text3d Input_In,
			[VL.AppServices.CompilerServices.SerializedDefaultValue("vvvv", false)] string Text_In,
			[VL.AppServices.CompilerServices.SerializedDefaultValue("Arial", false)] FontList Font_In,
			[VL.AppServices.CompilerServices.SerializedDefaultValue("32", false)] int FontSize_In,
			TextAlignment Text_Alignment_In,
			ParagraphAlignment Paragraph_Alignment_In,
			[VL.AppServices.CompilerServices.SerializedDefaultValue("1", false)] float Extrude_Amount_In,
			out Model Output_Out)
		{
			var context = __GetContext__();
			var disposeReplaced = DisposeReplacedModels;
			// With no cache yet, a new one starts with a null model as its output.
			var cache = __cache_ByaOQf3oG5RLbuwx6cibJ3 ?? new ModelCache(ValueTuple.Create<Model>(null));
			var inputs = new ValueTuple<Text3d, string, FontList, int, TextAlignment, ParagraphAlignment, float>(Input_In, Text_In, Font_In, FontSize_In, Text_Alignment_In, Paragraph_Alignment_In, Extrude_Amount_In);
			var outputs = cache.Outputs;
			// The Text3d instance is part of the tuple, so passing a different Text3d also counts
			// as a change.
			var inputsChanged = cache.InputsChanged(inputs);

			if (inputsChanged)
			{
				if (disposeReplaced)
					cache.DisposeOutputs();

				// The text shape can't be built from an empty string
				Input_In.Text = Text_In == "" ? " " : Text_In;

				// fontFound is false when the FontList has no usable entry, which selects
				// FallbackFont.
				_CoreLibBasics_.Text.FontList._Operations_.TryGetValue(Font_In, out string fontName, out bool fontFound);
				Input_In.Font = fontFound ? fontName : FallbackFont;
				Input_In.FontSize = Math.Max(MinimumFontSize, FontSize_In);
				Input_In.HorizontalAlignment = Text_Alignment_In;
				Input_In.VerticalAlignment = Paragraph_Alignment_In;
				Input_In.ExtrudeAmount = Extrude_Amount_In;

				// Each change gets a fresh Model rather than reusing the cached one.
				outputs = ValueTuple.Create(new Model());
				// The returned cache is kept because Update may hand back a different instance.
				cache = cache.Update(inputs, context.IsImmutable, disposeReplaced, null, outputs);
			}
			else
			{
				// Here the cache's return value is discarded and outputs still holds the cached
				// model.
				cache.Update(inputs, context.IsImmutable, disposeReplaced);
			}

			var model = outputs.Item1;
			// The services node is updated on every call, not only on change, because its result
			// is stored by __WITH__.
			var services = __p_I5QkYTTLjFPMuLLxbCD3Ue.Update(out ServiceRegistry serviceRegistry);
			// Generate runs after all settings are written to Input_In and after the registry is
			// obtained; it fills the new model.
			if (inputsChanged)
				Input_In.Generate(serviceRegistry, model);

			Output_Out = model;
			return __WITH__(cache, services);
		}

		public ApplyTextSettingsAndCreateModel __Create__(NodeContext Node_Context)
		{
			RuntimeHelpers.EnsureSufficientExecutionStack();
			__p_I5QkYTTLjFPMuLLxbCD3Ue = Services.Create(Node_Context.CreateSubContext(DocumentId, ServicesId));
			__cache_ByaOQf3oG5RLbuwx6cibJ3 = null;
			return this;
		}

		public ApplyTextSettingsAndCreateModel __CreateDefault__()
		{
			__cache_ByaOQf3oG5RLbuwx6cibJ3 = null;
			__p_I5QkYTTLjFPMuLLxbCD3Ue = Services.CreateDefault();
			return this;
		}

		public void Dispose()
		{
			// Services are disposed first, then the cache; each call is shielded separately.
			CompilationHelper.ShieldedDisposeForManagedFields(__p_I5QkYTTLjFPMuLLxbCD3Ue);
			CompilationHelper.ShieldedDisposeForManagedFields(__cache_ByaOQf3oG5RLbuwx6cibJ3);
		}

		void IDisposable.Dispose()
		{
			// Makes the app host current, if none is, for the duration of Dispose.
			using (var frame = __GetAppHost__().MakeCurrentIfNone())
			{
				Dispose();
			}
		}

		public ApplyTextSettingsAndCreateModel()
		{
		}

		public ApplyTextSettingsAndCreateModel(NodeContext context, uint identity) : base(context, identity)
		{
		}

		public ApplyTextSettingsAndCreateModel(ApplyTextSettingsAndCreateModel other) : base(other)
		{
			// The copy shares the same cache and services objects; nothing is cloned.
			__cache_ByaOQf3oG5RLbuwx6cibJ3 = other.__cache_ByaOQf3oG5RLbuwx6cibJ3;
			__p_I5QkYTTLjFPMuLLxbCD3Ue = other.__p_I5QkYTTLjFPMuLLxbCD3Ue;
		}

		protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
		{
			// Keys that are absent from values keep the existing field value.
			return __WITH__(
				CompilationHelper.GetValueOrExisting<ModelCache>(values, "__cache_ByaOQf3oG5RLbuwx6cibJ3", ref __cache_ByaOQf3oG5RLbuwx6cibJ3),
				CompilationHelper.GetValueOrExisting<Services>(values, "__p_I5QkYTTLjFPMuLLxbCD3Ue", ref __p_I5QkYTTLjFPMuLLxbCD3Ue));
		}

		internal ApplyTextSettingsAndCreateModel __WITH__(ModelCache cache, Services services)
		{
			// In an immutable context, identical values return this and different values return a
			// modified copy; otherwise the fields are overwritten in place.
			if (__GetContext__().IsImmutable)
			{
				if (EqualityComparer<ModelCache>.Default.Equals(cache, __cache_ByaOQf3oG5RLbuwx6cibJ3)
					&& EqualityComparer<Services>.Default.Equals(services, __p_I5QkYTTLjFPMuLLxbCD3Ue))
					return this;

				var copy = new ApplyTextSettingsAndCreateModel(this);
				copy.__cache_ByaOQf3oG5RLbuwx6cibJ3 = cache;
				copy.__p_I5QkYTTLjFPMuLLxbCD3Ue = services;
				return copy;
			}

			__cache_ByaOQf3oG5RLbuwx6cibJ3 = cache;
			__p_I5QkYTTLjFPMuLLxbCD3Ue = services;
			return this;
		}

		protected override object __ReadProperty__(string key)
		{
			// Only the two field names are readable; any other key returns null.
			if (key == "__cache_ByaOQf3oG5RLbuwx6cibJ3")
				return __cache_ByaOQf3oG5RLbuwx6cibJ3;
			if (key == "__p_I5QkYTTLjFPMuLLxbCD3Ue")
				return __p_I5QkYTTLjFPMuLLxbCD3Ue;
			return null;
		}
	}
}
