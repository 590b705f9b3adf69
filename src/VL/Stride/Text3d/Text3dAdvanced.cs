using SharpDX.DirectWrite;
using Stride.Graphics;

namespace VL.Stride.Text3d
{
    /// <summary>Extruded text of a text layout made elsewhere, such as by FontAndParagraph.</summary>
    public class Text3dAdvanced : Text3dBase
    {
        public TextLayout TextLayout { get; set; }

        protected override GeometricMeshData<VertexPositionNormalTexture> CreatePrimitiveMeshData() => Extrude(TextLayout);
    }
}
