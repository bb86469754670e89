/*
 * Wraps a native PDF annotation dictionary, adding no members of its own beyond type queries and
 * creation. Calls pass the stored native pointer to P/Invoke functions and then rethrow any
 * pending native exception. createObject hands ownership of a new native object either to the
 * current memory transaction or to the caller. Dispose deletes the native object only when this
 * wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFAnnotationDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// The pointer as given to the constructor, before the upcast; native calls made by this class
  /// use it, while base-class calls use the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The upcast converts cPtr to the base dictionary's native pointer type for the base
  /// constructor; ownership is passed on to the base as cMemoryOwn.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFAnnotationDictionary (IntPtr cPtr, bool cMemoryOwn) : base (TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationDictionary_SWIGUpcast (cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef (this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr (TD_PDF_PDFAnnotationDictionary obj) {
    // A null wrapper yields a zero handle instead of throwing, so native functions can be called
    // with a missing argument.
    return (obj == null) ? new HandleRef (null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose (bool disposing) {
    // The instance lock makes the check-then-delete sequence atomic with respect to other Dispose
    // calls on this object.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership first means that even if deletion is attempted again, only one
          // delete call can happen.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFAnnotationDictionary (swigCPtr);
        }
        // After this the wrapper no longer refers to native memory, whether or not it owned it.
        swigCPtr = new HandleRef (null, IntPtr.Zero);
      }
      base.Dispose (disposing);
    }
  }

  public override bool isKindOf (TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationDictionary_isKindOf (swigCPtr, (int)objType);
    // Converts an error left by the native call into a managed exception; without it the failure
    // would pass unnoticed and ret would be returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native type id comes back as int and is cast to the enum without a range check, so an
    // unknown value becomes an unnamed enum value rather than an error.
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationDictionary_type (swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationDictionary_createObject__SWIG_0 (TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFAnnotationDictionary retObject;
    // If a transaction exists it receives the owning wrapper and the caller gets a non-owning one
    // for the same pointer; otherwise the caller's wrapper owns the object and must be disposed to
    // free it.
    if (mt != null) {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationDictionary>(typeof(TD_PDF_PDFAnnotationDictionary), ret, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationDictionary>(typeof(TD_PDF_PDFAnnotationDictionary), ret, false);
    }
    else
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationDictionary>(typeof(TD_PDF_PDFAnnotationDictionary), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  public static TD_PDF_PDFAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // This overload calls the native variant without isIndirect; the ownership steps that follow
    // match the other overload.
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationDictionary_createObject__SWIG_1 (TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFAnnotationDictionary retObject;
    if (mt != null) {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationDictionary>(typeof(TD_PDF_PDFAnnotationDictionary), ret, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationDictionary>(typeof(TD_PDF_PDFAnnotationDictionary), ret, false);
    }
    else
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFAnnotationDictionary>(typeof(TD_PDF_PDFAnnotationDictionary), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  /// <summary>
  /// Returns the native class name for a raw pointer; being static, it needs no wrapper around that
  /// pointer.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAnnotationDictionary_getRealClassName (ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
