/*
 * Wraps a native number format dictionary, a TD_PDF_PDFDictionary subtype, so managed code can
 * create one in a PDF document and ask for its type. Each method passes the stored native handle
 * to TD_PDFToolkit_GlobalsPINVOKE and rethrows any exception that native code left pending.
 * createObject decides ownership from the current MemoryTransaction, and Dispose deletes the
 * native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The dictionary base holds the upcast pointer; this class keeps the original one for calls
/// specific to the number format dictionary.
/// </summary>
public class TD_PDF_PDFNumberFormatDictionary : TD_PDF_PDFDictionary {
  private HandleRef swigCPtr;
  /// <summary>
  /// cMemoryOwn set to true makes this wrapper responsible for deleting the native dictionary in
  /// Dispose.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFNumberFormatDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberFormatDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  private object locker = new object();
  /// <summary>
  /// A null wrapper yields a zero handle, which native code receives as a null pointer.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFNumberFormatDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The lock keeps two Dispose calls from deleting the same native dictionary twice.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership first means a second call never reaches the delete; the handle is
          // then zeroed, but base.Dispose still runs on every call.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFNumberFormatDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The result is only returned after the pending-exception check, so a native error replaces it
  /// with a thrown exception.
  /// </summary>
  public override bool isKindOf(global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberFormatDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberFormatDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Creates the dictionary in pDoc with isIndirect passed through; a null pDoc becomes a null
  /// pointer.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_0(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary ret = null;
    // Under an open transaction the transaction receives the owning wrapper and the caller a
    // non-owning one for the same pointer; otherwise the caller's wrapper owns the dictionary.
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership rule, through a native entry point that takes no isIndirect argument.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_1(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc));
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary ret = null;
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberFormatDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Needs only a raw pointer, not an instance, and returns the class name native code reports for
  /// it.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberFormatDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
