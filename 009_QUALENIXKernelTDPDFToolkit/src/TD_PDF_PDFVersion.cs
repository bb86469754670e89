namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native PDF version that Export takes; null leaves the version to the native side.
/// </summary>
public class TD_PDF_PDFVersion {
  private HandleRef swigCPtr;

  internal TD_PDF_PDFVersion(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected TD_PDF_PDFVersion() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(TD_PDF_PDFVersion obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
