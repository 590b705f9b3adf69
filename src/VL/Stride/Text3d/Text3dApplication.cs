/*
 * Defines the VL application node for this document, which holds no state. Update, GetMesh and
 * SetBoundingBox each return the same instance unchanged. The creation paths only set up context
 * and identity, and Dispose releases nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using VL.AppServices;
using VL.Core;
using VL.Core.CompilerServices;

namespace VL.Stride.Text3d
{
	[Serializable]
	[Name("VL.Stride.Text3dApplication")]
	[Category("VL.Stride.Text3d")]
	public sealed class Text3dApplication : PatchedObject<Text3dApplication>, IDisposable
	{
		const string DocumentId = "CZ8gAr2NmdROSWWoz2vu5O";
		const string DefinitionId = "OYPqG9wH4HNNxNPd1yZ1kk";

		/// <summary>
		/// Per-thread guard that reports a nested CreateDefault as recursion.
		/// </summary>
		[ThreadStatic]
		public static Text3dApplication __instanceBeingConstructed__;

		[CreateNew]
		public static Text3dApplication Create(NodeContext Node_Context)
		{
			Node_Context = Node_Context.WithDefinitionId(DocumentId, DefinitionId);
			var node = new Text3dApplication(Node_Context, PatchedObject.NewIdentity());
			return node.__Create__(Node_Context);
		}

		[CreateDefault]
		public static Text3dApplication CreateDefault()
		{
			if (__instanceBeingConstructed__ != null)
				return CompilationHelper.ReportRecursive<Text3dApplication>(__instanceBeingConstructed__);
			try
			{
				__instanceBeingConstructed__ = new Text3dApplication(NodeContext.CurrentRoot.WithDefinitionId(DocumentId, DefinitionId), PatchedObject.NewIdentity());
				return __instanceBeingConstructed__.__CreateDefault__();
			}
			finally
			{
				// Cleared in finally so a throw during construction doesn't leave the guard set.
				__instanceBeingConstructed__ = null;
			}
		}

		/// <summary>
		/// Has no inputs or outputs and returns the instance as is.
		/// </summary>
		public Text3dApplication Update()
		{
			return this;
		}

		public Text3dApplication GetMesh()
		{
			return this;
		}

		public Text3dApplication SetBoundingBox()
		{
			return this;
		}

		public Text3dApplication __Create__(NodeContext Node_Context)
		{
			// Throws InsufficientExecutionStackException when the stack is nearly exhausted,
			// instead of overflowing.
			RuntimeHelpers.EnsureSufficientExecutionStack();
			return this;
		}

		public Text3dApplication __CreateDefault__()
		{
			return this;
		}

		public void Dispose()
		{
		}

		void IDisposable.Dispose()
		{
			// Makes the app host current, if none is, while Dispose runs.
			using (var frame = __GetAppHost__().MakeCurrentIfNone())
			{
				Dispose();
			}
		}

		public Text3dApplication()
		{
		}

		public Text3dApplication(NodeContext context, uint identity) : base(context, identity)
		{
		}

		public Text3dApplication(Text3dApplication other) : base(other)
		{
		}

		protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
		{
			return __WITH__();
		}

		/// <summary>
		/// With no fields to replace, this returns the same instance whether or not the context is
		/// immutable.
		/// </summary>
		internal Text3dApplication __WITH__()
		{
			return this;
		}

		protected override object __ReadProperty__(string key)
		{
			// No properties exist, so every key returns null.
			return null;
		}
	}
}
