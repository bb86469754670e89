/*
 * Wraps a native TD_PDF_PDFOCGroupDictionary object in a managed subclass of TD_PDF_PDFDictionary.
 * Each method forwards to TD_PDFToolkit_GlobalsPINVOKE and then rethrows any exception the native
 * side left pending. Instances come from createObject, which decides which wrapper owns the native
 * object depending on whether a memory transaction is open. Dispose deletes the native object only
 * when this wrapper owns it, then hands over to the base class.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

public class TD_PDF_PDFOCGroupDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Keeps the pointer as this class sees it, because the base constructor receives the upcast
  /// pointer instead.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();
  /// <summary>
  /// cMemoryOwn goes to the base class, which holds the swigCMemOwn flag that Dispose reads here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFOCGroupDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCGroupDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFOCGroupDictionary obj) {
    // A null wrapper becomes a zero handle, so native calls get a null pointer and this method
    // throws no NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock (this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the native delete, so a second Dispose cannot delete the
          // same object twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFOCGroupDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every call, even when the handle was already zero, so the base level always gets
      // its own release step.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is passed as its int value; the check below turns a native error into a managed
    // throw instead of returning ret.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCGroupDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCGroupDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFOCGroupDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With an open transaction, an owning wrapper is registered with it and the caller gets a
    // non-owning wrapper over the same pointer, so the transaction governs the native lifetime;
    // without one, the returned wrapper owns the object.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction curTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCGroupDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFOCGroupDictionary newObj = null;
    if(curTr != null) {
      curTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCGroupDictionary>
          (typeof(TD_PDF_PDFOCGroupDictionary), retPtr, true));
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCGroupDictionary>
          (typeof(TD_PDF_PDFOCGroupDictionary), retPtr, false);
    }
    else
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCGroupDictionary>
          (typeof(TD_PDF_PDFOCGroupDictionary), retPtr, true);
    // The pending-exception check comes only after retPtr has been wrapped.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return newObj;
  }

  /// <summary>
  /// Follows the same ownership rules as the overload above, but calls the native entry that takes
  /// only the document and no isIndirect flag.
  /// </summary>
  public static new TD_PDF_PDFOCGroupDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction curTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCGroupDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFOCGroupDictionary newObj = null;
    if(curTr != null) {
      curTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCGroupDictionary>
          (typeof(TD_PDF_PDFOCGroupDictionary), retPtr, true));
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCGroupDictionary>
          (typeof(TD_PDF_PDFOCGroupDictionary), retPtr, false);
    }
    else
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOCGroupDictionary>
          (typeof(TD_PDF_PDFOCGroupDictionary), retPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return newObj;
  }

  /// <summary>
  /// Hides the base static of the same name and asks the native side for the class name of the
  /// object at ptr.
  /// </summary>
  protected new static String getRealClassName(IntPtr ptr) {
    String ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOCGroupDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
