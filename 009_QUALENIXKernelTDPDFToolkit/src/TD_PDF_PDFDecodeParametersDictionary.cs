namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;
/// <summary>
/// <para>Abstract parameters container class. Corresponding C++ library object: <link OdTDPDF_PDFDecodeParametersDictionary_Class, OdTDPDF_PDFDecodeParametersDictionary></para>
/// 
/// <para>See also C++ description at <link OdTDPDF_PDFDecodeParametersDictionary_Class, OdTDPDF_PDFDecodeParametersDictionary></para>
/// 
/// </summary>
public class TD_PDF_PDFDecodeParametersDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Hides the base dictionary pointer. This holds the pointer as this type, while the base gets
  /// the upcast one.
  /// </summary>
  new private HandleRef swigCPtr;
  new private object locker = new object();
  
  /// <summary>
  /// <para>For internal use only</para>
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFDecodeParametersDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDecodeParametersDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// <para>For internal use only</para>
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFDecodeParametersDictionary obj) {
    // Null maps to a zero handle.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// <para> For internal use only</para>
  /// <para>C++ comment: Deletes unmanaged object, indirectly called by explicit call and during garbage collection</para>
  /// <para><param>disposing True if called explicitly, false by garbage collector</param></para>
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      // The flag is shared along the class chain. If a derived Dispose already deleted the object,
      // it is false here and nothing is deleted twice.
      if (swigCMemOwn) {
        swigCMemOwn = false;
        TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFDecodeParametersDictionary(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // Runs even when nothing was owned, so the base can clear its own handle.
    base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDecodeParametersDictionary_isKindOf(swigCPtr, (int)objType);
    // Rethrows any error the native call left pending.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDecodeParametersDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDecodeParametersDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
