/*
 * Wraps a native TD_PDF_PDFOCPropertiesDictionary object in a managed subclass of
 * TD_PDF_PDFDictionary. Every member goes through TD_PDFToolkit_GlobalsPINVOKE, and after each
 * call a pending native exception is rethrown as a managed one. createObject builds wrappers whose
 * ownership depends on the current memory transaction. Dispose frees the native object only if
 * this wrapper owns it, and always lets the base class dispose afterwards.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

public class TD_PDF_PDFOCPropertiesDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// This level's native pointer; the base class holds the result of the upcast, which can differ
  /// from it.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();
  /// <summary>
  /// The ownership flag passed here is stored by the base class as swigCMemOwn and read in Dispose.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFOCPropertiesDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCPropertiesDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFOCPropertiesDictionary obj) {
    // Returns a zero handle for null, so passing a null wrapper to native code sends a null
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locks on the instance so two threads cannot both see a nonzero handle and delete the object
    // twice.
    lock (this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the delete call, so a repeated Dispose skips the delete.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFOCPropertiesDictionary(swigCPtr);
        }
        // The handle is zeroed even for a non-owning wrapper, so later calls see a disposed
        // object.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The check after the call matters: without it, a native failure would go unnoticed and ret
    // would be returned.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCPropertiesDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCPropertiesDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFOCPropertiesDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // If a transaction is open, the transaction receives an owning wrapper and the caller a
    // non-owning one over the same retPtr, so only the transaction's copy deletes it; otherwise
    // the caller's wrapper owns the object.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction curTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFOCPropertiesDictionary newObj = null;
    if(curTr != null) {
      curTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCPropertiesDictionary>
          (typeof(TD_PDF_PDFOCPropertiesDictionary), retPtr, true));
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCPropertiesDictionary>
          (typeof(TD_PDF_PDFOCPropertiesDictionary), retPtr, false);
    }
    else
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCPropertiesDictionary>
          (typeof(TD_PDF_PDFOCPropertiesDictionary), retPtr, true);
    // A pending native error is thrown here, after the wrappers already exist.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return newObj;
  }

  /// <summary>
  /// Uses the native entry without isIndirect; wrapper ownership is decided exactly as in the
  /// two-argument overload.
  /// </summary>
  public static new TD_PDF_PDFOCPropertiesDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction curTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFOCPropertiesDictionary newObj = null;
    if(curTr != null) {
      curTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCPropertiesDictionary>
          (typeof(TD_PDF_PDFOCPropertiesDictionary), retPtr, true));
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCPropertiesDictionary>
          (typeof(TD_PDF_PDFOCPropertiesDictionary), retPtr, false);
    }
    else
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCPropertiesDictionary>
          (typeof(TD_PDF_PDFOCPropertiesDictionary), retPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return newObj;
  }

  /// <summary>
  /// Static and hiding the base version: it reports the native class name for the raw pointer ptr.
  /// </summary>
  protected new static String getRealClassName(IntPtr ptr) {
    String ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCPropertiesDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
