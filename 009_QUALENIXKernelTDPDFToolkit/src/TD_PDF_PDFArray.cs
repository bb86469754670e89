/*
 * Wraps a native PDF array object so managed code can create one, append integers, booleans and
 * numbers to it, query its type and export it to a stream. Each instance holds a handle to the
 * native pointer, and each forwarding method calls into TD_PDFToolkit_GlobalsPINVOKE and then
 * rethrows any exception the native side left pending. The createObject factories tie ownership of
 * the new native object to the current memory transaction when one exists. Dispose deletes the
 * native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFArray : TD_PDF_PDFObject {
  private HandleRef swigCPtr;
  object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFArray(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFArray obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer rather than
    // failing in managed code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The ownership flag is cleared before the delete so that a repeated Dispose cannot delete
        // the same native object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class is disposed even when the handle was already zero.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native integer is cast directly to the enum without a range check.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFArray createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr __result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFArray ret;
    if (mt != null) {
      // With a transaction active, two wrappers share one pointer: the owning one is handed to the
      // transaction, which then controls the native object's lifetime.
      mt.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFArray>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFArray), __result, true));
      // The returned wrapper does not own the object, so disposing it leaves the native array
      // alive for the transaction.
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFArray>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFArray), __result, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFArray>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFArray), __result, true);
    }
    // The pending-exception check comes after wrapping, so wrappers already exist if the native
    // create failed.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same flow as the overload above, but it calls the native overload that takes no isIndirect
  /// argument.
  /// </summary>
  public static TD_PDF_PDFArray createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr __result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFArray ret;
    if (mt != null) {
      mt.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFArray>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFArray), __result, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFArray>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFArray), __result, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFArray>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFArray), __result, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void push_int(int nV) {
    // The value is passed to the native array as is; failures surface only through the
    // pending-exception check that follows.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_push_int(swigCPtr, nV);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void push_bool(bool bV) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_push_bool(swigCPtr, bV);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void push_number(double dNumber) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_push_number(swigCPtr, dNumber);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    // The stream and version wrappers are converted with getCPtr, so a null argument reaches the
    // native export as a null pointer.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and taking a raw pointer, so it can be called without a wrapper instance.
  /// </summary>
  static protected string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFArray_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
