/*
 * Wraps a native PDF action dictionary for managed code. Each member forwards the stored native
 * pointer to a P/Invoke entry point, then rethrows any exception the native side left pending. The
 * static createObject overloads build the native object and decide which managed wrapper owns it.
 * Dispose deletes the native object only through an owning wrapper, and clears the ownership flag
 * before doing so.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFActionDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Holds the derived-class native pointer exactly as received, separate from the upcast pointer
  /// the base class keeps; HandleRef keeps this wrapper reachable while a native call is using it.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base class gets cPtr converted to its own native type by the upcast call, while this class
  /// stores cPtr unchanged; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFActionDictionary (IntPtr cPtr, bool cMemoryOwn) : base (TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFActionDictionary_SWIGUpcast (cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef (this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr (TD_PDF_PDFActionDictionary obj) {
    return (obj == null) ? new HandleRef (null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on the instance so two threads cannot both pass the handle check and delete
  /// the same native object.
  /// </summary>
  protected override void Dispose (bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so that no later path through Dispose can delete
          // the object a second time.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFActionDictionary (swigCPtr);
        }
        // The handle is zeroed for owning and non-owning wrappers alike, so a repeated Dispose
        // finds nothing to do here.
        swigCPtr = new HandleRef (null, IntPtr.Zero);
      }
      // The base class is disposed in every case, even when the handle was already zero.
      base.Dispose (disposing);
    }
  }

  public override bool isKindOf (TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFActionDictionary_isKindOf (swigCPtr, (int)objType);
    // Native errors are recorded rather than thrown across the boundary; this check raises them as
    // a managed exception before the result is returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFActionDictionary_type (swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// A null pDoc reaches the native call as a zero handle, because getCPtr maps null that way.
  /// </summary>
  public static TD_PDF_PDFActionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFActionDictionary_createObject__SWIG_0 (TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFActionDictionary retObject;
    // With an open transaction, two wrappers share one native pointer: the transaction's wrapper
    // owns it and the returned one does not, so disposing the returned wrapper leaves the object
    // for the transaction to delete. Without a transaction the caller's wrapper is the owner.
    if (mt != null) {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFActionDictionary>(typeof(TD_PDF_PDFActionDictionary), ret, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFActionDictionary>(typeof(TD_PDF_PDFActionDictionary), ret, false);
    }
    else
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFActionDictionary>(typeof(TD_PDF_PDFActionDictionary), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  /// <summary>
  /// Same ownership handling as the overload above; the only difference is that no isIndirect
  /// argument is passed to the native call.
  /// </summary>
  public static TD_PDF_PDFActionDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFActionDictionary_createObject__SWIG_1 (TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFActionDictionary retObject;
    if (mt != null) {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFActionDictionary>(typeof(TD_PDF_PDFActionDictionary), ret, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFActionDictionary>(typeof(TD_PDF_PDFActionDictionary), ret, false);
    }
    else
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFActionDictionary>(typeof(TD_PDF_PDFActionDictionary), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  /// <summary>
  /// Static and takes a raw pointer, so it asks the native side for the object's class name without
  /// needing a wrapper instance.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFActionDictionary_getRealClassName (ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
