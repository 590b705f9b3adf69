/*
 * Concrete operator and default-value methods for the text types of this add-on. A struct with no
 * fields implements greater-than for int and float by forwarding to the core library's primitive
 * operations. A static class groups overloads by operation name: equality, inequality, and bitwise
 * or, and, and exclusive-or for twelve SharpDX DirectWrite enum types, plus CreateDefault
 * overloads that are told apart only by the type of their out parameter. Each method holds no
 * state and writes its single out result through a local, so the methods can be called in any
 * order and from any caller.
 */
namespace _VL_Stride_Text3d_
{
    /// <summary>
    /// The struct has no fields, so any instance, including
    /// default(__AdaptiveImplementations__CZ8gAr2NmdROSWWoz2vu5O), behaves the same. It implements
    /// the same generic interface twice, for int and for float, and gets one OperatorGreater
    /// overload per type argument.
    /// </summary>
    public struct __AdaptiveImplementations__CZ8gAr2NmdROSWWoz2vu5O : global::_CoreLibBasics_.Math.IAdaptiveOperatorGreater<int>, global::_CoreLibBasics_.Math.IAdaptiveOperatorGreater<float> 
    {
        /// <summary>
        /// Strict comparison: equal inputs give false. For example, 3 and 3 give false, and 4 and 3
        /// give true. The result comes entirely from the Integer32 operation; this method only
        /// passes it on.
        /// </summary>
        public void OperatorGreater(int Input_In, int Input_2_In, out bool Result_Out)
        {
            bool tmp;
            // The out value lands in a local first and is copied to Result_Out after the call
            // returns. Result_Out is therefore assigned only when the callee finishes without
            // throwing.
            global::_CoreLibBasics_.Primitive.Integer32._Operations_.OperatorGreater(Input_In, Input_2_In, out tmp);
            Result_Out = tmp;
        }
        
        /// <summary>
        /// This overload has the same shape as the int one but sends float inputs to the Float32
        /// operation. Any treatment of special float values such as NaN or infinities is decided
        /// there, not here.
        /// </summary>
        public void OperatorGreater(float Input_In, float Input_2_In, out bool Result_Out)
        {
            bool tmp;
            // The local-then-assign pattern matches the int overload. Any exception from the
            // Float32 operation propagates to the caller unchanged.
            global::_CoreLibBasics_.Primitive.Float32._Operations_.OperatorGreater(Input_In, Input_2_In, out tmp);
            Result_Out = tmp;
        }
        
    }
    /// <summary>
    /// The overloads use the same parameter names and out-parameter shape as the struct above. A
    /// caller picks the enum type by the static types of its arguments; mixing two different enum
    /// types matches no overload here.
    /// </summary>
    public static class __AdaptiveNodeLookup__CZ8gAr2NmdROSWWoz2vu5O
    {
        
