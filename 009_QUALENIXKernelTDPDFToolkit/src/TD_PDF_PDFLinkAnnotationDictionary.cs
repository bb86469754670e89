/*
 * Managed wrapper for a native link annotation dictionary, built on the annotation dictionary
 * wrapper. Type queries, creation and class-name lookup are forwarded to native functions in
 * TD_PDFToolkit_GlobalsPINVOKE, and each call is followed by a check for a pending native
 * exception. Ownership is decided at creation: the current memory transaction owns the native
 * object when one exists, and otherwise the returned wrapper does. Dispose releases the native
 * object only for an owning wrapper and then zeroes the handle.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFLinkAnnotationDictionary : TD_PDF_PDFAnnotationDictionary {
  /// <summary>
  /// Native pointer used for every call from this class; the base constructor gets the result of
  /// the upcast function instead.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFLinkAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLinkAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFLinkAnnotationDictionary obj) {
    // Returns a zero handle for null, so callers can pass a missing link annotation straight to
    // native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes the native object, and the flag is reset first so the
        // delete happens at most once for this wrapper.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFLinkAnnotationDictionary(swigCPtr);
        }
        // Zeroing the handle makes later native calls from this instance receive a null pointer
        // rather than a freed one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLinkAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    // This check follows each native call and rethrows an exception that native code recorded
    // during the call.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLinkAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFLinkAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFLinkAnnotationDictionary ret = null;
    // Example: inside a transaction, the call yields two wrappers over one cPtr. The transaction
    // keeps the owning one, and the caller gets the non-owning one, so its Dispose does not free
    // native memory. Outside a transaction, the caller's wrapper is the owner.
    if (mtr != null)
    {
      mtr.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLinkAnnotationDictionary>(typeof(TD_PDF_PDFLinkAnnotationDictionary), cPtr, true));
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLinkAnnotationDictionary>(typeof(TD_PDF_PDFLinkAnnotationDictionary), cPtr, false);
    }
    else {
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLinkAnnotationDictionary>(typeof(TD_PDF_PDFLinkAnnotationDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Differs from the overload above only in calling the native variant without isIndirect.
  /// </summary>
  public static TD_PDF_PDFLinkAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFLinkAnnotationDictionary ret = null;
    if (mtr != null)
    {
      mtr.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLinkAnnotationDictionary>(typeof(TD_PDF_PDFLinkAnnotationDictionary), cPtr, true));
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLinkAnnotationDictionary>(typeof(TD_PDF_PDFLinkAnnotationDictionary), cPtr, false);
    }
    else {
      ret = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLinkAnnotationDictionary>(typeof(TD_PDF_PDFLinkAnnotationDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and pointer-based, so the native class name can be read for any pointer without
    // building a wrapper.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLinkAnnotationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
