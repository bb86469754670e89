/*
 * Wraps a native PDF3dAnnotationDictionary object so managed code can create one for a PDF
 * document, ask its type and release it. The wrapper holds two pointers to the same native object.
 * It keeps its own pointer in swigCPtr and passes a pointer converted for the annotation base
 * class to that base, which also holds the inherited ownership flag. After each native call it
 * checks for a pending native error and rethrows it as a managed exception. createObject chooses
 * who deletes the native object by checking whether the memory manager has a current transaction.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dAnnotationDictionary : TD_PDF_PDFAnnotationDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dAnnotationDictionary obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer rather than
    // this method throwing.
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// The ownership flag is cleared before the native delete, so a repeated Dispose on this wrapper
  /// cannot delete twice. The pointer is zeroed whether or not this wrapper owned it, and
  /// base.Dispose runs on every call, even when the handle was already zero.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dAnnotationDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum crosses to native code as its integer value, and the result is returned only if no
    // native error is pending.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before the native object exists. With a transaction, an owning
    // wrapper is registered with it and a second, non-owning wrapper of the same pointer is
    // returned, so deletion follows the transaction and not the caller's Dispose. Without one, the
    // returned wrapper owns the object.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dAnnotationDictionary ret = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnnotationDictionary>(typeof(TD_PDF_PDF3dAnnotationDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnnotationDictionary>(typeof(TD_PDF_PDF3dAnnotationDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnnotationDictionary>(typeof(TD_PDF_PDF3dAnnotationDictionary), cPtr, true);
    }
    // This check runs only after the wrappers are built, so an error from the native create is
    // raised here.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Ownership follows the same transaction rules as the overload above; isIndirect is not
    // passed, so that choice is made on the native side.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dAnnotationDictionary ret = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnnotationDictionary>(typeof(TD_PDF_PDF3dAnnotationDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnnotationDictionary>(typeof(TD_PDF_PDF3dAnnotationDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnnotationDictionary>(typeof(TD_PDF_PDF3dAnnotationDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Takes a raw pointer instead of a wrapper, so it can be asked about a native object that has
    // no wrapper yet.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnnotationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
