/*
 * Wraps a native PDF base object behind a HandleRef and forwards type queries to native entry
 * points, throwing any exception the native side left pending after each call. Dispose and the
 * finalizer share one cleanup path that deletes the native object only when this wrapper owns it,
 * then zeroes the handle so later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFBaseObject : IDisposable {
  private HandleRef swigCPtr;
  private object locker = new object();
  protected bool swigCMemOwn;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFBaseObject(IntPtr cPtr, bool cMemoryOwn) {
    // When cMemoryOwn is false, Dispose never deletes the native object and only drops the handle.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFBaseObject obj) {
    // A null wrapper maps to a zero handle, so it can be passed to native calls as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TD_PDF_PDFBaseObject() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock stops two callers from both seeing a nonzero handle and deleting the native object
    // twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is cleared before the delete, so a repeated Dispose cannot free the object
          // again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFBaseObject(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseObject_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return returnValue;
  }

  public virtual TD_PDF_PDFTypeId type() {
    int returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseObject_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)returnValue;
  }

}

}
