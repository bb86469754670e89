/*
 * Wraps a native go-to action dictionary in a managed class that keeps its native pointer,
 * forwards type queries and creation to TD_PDFToolkit_GlobalsPINVOKE, and deletes the native
 * object on disposal when this wrapper owns it. After each native call the code checks
 * SWIGPendingException, so an error raised on the native side is rethrown here as a managed
 * exception. Both createObject overloads read the current MemoryTransaction before the native
 * call; when one is open they register one wrapper with it and return a second wrapper over the
 * same pointer.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFGoToActionDictionary : TD_PDF_PDFActionDictionary {
  /// <summary>
  /// Pointer to the native object as this derived type; the base class holds a separate pointer
  /// produced by the upcast call in the constructor.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  /// <summary>
  /// The base constructor gets cPtr after TD_PDF_PDFGoToActionDictionary_SWIGUpcast converts it,
  /// while this class keeps the unconverted cPtr for its own native calls.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFGoToActionDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoToActionDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef ties the pointer to this wrapper, which keeps the wrapper reachable until a
    // platform invoke call that uses it has completed.
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so null can be passed on to a native call as a null
  /// pointer instead of failing here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFGoToActionDictionary obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Runs under a lock on the instance; a second call finds the handle already zero and skips the
    // delete, so one wrapper deletes its native object at most once.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // swigCMemOwn is inherited, so clearing it before the delete also changes the value the
          // base class sees when its Dispose runs below.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFGoToActionDictionary(swigCPtr);
        }
        // The handle is zeroed even when this wrapper did not own the native object, so later
        // calls through swigCPtr pass a null pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Called whether or not a handle was still held, so the base class always gets to release
      // its own pointer.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoToActionDictionary_isKindOf(swigCPtr, (int)objType);
    // If the native side left an exception pending, ret is discarded and that exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoToActionDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native type code is cast to TD_PDF_PDFTypeId without a range check.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFGoToActionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoToActionDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFGoToActionDictionary result = null;
    if (autoTransaction != null)
    {
      // With a transaction open, two wrappers are built over the same retval: the one passed to
      // AddObject gets true as its flag and the returned one gets false.
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFGoToActionDictionary>(typeof(TD_PDF_PDFGoToActionDictionary), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFGoToActionDictionary>(typeof(TD_PDF_PDFGoToActionDictionary), retval, false);
    }
    else
    {
      // Without a transaction the returned wrapper alone is created, with the flag set to true.
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFGoToActionDictionary>(typeof(TD_PDF_PDFGoToActionDictionary), retval, true);
    }
    // This check runs after wrapping, so on a native error a wrapper may already be registered
    // with the transaction when the exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Same flow as the overload above, but calls the native variant that takes no isIndirect
  /// argument.
  /// </summary>
  public static TD_PDF_PDFGoToActionDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoToActionDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFGoToActionDictionary result = null;
    if (autoTransaction != null)
    {
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFGoToActionDictionary>(typeof(TD_PDF_PDFGoToActionDictionary), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFGoToActionDictionary>(typeof(TD_PDF_PDFGoToActionDictionary), retval, false);
    }
    else
    {
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFGoToActionDictionary>(typeof(TD_PDF_PDFGoToActionDictionary), retval, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Static and given a raw pointer, so it asks the native side for a class name without needing a
  /// wrapper instance.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoToActionDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