        /// <summary>
        /// C# == on two enum values compares their underlying integer values. Two variables holding
        /// the same number are equal even if one was built with the bitwise methods below and
        /// matches no named member.
        /// </summary>
        public static void OperatorEquals(global::SharpDX.DirectWrite.WordWrapping Input_In, global::SharpDX.DirectWrite.WordWrapping Input_2_In, out bool Result_Out)
        {
            // No conversion or normalisation happens before the comparison, so flag-style
            // combinations are compared by their full bit pattern.
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.TextAlignment Input_In, global::SharpDX.DirectWrite.TextAlignment Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// This overload has the same semantics as the WordWrapping version, applied to
        /// ParagraphAlignment values.
        /// </summary>
        public static void OperatorEquals(global::SharpDX.DirectWrite.ParagraphAlignment Input_In, global::SharpDX.DirectWrite.ParagraphAlignment Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.FontStretch Input_In, global::SharpDX.DirectWrite.FontStretch Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.FontStyle Input_In, global::SharpDX.DirectWrite.FontStyle Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// FontWeight values compare by number, so a weight that falls between named members is
        /// still equal only to the identical number.
        /// </summary>
        public static void OperatorEquals(global::SharpDX.DirectWrite.FontWeight Input_In, global::SharpDX.DirectWrite.FontWeight Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.LineSpacingMethod Input_In, global::SharpDX.DirectWrite.LineSpacingMethod Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.ReadingDirection Input_In, global::SharpDX.DirectWrite.ReadingDirection Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.FlowDirection Input_In, global::SharpDX.DirectWrite.FlowDirection Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// FontFeatureTag values compare by their whole underlying value, so two tags are equal
        /// only if every bit matches.
        /// </summary>
        public static void OperatorEquals(global::SharpDX.DirectWrite.FontFeatureTag Input_In, global::SharpDX.DirectWrite.FontFeatureTag Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        public static void OperatorEquals(global::SharpDX.DirectWrite.OpticalAlignment Input_In, global::SharpDX.DirectWrite.OpticalAlignment Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// This is the last equality overload; the twelve enum types appear in the same order in
        /// each operator group that follows.
        /// </summary>
        public static void OperatorEquals(global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_In, global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In == Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// NE returns the exact negation of OperatorEquals for the same pair of inputs. For any two
        /// WordWrapping values, exactly one of the two methods reports true.
        /// </summary>
        public static void NE(global::SharpDX.DirectWrite.WordWrapping Input_In, global::SharpDX.DirectWrite.WordWrapping Input_2_In, out bool Result_Out)
        {
            // Like ==, the != operator compares underlying integer values. A value and itself
            // always give false here.
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.TextAlignment Input_In, global::SharpDX.DirectWrite.TextAlignment Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.ParagraphAlignment Input_In, global::SharpDX.DirectWrite.ParagraphAlignment Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.FontStretch Input_In, global::SharpDX.DirectWrite.FontStretch Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.FontStyle Input_In, global::SharpDX.DirectWrite.FontStyle Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.FontWeight Input_In, global::SharpDX.DirectWrite.FontWeight Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.LineSpacingMethod Input_In, global::SharpDX.DirectWrite.LineSpacingMethod Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.ReadingDirection Input_In, global::SharpDX.DirectWrite.ReadingDirection Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// This overload has the same semantics as the other NE overloads, applied to FlowDirection
        /// values.
        /// </summary>
        public static void NE(global::SharpDX.DirectWrite.FlowDirection Input_In, global::SharpDX.DirectWrite.FlowDirection Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.FontFeatureTag Input_In, global::SharpDX.DirectWrite.FontFeatureTag Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        public static void NE(global::SharpDX.DirectWrite.OpticalAlignment Input_In, global::SharpDX.DirectWrite.OpticalAlignment Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// This final NE overload closes the inequality group. Its result is false only when both
        /// VerticalGlyphOrientation inputs hold the same underlying number.
        /// </summary>
        public static void NE(global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_In, global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_2_In, out bool Result_Out)
        {
            var tmp = Input_In != Input_2_In;
            Result_Out = tmp;
        }
        
        /// <summary>
        /// The bitwise-or overloads let enum values be combined as bit flags. For example, if two
        /// values had underlying numbers 1 and 2, the result would be 3, whether or not the enum
        /// names a member with that value.
        /// </summary>
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.WordWrapping Input_In, global::SharpDX.DirectWrite.WordWrapping Input_2_In, out global::SharpDX.DirectWrite.WordWrapping Output_Out)
        {
            // C# allows | on any enum type and keeps the result in that enum type. Nothing here
            // checks that the combined value is a defined member, so callers must be ready for
            // unnamed values.
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.TextAlignment Input_In, global::SharpDX.DirectWrite.TextAlignment Input_2_In, out global::SharpDX.DirectWrite.TextAlignment Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.ParagraphAlignment Input_In, global::SharpDX.DirectWrite.ParagraphAlignment Input_2_In, out global::SharpDX.DirectWrite.ParagraphAlignment Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.FontStretch Input_In, global::SharpDX.DirectWrite.FontStretch Input_2_In, out global::SharpDX.DirectWrite.FontStretch Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.FontStyle Input_In, global::SharpDX.DirectWrite.FontStyle Input_2_In, out global::SharpDX.DirectWrite.FontStyle Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// Or-ing FontWeight values works on their raw numbers, not on any ordering of weights. The
        /// result can differ from both inputs, and the group has no bounds or range check.
        /// </summary>
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.FontWeight Input_In, global::SharpDX.DirectWrite.FontWeight Input_2_In, out global::SharpDX.DirectWrite.FontWeight Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.LineSpacingMethod Input_In, global::SharpDX.DirectWrite.LineSpacingMethod Input_2_In, out global::SharpDX.DirectWrite.LineSpacingMethod Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.ReadingDirection Input_In, global::SharpDX.DirectWrite.ReadingDirection Input_2_In, out global::SharpDX.DirectWrite.ReadingDirection Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.FlowDirection Input_In, global::SharpDX.DirectWrite.FlowDirection Input_2_In, out global::SharpDX.DirectWrite.FlowDirection Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// FontFeatureTag values are combined bit by bit like the other enums. The result is a new
        /// bit pattern and may not be a tag the enum defines.
        /// </summary>
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.FontFeatureTag Input_In, global::SharpDX.DirectWrite.FontFeatureTag Input_2_In, out global::SharpDX.DirectWrite.FontFeatureTag Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.OpticalAlignment Input_In, global::SharpDX.DirectWrite.OpticalAlignment Input_2_In, out global::SharpDX.DirectWrite.OpticalAlignment Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseOr(global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_In, global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_2_In, out global::SharpDX.DirectWrite.VerticalGlyphOrientation Output_Out)
        {
            var tmp = Input_In | Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The bitwise-and overloads keep only the bits set in both inputs. For example, with
        /// underlying numbers 3 and 1 the result is 1, and with 1 and 2 it is 0.
        /// </summary>
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.WordWrapping Input_In, global::SharpDX.DirectWrite.WordWrapping Input_2_In, out global::SharpDX.DirectWrite.WordWrapping Output_Out)
        {
            // A result of 0 is returned as a value of the enum type even if the enum has no member
            // with value 0.
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.TextAlignment Input_In, global::SharpDX.DirectWrite.TextAlignment Input_2_In, out global::SharpDX.DirectWrite.TextAlignment Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.ParagraphAlignment Input_In, global::SharpDX.DirectWrite.ParagraphAlignment Input_2_In, out global::SharpDX.DirectWrite.ParagraphAlignment Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.FontStretch Input_In, global::SharpDX.DirectWrite.FontStretch Input_2_In, out global::SharpDX.DirectWrite.FontStretch Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.FontStyle Input_In, global::SharpDX.DirectWrite.FontStyle Input_2_In, out global::SharpDX.DirectWrite.FontStyle Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.FontWeight Input_In, global::SharpDX.DirectWrite.FontWeight Input_2_In, out global::SharpDX.DirectWrite.FontWeight Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The LineSpacingMethod overload follows the same bit rule as the rest of this group. No
        /// range check is made on either input or on the result.
        /// </summary>
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.LineSpacingMethod Input_In, global::SharpDX.DirectWrite.LineSpacingMethod Input_2_In, out global::SharpDX.DirectWrite.LineSpacingMethod Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.ReadingDirection Input_In, global::SharpDX.DirectWrite.ReadingDirection Input_2_In, out global::SharpDX.DirectWrite.ReadingDirection Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.FlowDirection Input_In, global::SharpDX.DirectWrite.FlowDirection Input_2_In, out global::SharpDX.DirectWrite.FlowDirection Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.FontFeatureTag Input_In, global::SharpDX.DirectWrite.FontFeatureTag Input_2_In, out global::SharpDX.DirectWrite.FontFeatureTag Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.OpticalAlignment Input_In, global::SharpDX.DirectWrite.OpticalAlignment Input_2_In, out global::SharpDX.DirectWrite.OpticalAlignment Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseAnd(global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_In, global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_2_In, out global::SharpDX.DirectWrite.VerticalGlyphOrientation Output_Out)
        {
            var tmp = Input_In & Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The exclusive-or overloads keep the bits set in exactly one input. For example, 3 with 1
        /// gives 2, and any value with itself gives 0. Applying the same operand twice restores the
        /// original value.
        /// </summary>
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.WordWrapping Input_In, global::SharpDX.DirectWrite.WordWrapping Input_2_In, out global::SharpDX.DirectWrite.WordWrapping Output_Out)
        {
            // As with | and &, the result of ^ stays in the enum type with no check that it names
            // a defined member.
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.TextAlignment Input_In, global::SharpDX.DirectWrite.TextAlignment Input_2_In, out global::SharpDX.DirectWrite.TextAlignment Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.ParagraphAlignment Input_In, global::SharpDX.DirectWrite.ParagraphAlignment Input_2_In, out global::SharpDX.DirectWrite.ParagraphAlignment Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.FontStretch Input_In, global::SharpDX.DirectWrite.FontStretch Input_2_In, out global::SharpDX.DirectWrite.FontStretch Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.FontStyle Input_In, global::SharpDX.DirectWrite.FontStyle Input_2_In, out global::SharpDX.DirectWrite.FontStyle Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.FontWeight Input_In, global::SharpDX.DirectWrite.FontWeight Input_2_In, out global::SharpDX.DirectWrite.FontWeight Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.LineSpacingMethod Input_In, global::SharpDX.DirectWrite.LineSpacingMethod Input_2_In, out global::SharpDX.DirectWrite.LineSpacingMethod Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.ReadingDirection Input_In, global::SharpDX.DirectWrite.ReadingDirection Input_2_In, out global::SharpDX.DirectWrite.ReadingDirection Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.FlowDirection Input_In, global::SharpDX.DirectWrite.FlowDirection Input_2_In, out global::SharpDX.DirectWrite.FlowDirection Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.FontFeatureTag Input_In, global::SharpDX.DirectWrite.FontFeatureTag Input_2_In, out global::SharpDX.DirectWrite.FontFeatureTag Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.OpticalAlignment Input_In, global::SharpDX.DirectWrite.OpticalAlignment Input_2_In, out global::SharpDX.DirectWrite.OpticalAlignment Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// This is the last bitwise overload. Across the three bitwise groups, the twelve enum
        /// types appear in the same order as in the equality and inequality groups above.
        /// </summary>
        public static void OperatorBitwiseExclusiveOr(global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_In, global::SharpDX.DirectWrite.VerticalGlyphOrientation Input_2_In, out global::SharpDX.DirectWrite.VerticalGlyphOrientation Output_Out)
        {
            var tmp = Input_In ^ Input_2_In;
            Output_Out = tmp;
        }
        
        /// <summary>
        /// This is the only CreateDefault overload that goes through the core library's generic
        /// default helper, here for ITextStyle_I. The other 23 overloads call a factory specific to
        /// their type.
        /// </summary>
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I Output_Out)
        {
            global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I tmp;
            // The type argument is given explicitly, so the helper produces its default for
            // ITextStyle_I. The value it hands back is passed to Output_Out unchanged.
            global::_CoreLibBasics_.Primitive._Operations_.CreateDefault_Generic<global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.ITextStyle_I>(out tmp);
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The style types with a _C suffix get their defaults from their own static CreateDefault
        /// methods. Their starting values are therefore set in those classes, not in this file.
        /// </summary>
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontFamily_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontFamily_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontSize_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontSize_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontStretch_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontStretch_C.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The SharpDX enum overloads take their defaults from the add-on's Enums operations rather
        /// than from default(T). The resulting value depends on those operations and need not be
        /// the enum's zero value.
        /// </summary>
        public static void CreateDefault(out global::SharpDX.DirectWrite.FontStretch Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontStretch._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// FontStyle_C and the FontStyle enum each have their own overload. The out parameter's
        /// type alone decides which factory runs.
        /// </summary>
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontStyle_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontStyle_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.FontStyle Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontStyle._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontWeight_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.FontWeight_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.FontWeight Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontWeight._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// StrikeThrough_C, Underline_C, PairKerning_C and CharacterSpacing_C each follow the same
        /// pattern: one call to the type's own factory, then assignment to the out parameter.
        /// </summary>
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.StrikeThrough_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.StrikeThrough_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.Underline_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.Underline_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.PairKerning_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.PairKerning_C.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.CharacterSpacing_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.CharacterSpacing_C.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// Typography_C is the last of the style-class overloads. The overloads from here to the
        /// final one, except that last one, build SharpDX DirectWrite enum defaults.
        /// </summary>
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.Typography_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles.Typography_C.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// This overload reads the WordWrapping default from its Enums operation, so changing that
        /// default means editing that operation.
        /// </summary>
        public static void CreateDefault(out global::SharpDX.DirectWrite.WordWrapping Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.WordWrapping._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.TextAlignment Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.TextAlignment._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.ParagraphAlignment Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.ParagraphAlignment._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.LineSpacingMethod Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.LineSpacingMethod._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.ReadingDirection Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.ReadingDirection._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        public static void CreateDefault(out global::SharpDX.DirectWrite.FlowDirection Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FlowDirection._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The FontFeatureTag default comes from its Enums operation. No tag value is fixed in this
        /// file.
        /// </summary>
        public static void CreateDefault(out global::SharpDX.DirectWrite.FontFeatureTag Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.FontFeatureTag._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// The default OpticalAlignment is taken from the add-on's Enums.OpticalAlignment
        /// operations.
        /// </summary>
        public static void CreateDefault(out global::SharpDX.DirectWrite.OpticalAlignment Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.OpticalAlignment._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// VerticalGlyphOrientation is the last of the twelve enum types that get a default here,
        /// matching the twelve covered by the operator groups.
        /// </summary>
        public static void CreateDefault(out global::SharpDX.DirectWrite.VerticalGlyphOrientation Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.Enums.VerticalGlyphOrientation._Operations_.CreateDefault();
            Output_Out = tmp;
        }
        
        /// <summary>
        /// FontAndParagraph_C gets its default from its own factory, like the other _C types. Any
        /// exception that factory throws reaches the caller before Output_Out is assigned.
        /// </summary>
        public static void CreateDefault(out global::_VL_Stride_Text3d_.VL.Stride.Text3d.FontAndParagraph_C Output_Out)
        {
            var tmp = global::_VL_Stride_Text3d_.VL.Stride.Text3d.FontAndParagraph_C.CreateDefault();
            Output_Out = tmp;
        }
        
    }
}
