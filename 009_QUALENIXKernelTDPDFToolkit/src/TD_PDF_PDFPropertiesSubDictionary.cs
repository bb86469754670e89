/*
 * Managed wrapper for a native PDF properties sub-dictionary, derived from the sub-dictionary
 * wrapper. Objects come from the createObject factories, which create the native object in a
 * document and split ownership between the caller and any open memory transaction. Queries such as
 * isKindOf, type and getDefBase are thin calls on this class's native handle, each followed by a
 * check that turns a pending native error into a managed exception. Dispose frees the native
 * object when owned, then hands off to the base.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFPropertiesSubDictionary : TD_PDF_PDFSubDictionary {
  /// <summary>
  /// Separate from the base class's handle, which the base receives from the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFPropertiesSubDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFPropertiesSubDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes; wrappers returned by createObject inside a transaction
        // are non-owning and just zero their handle here.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFPropertiesSubDictionary(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip the delete block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFPropertiesSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Read before the native object is created; if txn is null, the caller's wrapper becomes the
    // owner.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFPropertiesSubDictionary retVal = null;
    if (txn != null) {
        // This owning wrapper is kept only by the transaction; the wrapper on the next line points
        // at the same native object without owning it.
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPropertiesSubDictionary>(typeof(TD_PDF_PDFPropertiesSubDictionary), result, true));
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPropertiesSubDictionary>(typeof(TD_PDF_PDFPropertiesSubDictionary), result, false);
    } else
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPropertiesSubDictionary>(typeof(TD_PDF_PDFPropertiesSubDictionary), result, true);
    // Thrown after both wrappers exist, so with a transaction open one wrapper is already
    // registered with it.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  /// <summary>
  /// Only the document is passed; the native entry point differs from the isIndirect overload.
  /// </summary>
  public static TD_PDF_PDFPropertiesSubDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFPropertiesSubDictionary retVal = null;
    if (txn != null) {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPropertiesSubDictionary>(typeof(TD_PDF_PDFPropertiesSubDictionary), result, true));
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPropertiesSubDictionary>(typeof(TD_PDF_PDFPropertiesSubDictionary), result, false);
    } else
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPropertiesSubDictionary>(typeof(TD_PDF_PDFPropertiesSubDictionary), result, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public override string getDefBase() {
    // Overrides the base method by calling this class's own native export and returning its string
    // unchanged.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_getDefBase(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Uses the raw pointer given, not swigCPtr, so it can be used with a pointer that has no
    // wrapper yet.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPropertiesSubDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
