namespace QUALENIX.Kernel.TD_PDFToolkit {

/// <summary>
/// Form field flag bits, numbered from 1 as in the PDF field flags tables.
/// </summary>
public enum TD_PDF_PDFFieldFlags_PDFFieldFlagsEnum {
  kReadOnly = 1,
  kRequired,
  kNoExport,
  kMultiline = 13,
  kPassword,
  kNoToggleToOff,
  kRadio,
  kPushbutton,
  kCombo,
  kEdit,
  kSort,
  kFileSelect,
  kMultiSelect,
  kDoNotSpellCheck,
  kDoNotScroll,
  kComb,
  kRadiosInUnison,
  kCommitOnSelChange
}

}
