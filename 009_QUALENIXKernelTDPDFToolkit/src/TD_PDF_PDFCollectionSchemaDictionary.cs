/*
 * Exposes a native collection schema dictionary to managed code as a TD_PDF_PDFSubDictionary. It
 * is created, queried and freed through TD_PDFToolkit_GlobalsPINVOKE. Two createObject overloads
 * wrap a fresh native pointer; a current memory transaction takes ownership and the caller gets a
 * non-owning wrapper, otherwise the caller owns it. isKindOf, type and getDefBase forward to the
 * native object through swigCPtr, then check SWIGPendingException so native errors surface as
 * managed exceptions. Dispose deletes only through an owning wrapper and zeroes the handle.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFCollectionSchemaDictionary : TD_PDF_PDFSubDictionary {
  /// <summary>
  /// Holds the pointer in the form the constructor got it, before upcast. HandleRef keeps this
  /// wrapper alive for the length of each native call that receives it.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionSchemaDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFCollectionSchemaDictionary obj) {
    // When obj is null, the result wraps a zero pointer, so native code gets null rather than the
    // caller hitting a null reference.
    if (obj != null) {
      return obj.swigCPtr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }




  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Clearing swigCMemOwn first means a second Dispose cannot reach
        // delete_TD_PDF_PDFCollectionSchemaDictionary for the same object.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionSchemaDictionary(swigCPtr);
        }
        // Once zeroed, the handle makes later calls to Dispose skip this block; the base class is
        // still disposed on every call.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are held as pending instead of crossing the boundary; this rethrows one in
    // managed code before returning.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // No check is made that the native int matches a defined enum member.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFCollectionSchemaDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // A current transaction, if present, becomes the owner of the native object created next.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);

      TD_PDF_PDFCollectionSchemaDictionary ret = null;
      if(mtr != null)
      {
          // The same cPtr is wrapped twice. The owning wrapper (true) is registered with the
          // transaction, and the non-owning one (false) is returned. Disposing the returned
          // wrapper therefore does not delete the native schema dictionary.
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSchemaDictionary>(typeof(TD_PDF_PDFCollectionSchemaDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSchemaDictionary>(typeof(TD_PDF_PDFCollectionSchemaDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSchemaDictionary>(typeof(TD_PDF_PDFCollectionSchemaDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  public static TD_PDF_PDFCollectionSchemaDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Calls the native variant that takes only the document, and otherwise follows the steps of
      // the overload above.
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));

      TD_PDF_PDFCollectionSchemaDictionary ret = null;
      if(mtr != null)
      {
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSchemaDictionary>(typeof(TD_PDF_PDFCollectionSchemaDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSchemaDictionary>(typeof(TD_PDF_PDFCollectionSchemaDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSchemaDictionary>(typeof(TD_PDF_PDFCollectionSchemaDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  public override string getDefBase() {
    // The string comes from the native schema dictionary and replaces the base class result for
    // this type.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_getDefBase(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(global::System.IntPtr ptr) {
    // Reads the native class name straight from an IntPtr, so no wrapper of this type has to exist
    // first.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSchemaDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
