/*
 * Wraps a native PDF annotation flags value, a subclass of the PDF integer wrapper, and adds
 * single-bit access through setBit and getBit. Every member forwards the stored native pointer to
 * a P/Invoke function and rethrows any exception the native code left pending. createObject
 * decides whether the caller or the current memory transaction owns the new native object. Dispose
 * releases that object only through the owning wrapper and leaves this wrapper holding a zero
 * handle.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFAnnotationFlags : TD_PDF_PDFInteger {
  /// <summary>
  /// Native pointer of the flags object as received; the integer base class keeps its own upcast
  /// copy, and the calls in this class use this one.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The upcast call converts cPtr to the native integer pointer the base constructor expects;
  /// cMemoryOwn tells Dispose whether deleting the native object is this wrapper's job.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFAnnotationFlags (IntPtr cPtr, bool cMemoryOwn) : base (TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_SWIGUpcast (cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef (this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr (TD_PDF_PDFAnnotationFlags obj) {
    // Null maps to a zero handle rather than an exception, which lets callers pass a missing
    // object to native functions.
    return (obj == null) ? new HandleRef (null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose (bool disposing) {
    // The instance lock keeps concurrent Dispose calls from both seeing a live, owned handle and
    // deleting twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the delete call, so a second pass can never reach the
          // delete.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFAnnotationFlags (swigCPtr);
        }
        // The handle is reset for owning and non-owning wrappers alike, so calls made after
        // Dispose use a zero handle.
        swigCPtr = new HandleRef (null, IntPtr.Zero);
      }
      base.Dispose (disposing);
    }
  }

  public override bool isKindOf (TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_isKindOf (swigCPtr, (int)objType);
    // A failure inside the native call is stored as pending rather than thrown; this line rethrows
    // it before the result is trusted.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The result crosses as int and is cast to the type-id enum; an unknown value becomes an
    // unnamed enum value, not an exception.
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_type (swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFAnnotationFlags createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_createObject__SWIG_0 (TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFAnnotationFlags retObject;
    // Under a transaction the transaction keeps the owning wrapper and the caller gets a
    // non-owning one, so disposing the result does not delete the native object; with no
    // transaction the returned wrapper owns it.
    if (mt != null) {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationFlags>(typeof(TD_PDF_PDFAnnotationFlags), ret, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationFlags>(typeof(TD_PDF_PDFAnnotationFlags), ret, false);
    }
    else
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationFlags>(typeof(TD_PDF_PDFAnnotationFlags), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  public static TD_PDF_PDFAnnotationFlags createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Identical ownership handling to the overload above, with no isIndirect argument passed to
    // the native call.
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_createObject__SWIG_1 (TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFAnnotationFlags retObject;
    if (mt != null) {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationFlags>(typeof(TD_PDF_PDFAnnotationFlags), ret, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationFlags>(typeof(TD_PDF_PDFAnnotationFlags), ret, false);
    }
    else
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationFlags>(typeof(TD_PDF_PDFAnnotationFlags), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  /// <summary>
  /// The flag is passed as its int enum value together with the new state; the change is made to
  /// the native integer, not to any managed copy.
  /// </summary>
  public virtual void setBit(TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum bitNum, bool bVal) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_setBit (swigCPtr, (int)bitNum, bVal);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool getBit(TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum bitNum) {
    // Reads one flag as a bool from the native integer, so the result reflects any earlier setBit
    // call on the same native object.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_getBit (swigCPtr, (int)bitNum);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and pointer-based, so it can ask the native side for the class name without a wrapper
  /// instance.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationFlags_getRealClassName (ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
