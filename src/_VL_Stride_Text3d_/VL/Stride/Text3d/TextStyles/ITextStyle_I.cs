/*
 * Declares the chainable contract for a text style. Every method returns the style so calls can be
 * chained, and Apply writes the style onto a DirectWrite TextLayout.
 */
using SharpDX.DirectWrite;
using VL.Core;
using VL.Core.CompilerServices;

namespace _VL_Stride_Text3d_.VL.Stride.Text3d.TextStyles
{
    [Name("ITextStyle")]
    public interface ITextStyle_I : IVLObject
    {
        [ShowCategory(true)]
        ITextStyle_I SetRange(int Start_Position_In, int Length_In);

        [ShowCategory(true)]
        ITextStyle_I SetEnabled(bool Enabled_In);

        [ShowCategory(true)]
        ITextStyle_I Apply(TextLayout Input_In);

        [ShowCategory(true)]
        ITextStyle_I GetIsDirty(out bool IsDirty_Out);

        [ShowCategory(true)]
        ITextStyle_I Update();
    }
}
