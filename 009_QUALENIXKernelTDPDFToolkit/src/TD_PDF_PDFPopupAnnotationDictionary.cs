/*
 * Managed wrapper for a native PDF popup annotation dictionary: it creates the object in a
 * document, reports its type and frees it. The constructor keeps the raw pointer for this class
 * and gives the upcast pointer to the base wrapper, so each level holds its own handle.
 * createObject decides who owns the native object from the current memory transaction, and Dispose
 * deletes it only for the owning wrapper. Each query and factory call is followed by a rethrow of
 * any pending native exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFPopupAnnotationDictionary : TD_PDF_PDFAnnotationDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFPopupAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPopupAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFPopupAnnotationDictionary obj) {
    // A null wrapper yields a zero handle, so the null reaches native code as a null pointer
    // instead of failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete call, so this wrapper deletes the native object
        // at most once; a non-owning wrapper only drops its handle.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFPopupAnnotationDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPopupAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    // An error raised on the native side is stored as pending; it is rethrown here, so the result
    // is not returned in that case.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPopupAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFPopupAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFPopupAnnotationDictionary retVal = null;
    // With an active memory transaction the same native pointer gets two wrappers: the one added
    // to the transaction owns it and the returned one does not, so disposing the returned object
    // leaves the native object to the transaction.
    if (txn != null) {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPopupAnnotationDictionary>(typeof(TD_PDF_PDFPopupAnnotationDictionary), result, true));
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPopupAnnotationDictionary>(typeof(TD_PDF_PDFPopupAnnotationDictionary), result, false);
    } else
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPopupAnnotationDictionary>(typeof(TD_PDF_PDFPopupAnnotationDictionary), result, true);
    // The wrappers are built before this check, so they exist even when the native call failed.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public static TD_PDF_PDFPopupAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFPopupAnnotationDictionary retVal = null;
    if (txn != null) {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPopupAnnotationDictionary>(typeof(TD_PDF_PDFPopupAnnotationDictionary), result, true));
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPopupAnnotationDictionary>(typeof(TD_PDF_PDFPopupAnnotationDictionary), result, false);
    } else
        retVal = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPopupAnnotationDictionary>(typeof(TD_PDF_PDFPopupAnnotationDictionary), result, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  /// <summary>
  /// Static and pointer-based, so it needs no wrapper instance to ask the native side for the class
  /// name.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPopupAnnotationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
