using SharpDX.DirectWrite;
using Stride.Core;
using Stride.Graphics;
using Stride.Rendering;

namespace VL.Stride.Text3d
{
    /// <summary>
    /// Extruded text of one font and size, laid out on one line per paragraph and aligned around
    /// the origin: leading alignment starts the text there, trailing ends it there, and near
    /// paragraph alignment hangs the first line below it.
    /// </summary>
    public class Text3d : Text3dBase
    {
        static readonly Factory Factory = new Factory();

        public string Text { get; set; } = "";

        public string Font { get; set; } = "Arial";

        public int FontSize { get; set; } = 32;

        public TextAlignment HorizontalAlignment { get; set; }

        public ParagraphAlignment VerticalAlignment { get; set; }

        protected override GeometricMeshData<VertexPositionNormalTexture> CreatePrimitiveMeshData()
        {
            using var format = new TextFormat(Factory, Font, FontWeight.Normal, FontStyle.Normal, FontStretch.Normal, FontSize)
            {
                TextAlignment = HorizontalAlignment,
                ParagraphAlignment = VerticalAlignment,
                WordWrapping = WordWrapping.NoWrap,
            };
            using var layout = new TextLayout(Factory, Text, format, 0, 0);
            return Extrude(layout);
        }

        /// <summary>The mesh of the text, with its buffers on the given device.</summary>
        public Mesh Update(GraphicsDevice graphicsDevice, GraphicsContext graphicsContext)
        {
            var services = new ServiceRegistry();
            services.AddService(graphicsDevice);
            var model = new Model();
            Generate(services, model);
            return model.Meshes[0];
        }
    }
}
