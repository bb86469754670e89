/*
 * Managed wrapper for a native JavaScript action dictionary, derived from the action dictionary
 * wrapper. Each member passes the pointer held in swigCPtr to a native entry point in
 * TD_PDFToolkit_GlobalsPINVOKE, then rethrows any exception the native side left pending.
 * Instances come from createObject, which gives ownership of the native object either to the
 * current memory transaction or to the returned wrapper. Dispose deletes the native object only
 * when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFJavaScriptActionDictionary : TD_PDF_PDFActionDictionary {
  /// <summary>
  /// Pointer to the native object as this class sees it; the base class receives a separately
  /// upcast pointer, so the two may differ.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFJavaScriptActionDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFJavaScriptActionDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef keeps this wrapper reachable while a native call is using the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFJavaScriptActionDictionary obj) {
    // A null wrapper maps to a zero handle, so native functions receive a null pointer instead of
    // the call failing in managed code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the native delete, so a repeated Dispose cannot delete the
        // same object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFJavaScriptActionDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFJavaScriptActionDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are only recorded as pending during the call and surface here, after it
    // returns, as a managed exception.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFJavaScriptActionDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFJavaScriptActionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFJavaScriptActionDictionary ret = null;
    // With an active transaction, two wrappers share cPtr. The owning one goes to the transaction,
    // which then controls the native lifetime, and the non-owning one is returned, so disposing
    // the result does not delete the object. Without a transaction, the returned wrapper owns it.
    if (mtr != null)
    {
      mtr.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFJavaScriptActionDictionary>(typeof(TD_PDF_PDFJavaScriptActionDictionary), cPtr, true));
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFJavaScriptActionDictionary>(typeof(TD_PDF_PDFJavaScriptActionDictionary), cPtr, false);
    }
    else {
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFJavaScriptActionDictionary>(typeof(TD_PDF_PDFJavaScriptActionDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same flow as the two-argument overload, but it calls the native variant that takes no
  /// isIndirect flag.
  /// </summary>
  public static TD_PDF_PDFJavaScriptActionDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFJavaScriptActionDictionary ret = null;
    if (mtr != null)
    {
      mtr.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFJavaScriptActionDictionary>(typeof(TD_PDF_PDFJavaScriptActionDictionary), cPtr, true));
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFJavaScriptActionDictionary>(typeof(TD_PDF_PDFJavaScriptActionDictionary), cPtr, false);
    }
    else {
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFJavaScriptActionDictionary>(typeof(TD_PDF_PDFJavaScriptActionDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Takes a raw pointer rather than a wrapper, so it can be called before any managed wrapper
    // exists.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFJavaScriptActionDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
