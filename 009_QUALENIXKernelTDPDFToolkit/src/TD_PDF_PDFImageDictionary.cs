/*
 * Wraps a native PDF image dictionary object and forwards each call through P/Invoke. The wrapper
 * keeps its own HandleRef to the native pointer and passes an upcast copy to the base class. Each
 * native call is followed by a check that rethrows any exception the native side queued. The
 * createObject overloads build a native object and decide whether the caller's wrapper or the
 * current memory transaction owns it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFImageDictionary : TD_PDF_PDFXObjectDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFImageDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFImageDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFImageDictionary obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    // NullReferenceException being raised here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the native delete, and the handle is then zeroed, so a
        // repeated Dispose deletes nothing twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFImageDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFImageDictionary_isKindOf(swigCPtr, (int)objType);
    // A native failure is reported through the pending-exception slot rather than the return
    // value, so it is rethrown before ret is used.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFImageDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFImageDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction memoryManagerTransaction = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFImageDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFImageDictionary retObject = null;
    // With a transaction open, the owning wrapper is handed to the transaction and the caller gets
    // a non-owning wrapper over the same pointer. Without one, the returned wrapper owns the
    // native object.
    if (memoryManagerTransaction != null)
    {
      memoryManagerTransaction.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFImageDictionary>(typeof(TD_PDF_PDFImageDictionary), retPtr, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFImageDictionary>(typeof(TD_PDF_PDFImageDictionary), retPtr, false);
    } else
    {
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFImageDictionary>(typeof(TD_PDF_PDFImageDictionary), retPtr, true);
    }

    // The wrappers are built before this check, so they exist even when the native call left an
    // exception pending.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }

  public static TD_PDF_PDFImageDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction memoryManagerTransaction = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // This overload omits the isIndirect argument and otherwise follows the same ownership rules
    // as the one above.
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFImageDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFImageDictionary retObject = null;
    if (memoryManagerTransaction != null)
    {
      memoryManagerTransaction.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFImageDictionary>(typeof(TD_PDF_PDFImageDictionary), retPtr, true));
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFImageDictionary>(typeof(TD_PDF_PDFImageDictionary), retPtr, false);
    } else
    {
      retObject = Helpers.odCreateObjectInternal<TD_PDF_PDFImageDictionary>(typeof(TD_PDF_PDFImageDictionary), retPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObject;
  }
   
  protected static string getRealClassName(System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFImageDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
