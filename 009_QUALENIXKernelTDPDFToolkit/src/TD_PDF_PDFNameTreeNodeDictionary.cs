/*
 * Wraps a native name tree node dictionary so managed code can create one for a PDF document and
 * ask for its type, with each call forwarded through TD_PDFToolkit_GlobalsPINVOKE. Each instance
 * keeps a HandleRef to its native pointer, and the base class gets the pointer returned by the
 * native upcast. Ownership is settled at creation. Inside an active MemoryTransaction the
 * transaction takes an owning wrapper and the caller gets a non-owning one. Otherwise the caller's
 * wrapper owns the native object and Dispose deletes it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

/** <summary>
<para>Represents simple name tree in accordance with PDF 1.7 specification, section 3.8.4.</para>
</summary> */
public class TD_PDF_PDFNameTreeNodeDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Native pointer for this class's view of the object. The HandleRef names this wrapper as
  /// holder, so the wrapper stays reachable while a P/Invoke call using the handle runs.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base receives the upcast pointer rather than cPtr, because the base part of the native
  /// object may not sit at the same address. cMemoryOwn decides whether Dispose deletes the native
  /// object.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFNameTreeNodeDictionary(System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFNameTreeNodeDictionary obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // managed exception.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on this wrapper. The ownership flag is cleared before the native delete and
  /// the handle is zeroed after it, so a repeated Dispose deletes nothing. A non-owning wrapper
  /// only drops its handle, and base.Dispose runs in every case.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFNameTreeNodeDictionary(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFNameTreeNodeDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before the native create. When one exists, two wrappers share cPtr:
    // the owning one goes to the transaction and the returned one does not, so the native object
    // lives as long as the transaction keeps it.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFNameTreeNodeDictionary ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeDictionary>(typeof(TD_PDF_PDFNameTreeNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeDictionary>(typeof(TD_PDF_PDFNameTreeNodeDictionary), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeDictionary>(typeof(TD_PDF_PDFNameTreeNodeDictionary), cPtr, true);
    }
    // This check runs only after wrapping, so after a native failure the transaction may already
    // hold a wrapper for the returned pointer.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the overload above, but it passes no indirect flag and leaves that choice to the native
  /// overload.
  /// </summary>
  public static TD_PDF_PDFNameTreeNodeDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFNameTreeNodeDictionary ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeDictionary>(typeof(TD_PDF_PDFNameTreeNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeDictionary>(typeof(TD_PDF_PDFNameTreeNodeDictionary), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeDictionary>(typeof(TD_PDF_PDFNameTreeNodeDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
