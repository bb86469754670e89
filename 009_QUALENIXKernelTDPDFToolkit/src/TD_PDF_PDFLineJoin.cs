namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Line join style (PDF operator j).
/// </summary>
public enum TD_PDF_PDFLineJoin {
  kMiterJoin,
  kRoundJoin,
  kBevelJoin
}

}
