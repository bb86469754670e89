/*
 * Wraps a native PDF font descriptor, a kind of PDF dictionary, in a managed class that keeps the
 * native pointer in a HandleRef. Each member forwards to an entry point in
 * TD_PDFToolkit_GlobalsPINVOKE and then rethrows any exception the native side left pending. The
 * createObject factories pick who deletes the native object: an open memory transaction if there
 * is one, otherwise the returned wrapper.
 */
#pragma warning disable 1591

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFFontDescriptor : TD_PDF_PDFDictionary {
  private new System.Runtime.InteropServices.HandleRef swigCPtr;
  private new object locker = new object();
  /// <summary>
  /// The base receives the pointer after TD_PDF_PDFFontDescriptor_SWIGUpcast, while this class
  /// keeps it unchanged; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontDescriptor(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static new System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFFontDescriptor obj) {
    // A null wrapper becomes a zero HandleRef, so native code sees a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock keeps two threads that dispose the same wrapper from both deleting the native
    // object.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so a repeated Dispose cannot delete twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontDescriptor(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Base disposal runs every time, inside the lock, even when the handle was already zero.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor_isKindOf(swigCPtr, (int)objType);
    // Native errors are held as a pending exception, so this check turns them into a managed throw
    // before ret is returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFFontDescriptor createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontDescriptor tdObj = null;
    // Inside a transaction, the wrapper built with true goes to the transaction and the returned
    // one, built with false over the same pointer, never deletes it; outside one, the returned
    // wrapper owns the native object.
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor>(typeof(TD_PDF_PDFFontDescriptor), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor>(typeof(TD_PDF_PDFFontDescriptor), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor>(typeof(TD_PDF_PDFFontDescriptor), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public static TD_PDF_PDFFontDescriptor createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Uses the native overload without isIndirect; ownership handling matches the overload above.
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontDescriptor tdObj = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor>(typeof(TD_PDF_PDFFontDescriptor), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor>(typeof(TD_PDF_PDFFontDescriptor), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor>(typeof(TD_PDF_PDFFontDescriptor), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  protected new static string getRealClassName(global::System.IntPtr ptr) {
    // Static and taking a raw pointer, so a class name can be read before any wrapper exists.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}

#pragma warning restore 1591
