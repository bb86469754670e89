/*
 * Wraps a native TD_PDF_PDFOutlineDictionary object in a managed subclass of
 * TD_PDF_PDFOutlineItemDictionary. Calls are forwarded to TD_PDFToolkit_GlobalsPINVOKE, and each
 * one checks for a pending native exception and rethrows it. createObject hands ownership of a new
 * native object either to the open memory transaction or to the returned wrapper. Dispose deletes
 * the native object only when this wrapper owns it, then continues into the base class's Dispose.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

public class TD_PDF_PDFOutlineDictionary : TD_PDF_PDFOutlineItemDictionary {
  /// <summary>
  /// The pointer used for this class's native calls; the base constructor was given the upcast
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();
  /// <summary>
  /// cMemoryOwn is forwarded to TD_PDF_PDFOutlineItemDictionary, where the swigCMemOwn flag used by
  /// Dispose lives.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFOutlineDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFOutlineDictionary obj) {
    // For a null wrapper, the result is a handle with a zero pointer rather than an exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock (this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership first makes Dispose idempotent: only the first owning call reaches
          // the native delete.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFOutlineDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Always called, so the base class releases its own handle even if this level had nothing
      // left to free.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // objType travels as an int; a native error recorded during the call is thrown rather than
    // returned as false.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFOutlineDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // An open transaction gets an owning wrapper and the caller a non-owning one for the same
    // retPtr, which ties deletion to the transaction; with no transaction, the returned wrapper
    // owns the object.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction curTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFOutlineDictionary newObj = null;
    if(curTr != null) {
      curTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineDictionary>
          (typeof(TD_PDF_PDFOutlineDictionary), retPtr, true));
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineDictionary>
          (typeof(TD_PDF_PDFOutlineDictionary), retPtr, false);
    }
    else
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineDictionary>
          (typeof(TD_PDF_PDFOutlineDictionary), retPtr, true);
    // Checked after wrapping, so any native error is raised only once both wrappers are built.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return newObj;
  }

  /// <summary>
  /// Same as the overload above, except the native call receives only the document.
  /// </summary>
  public static new TD_PDF_PDFOutlineDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction curTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFOutlineDictionary newObj = null;
    if(curTr != null) {
      curTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineDictionary>
          (typeof(TD_PDF_PDFOutlineDictionary), retPtr, true));
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineDictionary>
          (typeof(TD_PDF_PDFOutlineDictionary), retPtr, false);
    }
    else
      newObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineDictionary>
          (typeof(TD_PDF_PDFOutlineDictionary), retPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return newObj;
  }

  /// <summary>
  /// Hides the base static; it returns the native class name for ptr and rethrows any pending
  /// error.
  /// </summary>
  protected new static String getRealClassName(IntPtr ptr) {
    String ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
