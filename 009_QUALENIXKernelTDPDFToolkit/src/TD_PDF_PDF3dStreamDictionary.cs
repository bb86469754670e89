/*
 * Wraps the native dictionary object attached to a PDF 3D stream. It exposes type queries and
 * creation, and adds no members of its own beyond those. Native calls pass this wrapper's handle
 * and afterwards rethrow any error left pending on the native side. Who owns a new object depends
 * on whether the memory manager has a current transaction when createObject runs.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dStreamDictionary : TD_PDF_PDFStreamDictionary {
  /// <summary>
  /// Native pointer of the derived type. HandleRef holds this wrapper reachable while the pointer
  /// is in a native call, and Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dStreamDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStreamDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dStreamDictionary obj) {
    // A null dictionary is sent as a zero handle rather than raising an error here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the native dictionary only if the handle is non-zero and this wrapper owns it. The
  /// flag is cleared before deletion and the handle zeroed after, so a second call only reaches
  /// base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dStreamDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // objType is passed as its int value. Any native error is thrown here after the call returns.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStreamDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStreamDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dStreamDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With an active transaction, the transaction keeps the owning wrapper and the caller gets a
    // non-owning one. Otherwise the caller's wrapper owns the native object and deletes it on
    // Dispose.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStreamDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dStreamDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, true);
    }
    // Checked only after wrapping, so a transaction may already hold a wrapper for the pointer
    // when this throws.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership flow as the two-argument overload, using the native entry point that takes the
  /// document alone.
  /// </summary>
  public static TD_PDF_PDF3dStreamDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStreamDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dStreamDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Usable without an instance because it takes the raw pointer. new hides the base method of the
  /// same name.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStreamDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
