/*
 * Wraps a native shading dictionary of the PDF toolkit. This class has no factory method of its
 * own, so its instances are built from an existing pointer through the constructor. Its members
 * pass the stored handle to TD_PDFToolkit_GlobalsPINVOKE and rethrow errors recorded in
 * SWIGPendingException, and Dispose deletes the native object when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFShadingDictionary : TD_PDF_PDFStreamDictionary {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base receives the upcast pointer and this class keeps cPtr, so both levels see the native
  /// object through their own type.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFShadingDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingDictionary_SWIGUpcast(cPtr), cMemoryOwn) {    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFShadingDictionary obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    lock(this)
    {
      // A zero handle means Dispose already ran; the flag and handle resets inside keep the native
      // delete to a single call.
      if(swigCPtr.Handle != global::System.IntPtr.Zero)
      {
        if (swigCMemOwn)
        {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFShadingDictionary(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The answer comes from the native object, with objType sent as its int value.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Native errors raised while fetching the name come back here as a thrown exception.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
