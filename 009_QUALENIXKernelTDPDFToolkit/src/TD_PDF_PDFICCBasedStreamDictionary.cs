/*
 * Wraps the native dictionary of an ICC-based stream in a managed class that holds its native
 * pointer, forwards type queries and object creation to TD_PDFToolkit_GlobalsPINVOKE, and deletes
 * the native object on disposal while it owns it. Each native call is followed by a
 * SWIGPendingException check that rethrows a native error as a managed exception. The createObject
 * overloads read the current MemoryTransaction first; if one is open, a wrapper flagged true is
 * registered with it and a second wrapper flagged false over the same pointer is returned,
 * otherwise a single wrapper flagged true is returned.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFICCBasedStreamDictionary : TD_PDF_PDFStreamDictionary {
  /// <summary>
  /// Native pointer typed as this class; the base class keeps its own copy converted by the upcast
  /// call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  /// <summary>
  /// The base constructor receives cPtr converted by TD_PDF_PDFICCBasedStreamDictionary_SWIGUpcast,
  /// while this class keeps cPtr as given.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFICCBasedStreamDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStreamDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    // The HandleRef keeps this wrapper reachable until any platform invoke call that uses the
    // pointer has returned.
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle so that null passes through to native code as a null
  /// pointer.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFICCBasedStreamDictionary obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Under the instance lock the handle is checked and cleared in one step, so repeated Dispose
    // calls delete the native dictionary at most once.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Because swigCMemOwn is inherited, clearing it here is visible to the base class when
          // its Dispose runs.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFICCBasedStreamDictionary(swigCPtr);
        }
        // Cleared even when the wrapper never owned the native object, so later native calls
        // receive a null pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Runs on every call, held handle or not, letting the base class release its own pointer.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStreamDictionary_isKindOf(swigCPtr, (int)objType);
    // A pending native exception is thrown and the returned value is dropped.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStreamDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // Plain cast of the native code to TD_PDF_PDFTypeId, without checking that the value is
    // defined.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFICCBasedStreamDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Taken before the native call, so the result joins the transaction that was current on entry.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFICCBasedStreamDictionary result = null;
    if (autoTransaction != null)
    {
      // Two wrappers over one retval: the transaction gets the one flagged true, the caller gets
      // the one flagged false.
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, false);
    }
    else
    {
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, true);
    }
    // Because this check follows the wrapping, a native error can be thrown after a wrapper was
    // added to the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Same as the overload above, calling the native variant that has no isIndirect parameter.
  /// </summary>
  public static TD_PDF_PDFICCBasedStreamDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFICCBasedStreamDictionary result = null;
    if (autoTransaction != null)
    {
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, false);
    }
    else
    {
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Static lookup of the native class name for a raw pointer, usable without a wrapper instance.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStreamDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
