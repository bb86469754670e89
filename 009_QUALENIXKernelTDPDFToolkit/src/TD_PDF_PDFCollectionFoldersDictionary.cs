/*
 * Holds a native collection folders dictionary behind a managed wrapper, so the PDF toolkit can
 * create, identify and free it via TD_PDFToolkit_GlobalsPINVOKE. The createObject overloads fetch
 * a native pointer for a document and build wrappers around it. If a memory transaction is
 * current, the transaction owns the object and the caller gets a non-owning view. isKindOf, type
 * and getRealClassName each check SWIGPendingException after their native call, so native errors
 * reach managed callers as exceptions. Dispose deletes only through an owning wrapper and always
 * ends by disposing the base.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFCollectionFoldersDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Keeps the pointer as passed in, before upcast. HandleRef prevents this wrapper from being
  /// collected while a native call that received it is running.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionFoldersDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFoldersDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFCollectionFoldersDictionary obj) {
    // A null argument yields a HandleRef with a zero pointer, letting native calls receive null
    // instead of the caller throwing.
    if (obj != null) {
      return obj.swigCPtr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }




  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Ownership is dropped before the native delete, so a later Dispose sees false and skips a
        // second delete of the same object.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionFoldersDictionary(swigCPtr);
        }
        // Resetting to a zero handle makes repeated Dispose calls skip this block, while
        // base.Dispose below still runs each time.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFoldersDictionary_isKindOf(swigCPtr, (int)objType);
    // Errors raised on the native side wait as pending; this rethrows one as a managed exception
    // before the result goes back.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFoldersDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The int from native code becomes the enum directly, without a range check.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFCollectionFoldersDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // The transaction found here, if any, takes ownership of the new native object below.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);

      TD_PDF_PDFCollectionFoldersDictionary ret = null;
      if(mtr != null)
      {
          // One cPtr gets two wrappers: the transaction's owns it (true), and the returned one
          // does not (false). Disposing the returned wrapper therefore leaves the native object
          // alone.
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFoldersDictionary>(typeof(TD_PDF_PDFCollectionFoldersDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFoldersDictionary>(typeof(TD_PDF_PDFCollectionFoldersDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFoldersDictionary>(typeof(TD_PDF_PDFCollectionFoldersDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  public static TD_PDF_PDFCollectionFoldersDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Uses the native variant that takes only the document; the wrapping and ownership steps
      // match the overload above.
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));

      TD_PDF_PDFCollectionFoldersDictionary ret = null;
      if(mtr != null)
      {
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFoldersDictionary>(typeof(TD_PDF_PDFCollectionFoldersDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFoldersDictionary>(typeof(TD_PDF_PDFCollectionFoldersDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFoldersDictionary>(typeof(TD_PDF_PDFCollectionFoldersDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  protected static string getRealClassName(global::System.IntPtr ptr) {
    // Accepts a bare IntPtr, so the native class name is available without a wrapper of this type.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFoldersDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
