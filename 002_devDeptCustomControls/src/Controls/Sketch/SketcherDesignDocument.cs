using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// The document a sketcher starts with: beside the default layer, a "Dimension" layer in the
    /// sketch dimensions' colour for the dimension entities.
    /// </summary>
    public class SketcherDesignDocument : DesignDocument
    {
        public const string DimensionLayerName = "Dimension";

        public SketcherDesignDocument()
        {
            Layers.Add(DimensionLayerName, SketchEntity.DimensionsColor);
        }
    }
}
