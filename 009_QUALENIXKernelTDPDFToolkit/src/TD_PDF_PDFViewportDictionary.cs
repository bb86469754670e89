/*
 * Gives managed code a handle on a native viewport dictionary, for creating it inside a PDF
 * document, reporting its PDF type and freeing it. The two createObject overloads differ only in
 * whether an isIndirect flag is passed to the native call; both wrap the result and settle memory
 * ownership against the current memory transaction. Errors raised natively are surfaced by
 * checking the pending-exception slot after each call.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFViewportDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Raw pointer for this type; the base class separately holds the pointer produced by the upcast
  /// call.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();


  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFViewportDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFViewportDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, letting callers forward null to native code.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFViewportDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking the instance serializes concurrent Dispose calls, so only one of them can reach the
    // delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFViewportDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base dispose runs even when this handle is already zero, so base cleanup is never
      // skipped.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFViewportDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFViewportDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native code is an int cast straight to the enum, so an unknown value passes through
    // unchecked.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFViewportDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mg = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFViewportDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFViewportDictionary ret = null;
    // When a transaction is open, the wrapper registered with it takes ownership and the returned
    // wrapper is non-owning; otherwise the returned wrapper owns the native object and deletes it
    // on Dispose.
    if(mg != null) {
      mg.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFViewportDictionary>(typeof(TD_PDF_PDFViewportDictionary), ptr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFViewportDictionary>(typeof(TD_PDF_PDFViewportDictionary), ptr, false);
    } else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFViewportDictionary>(typeof(TD_PDF_PDFViewportDictionary), ptr, true);
    // Checked only after wrapping, so wrapper objects already exist when a native failure is
    // rethrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFViewportDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mg = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFViewportDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFViewportDictionary ret = null;
    if(mg != null) {
      mg.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFViewportDictionary>(typeof(TD_PDF_PDFViewportDictionary), ptr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFViewportDictionary>(typeof(TD_PDF_PDFViewportDictionary), ptr, false);
    } else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFViewportDictionary>(typeof(TD_PDF_PDFViewportDictionary), ptr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(System.IntPtr ptr) { string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFViewportDictionary_getRealClassName(ptr); if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return ret; }
}

}
