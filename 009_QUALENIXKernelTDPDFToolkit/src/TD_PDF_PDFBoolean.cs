/*
 * Wraps a native boolean PDF object in a managed class: every member forwards to
 * TD_PDFToolkit_GlobalsPINVOKE with the stored native handle, then rethrows any exception the
 * native side left pending. The constructor keeps the raw pointer for itself and hands an upcast
 * pointer to TD_PDF_PDFObject. Dispose deletes the native object only when this wrapper owns it.
 * The createObject factories build the native object in a document and decide ownership from the
 * current MemoryTransaction: with one open, the transaction holds the owning wrapper and the
 * caller gets a non-owning one.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFBoolean : TD_PDF_PDFObject {
  /// <summary>
  /// Pointer to this class's own native interface, passed to every instance call; Dispose resets it
  /// to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base receives the pointer returned by TD_PDF_PDFBoolean_SWIGUpcast while this class keeps
  /// cPtr unchanged, so each level holds the pointer for its own native calls; cMemoryOwn decides
  /// whether Dispose deletes the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFBoolean(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so a missing argument reaches native code as a null
  /// pointer instead of failing in managed code.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFBoolean obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locks on the instance. The ownership flag is cleared before delete_TD_PDF_PDFBoolean and the
    // handle is zeroed afterwards, so a second Dispose neither deletes twice nor calls native
    // code, while base.Dispose still runs every time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFBoolean(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum crosses as its int value; the check after the call turns an exception recorded by
    // native code into a managed throw, as in every native call here.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The cast does no range check, so an int with no named member comes back as an unnamed enum
    // value.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFBoolean createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction, or its absence, decides which wrapper ends up owning the new native object.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr intr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFBoolean res = null;
    // Two wrappers share one pointer: the owning one goes to the transaction and the caller gets a
    // non-owning one, so disposing the returned object leaves deletion to the wrapper the
    // transaction holds.
    if (transaction != null) {
    transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, true));
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, false);
    } else {
    // With no transaction the caller's wrapper owns the native object and deletes it on Dispose.
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, true);
    }
    // This check runs only after the wrappers are built.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return res;
  }

  /// <summary>
  /// Same ownership steps as above, with the native overload that takes only the document.
  /// </summary>
  public static TD_PDF_PDFBoolean createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr intr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFBoolean res = null;
    if (transaction != null) {
    transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, true));
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, false);
    } else {
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return res;
  }

  /// <summary>
  /// Same ownership steps, with the native overload that also takes is_.
  /// </summary>
  public static TD_PDF_PDFBoolean createObject(TD_PDF_PDFDocument pDoc, bool is_, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr intr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_createObject__SWIG_2(TD_PDF_PDFDocument.getCPtr(pDoc), is_, isIndirect);
    TD_PDF_PDFBoolean res = null;
    if (transaction != null) {
    transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, true));
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, false);
    } else {
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBoolean>(typeof(TD_PDF_PDFBoolean), intr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return res;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    // Null stream or version arguments reach native code as null pointers through getCPtr.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value lives only in the native object; this class keeps no managed copy, so setBool and
  /// getBool always go through native code.
  /// </summary>
  public void setBool(bool value) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_setBool(swigCPtr, value);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool getBool() {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_getBool(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and given a raw pointer, so it can query the native class name without a wrapper
  /// instance.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBoolean_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
