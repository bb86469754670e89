/*
 * Gives managed code a handle on a native collection field dictionary. It is created, type-checked
 * and destroyed through TD_PDFToolkit_GlobalsPINVOKE. Both createObject overloads get a native
 * pointer and wrap it. When the memory manager has a current transaction, the transaction's
 * wrapper owns the object and the caller's wrapper does not. After each native call,
 * SWIGPendingException is checked so that a native error is rethrown on the managed side. Dispose
 * deletes the native object only through an owning wrapper and then zeroes swigCPtr.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFCollectionFieldDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Stores the pointer exactly as the constructor received it. HandleRef ties this wrapper's
  /// lifetime to each native call that uses it.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionFieldDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFieldDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFCollectionFieldDictionary obj) {
    // For null, a HandleRef around a zero pointer is returned, so passing a null wrapper sends a
    // null pointer to native code.
    if (obj != null) {
      return obj.swigCPtr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }




  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Setting swigCMemOwn to false before the delete ensures that a second Dispose cannot free
        // the same native object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionFieldDictionary(swigCPtr);
        }
        // A zero handle marks the wrapper as released; base.Dispose is still called whether or not
        // this block ran.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFieldDictionary_isKindOf(swigCPtr, (int)objType);
    // The native layer stores errors as pending instead of throwing; this line turns one into a
    // managed exception before returning.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFieldDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The cast trusts the native int and does not check that it is a defined TD_PDF_PDFTypeId
    // member.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFCollectionFieldDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // A non-null transaction means the native object's lifetime is handed to it below.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);

      TD_PDF_PDFCollectionFieldDictionary ret = null;
      if(mtr != null)
      {
          // Two wrappers are made over the same cPtr. The owning one (true) goes to the
          // transaction, and the non-owning one (false) is returned. Disposing the returned
          // wrapper therefore never calls delete_TD_PDF_PDFCollectionFieldDictionary.
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFieldDictionary>(typeof(TD_PDF_PDFCollectionFieldDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFieldDictionary>(typeof(TD_PDF_PDFCollectionFieldDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFieldDictionary>(typeof(TD_PDF_PDFCollectionFieldDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  public static TD_PDF_PDFCollectionFieldDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Calls the native variant that takes only the document; the steps that follow match the
      // overload above.
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));

      TD_PDF_PDFCollectionFieldDictionary ret = null;
      if(mtr != null)
      {
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFieldDictionary>(typeof(TD_PDF_PDFCollectionFieldDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFieldDictionary>(typeof(TD_PDF_PDFCollectionFieldDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionFieldDictionary>(typeof(TD_PDF_PDFCollectionFieldDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  protected static string getRealClassName(global::System.IntPtr ptr) {
    // Works from a raw IntPtr, so the native class name can be fetched without creating a wrapper
    // first.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionFieldDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
