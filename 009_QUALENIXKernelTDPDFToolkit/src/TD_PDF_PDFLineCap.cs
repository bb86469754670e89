namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Line cap style (PDF operator J).
/// </summary>
public enum TD_PDF_PDFLineCap {
  kButtCap,
  kRoundCap,
  kProjectingSquareCap
}

}
