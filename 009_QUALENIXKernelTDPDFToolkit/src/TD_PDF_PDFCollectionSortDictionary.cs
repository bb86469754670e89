/*
 * Represents a native collection sort dictionary in managed code, with creation, type queries and
 * release routed through TD_PDFToolkit_GlobalsPINVOKE. createObject, with or without isIndirect,
 * wraps a new native pointer. An open memory transaction keeps the owning wrapper, and the caller
 * gets one that does not own. Instance methods pass swigCPtr to native code and then check
 * SWIGPendingException so that native failures turn into managed exceptions. Dispose frees the
 * native object only when this wrapper owns it, and zeroes swigCPtr.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFCollectionSortDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Stores the constructor's pointer before any upcast. HandleRef keeps this wrapper from being
  /// collected while a native call that received it runs.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionSortDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSortDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFCollectionSortDictionary obj) {
    // A null wrapper becomes a HandleRef with a zero pointer, so native calls see null and the
    // caller does not throw.
    if (obj != null) {
      return obj.swigCPtr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }




  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Dropping ownership before calling the native delete means a repeated Dispose will not
        // free the same object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionSortDictionary(swigCPtr);
        }
        // With a zero handle, further Dispose calls bypass this block; base.Dispose is still
        // reached on every call.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSortDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are left pending rather than thrown; this check raises one as a managed
    // exception before returning.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSortDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native int is cast to TD_PDF_PDFTypeId without any check that it is a defined member.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFCollectionSortDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // If this finds an open transaction, the transaction owns the native object created below.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);

      TD_PDF_PDFCollectionSortDictionary ret = null;
      if(mtr != null)
      {
          // Two wrappers share one cPtr. The transaction's wrapper owns it (true), and the
          // returned wrapper does not (false), so disposing the returned one skips
          // delete_TD_PDF_PDFCollectionSortDictionary.
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSortDictionary>(typeof(TD_PDF_PDFCollectionSortDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSortDictionary>(typeof(TD_PDF_PDFCollectionSortDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSortDictionary>(typeof(TD_PDF_PDFCollectionSortDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  public static TD_PDF_PDFCollectionSortDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Uses the native entry point that takes only the document, then wraps the result exactly as
      // the overload above does.
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));

      TD_PDF_PDFCollectionSortDictionary ret = null;
      if(mtr != null)
      {
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSortDictionary>(typeof(TD_PDF_PDFCollectionSortDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSortDictionary>(typeof(TD_PDF_PDFCollectionSortDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSortDictionary>(typeof(TD_PDF_PDFCollectionSortDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  protected static string getRealClassName(global::System.IntPtr ptr) {
    // Takes a plain IntPtr, so the native class name can be read without building a wrapper.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSortDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
