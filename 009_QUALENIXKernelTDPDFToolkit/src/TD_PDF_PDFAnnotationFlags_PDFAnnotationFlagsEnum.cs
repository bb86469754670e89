namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Annotation flag bits, numbered from 1 as in the PDF annotation flags table.
/// </summary>
public enum TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum {
  kInvisible = 1,
  kHidden,
  kPrint,
  kNoZoom,
  kNoRotate,
  kNoView,
  kReadOnly,
  kLocked,
  kToggleNoView,
  kLockedContents
}

}
