/*
 * Managed wrapper for a native PDF projection dictionary, built on the generic dictionary wrapper.
 * The factories create the object inside a given document and return a wrapper whose ownership
 * depends on whether a memory transaction is open. isKindOf and type forward to the native object
 * through this class's handle, and Dispose releases that handle before passing control to the base
 * class. Native errors surface as managed exceptions right after each query and factory call.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFProjectionDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Pointer to the native object as this class; it is zero once Dispose has run.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFProjectionDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFProjectionDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFProjectionDictionary obj) {
    // Lets other wrappers pass this object to native calls without exposing the private field.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The whole release, including the base class's, runs under a lock on this instance, so
    // concurrent Dispose calls on one object run one after another.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFProjectionDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when this level's handle was already zero, so base cleanup is not skipped.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is passed as its int value, and the answer comes from the native object.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFProjectionDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFProjectionDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFProjectionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // pDoc goes through TD_PDF_PDFDocument.getCPtr, so a null document is passed as a zero pointer
    // rather than failing in managed code.
    IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFProjectionDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFProjectionDictionary retVal = null;
    // Without a transaction the single returned wrapper owns the native object and deletes it on
    // Dispose; with one, ownership stays with the wrapper given to txn.
    if (txn != null) {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFProjectionDictionary>(typeof(TD_PDF_PDFProjectionDictionary), result, true));
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFProjectionDictionary>(typeof(TD_PDF_PDFProjectionDictionary), result, false);
    } else
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFProjectionDictionary>(typeof(TD_PDF_PDFProjectionDictionary), result, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public static TD_PDF_PDFProjectionDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Calls a separate native entry point that takes only the document.
    IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFProjectionDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFProjectionDictionary retVal = null;
    if (txn != null) {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFProjectionDictionary>(typeof(TD_PDF_PDFProjectionDictionary), result, true));
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFProjectionDictionary>(typeof(TD_PDF_PDFProjectionDictionary), result, false);
    } else
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFProjectionDictionary>(typeof(TD_PDF_PDFProjectionDictionary), result, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFProjectionDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
