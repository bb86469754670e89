/*
 * Wraps a native PDF 3D render-mode dictionary so managed code can create it, set or read its
 * subtype, and export it. Every method forwards this wrapper's native handle to a P/Invoke entry
 * point, then rethrows any error the native side left pending. createObject uses the memory
 * manager's current transaction to decide which wrapper owns the native object. Dispose deletes
 * the native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dRenderModeDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Pointer to the native object as this derived type. HandleRef keeps this wrapper reachable
  /// while a native call uses the pointer. Dispose resets it to zero, and later calls then pass a
  /// null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dRenderModeDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dRenderModeDictionary obj) {
    // A null wrapper becomes a zero handle, so native entry points receive a null pointer instead
    // of this line throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking keeps two threads from both passing the ownership test and deleting the same native
    // object.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so that a re-entrant or repeated Dispose cannot
          // delete twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dRenderModeDictionary(swigCPtr);
        }
        // The handle is zeroed even when this wrapper did not own the object, so a second Dispose
        // skips to base.Dispose, which runs on every path.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum goes to native code as its int value. The pending check that follows each native
    // call is how native errors become managed exceptions.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dRenderModeDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before the native object is created. With a transaction, an owning
    // wrapper is handed to it, and the caller gets a second, non-owning wrapper over the same
    // pointer. Without one, the returned wrapper owns the object, and its Dispose deletes it.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dRenderModeDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dRenderModeDictionary>(typeof(TD_PDF_PDF3dRenderModeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dRenderModeDictionary>(typeof(TD_PDF_PDF3dRenderModeDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dRenderModeDictionary>(typeof(TD_PDF_PDF3dRenderModeDictionary), cPtr, true);
    }
    // This check runs after wrapping, so under a transaction an owning wrapper is already
    // registered when the exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership works as in the overload above, but this one calls the native entry point that takes
  /// only the document.
  /// </summary>
  public static TD_PDF_PDF3dRenderModeDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dRenderModeDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dRenderModeDictionary>(typeof(TD_PDF_PDF3dRenderModeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dRenderModeDictionary>(typeof(TD_PDF_PDF3dRenderModeDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dRenderModeDictionary>(typeof(TD_PDF_PDF3dRenderModeDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setSubtype(TD_PDF_RenderingMode mode) {
    // The cast passes any int through, including one with no named TD_PDF_RenderingMode member.
    // getSubtype casts the native result back without checking it either.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_setSubtype(swigCPtr, (int)mode);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public TD_PDF_RenderingMode getSubtype() {
    TD_PDF_RenderingMode ret = (TD_PDF_RenderingMode)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_getSubtype(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// It is static and takes a raw pointer, so it works before any wrapper exists. new hides the
  /// base version rather than overriding it.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dRenderModeDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
