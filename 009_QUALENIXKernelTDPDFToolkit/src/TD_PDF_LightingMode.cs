namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Lighting scheme of a 3D view (the Subtype of a 3D lighting scheme dictionary).
/// </summary>
public enum TD_PDF_LightingMode {
  kArtwork,
  kNone,
  kWhite,
  kDay,
  kNight,
  kHard,
  kPrimary,
  kBlue,
  kRed,
  kCube,
  kCAD,
  kHeadlamp
}

}
