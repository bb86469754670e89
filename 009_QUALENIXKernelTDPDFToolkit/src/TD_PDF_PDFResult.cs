namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Result code of a native toolkit call.
/// </summary>
public enum TD_PDF_PDFResult {
  eOk,
  eBadInput
}

}
