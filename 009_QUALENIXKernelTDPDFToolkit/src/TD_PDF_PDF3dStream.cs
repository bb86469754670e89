/*
 * Wraps a native PDF 3D stream so managed code can create it, reach its stream dictionary, and
 * move data in and out. Each method sends this wrapper's native handle to a P/Invoke entry point,
 * then rethrows any error the native side left pending. createObject and getDictionary both build
 * their result wrappers from the memory manager's current transaction. With a transaction, that
 * transaction holds the owning wrapper; without one, the caller does.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dStream : TD_PDF_PDFStream {
  /// <summary>
  /// Derived-type pointer, kept apart from the upcast pointer the base class stores. HandleRef
  /// keeps this wrapper alive during native calls. Dispose zeroes it.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dStream(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dStream obj) {
    // Maps null to a zero handle, so a missing stream reaches native code as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Under lock(this), the native delete runs only when the handle is non-zero and swigCMemOwn is
  /// set. The flag is cleared first and the handle zeroed afterwards, so repeated calls skip the
  /// delete, and base.Dispose still runs each time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The memory transaction is fetched before the native create. If one is active, it receives an
  /// owning wrapper, and the caller gets a non-owning one, so disposing the result does not delete
  /// the native stream.
  /// </summary>
  public static TD_PDF_PDF3dStream createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dStream ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStream>(typeof(TD_PDF_PDF3dStream), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStream>(typeof(TD_PDF_PDF3dStream), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStream>(typeof(TD_PDF_PDF3dStream), cPtr, true);
    }
    // The pending check comes after both wrappers are built, so a registered wrapper exists even
    // when this throws.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Handles ownership like the overload above, calling the native entry point that takes only the
  /// document.
  /// </summary>
  public static TD_PDF_PDF3dStream createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dStream ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStream>(typeof(TD_PDF_PDF3dStream), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStream>(typeof(TD_PDF_PDF3dStream), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStream>(typeof(TD_PDF_PDF3dStream), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TD_PDF_PDF3dStreamDictionary getDictionary() {
    // Each call builds new wrappers over the pointer the native side returns. Under a transaction
    // the returned dictionary does not own it, and without one, disposing the result deletes the
    // native dictionary.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_getDictionary(swigCPtr);
    TD_PDF_PDF3dStreamDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dStreamDictionary>(typeof(TD_PDF_PDF3dStreamDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pBuf and nSize are forwarded unchanged, and nothing here checks nSize against the string's
  /// length. Being virtual, a subclass override replaces the native forwarding.
  /// </summary>
  public virtual void putData(string pBuf, uint nSize) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_putData(swigCPtr, pBuf, nSize);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same forwarding as putData, with the same unchecked nSize.
  /// </summary>
  public virtual void getData(string pBuf, uint nSize) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_getData(swigCPtr, pBuf, nSize);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static and pointer-based, so no wrapper is needed. new hides the inherited version instead of
  /// overriding it.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dStream_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
