namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native array of character code and Unicode pairs that a ToUnicode CMap is filled from.
/// </summary>
public class TD_PDF_PDFCharPairArray {
  private HandleRef swigCPtr;

  internal TD_PDF_PDFCharPairArray(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected TD_PDF_PDFCharPairArray() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(TD_PDF_PDFCharPairArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
