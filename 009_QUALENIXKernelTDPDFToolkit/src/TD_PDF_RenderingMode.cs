namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Render mode of a 3D view (the Subtype of a 3D render mode dictionary).
/// </summary>
public enum TD_PDF_RenderingMode {
  kSolid,
  kSolidWireframe,
  kTransparent,
  kTransparentWireframe,
  kBoundingBox,
  kTransparentBoundingBox,
  kTransparentBoundingBoxOutline,
  kWireframe,
  kShadedWireframe,
  kHiddenWireframe,
  kVertices,
  kShadedVertices,
  kIllustration,
  kSolidOutline,
  kShadedIllustration
}

}
