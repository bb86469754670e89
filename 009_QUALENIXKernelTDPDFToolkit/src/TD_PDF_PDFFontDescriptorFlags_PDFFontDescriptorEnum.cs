namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Font descriptor flag bits, numbered from 1 as in the PDF font flags table.
/// </summary>
public enum TD_PDF_PDFFontDescriptorFlags_PDFFontDescriptorEnum {
  kFixedPitch = 1,
  kSerif,
  kSymbolic,
  kScript,
  kNonsymbolic = 6,
  kItalic,
  kAllCap = 17,
  kSmallCap,
  kForceBold
}

}
