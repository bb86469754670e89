/*
 * Wraps a native PDF output-intents dictionary for managed code. Its methods pass calls through
 * the PINVOKE class and rethrow exceptions that the native side left pending. The createObject
 * overloads build wrappers whose ownership of the native object goes either to the caller or to
 * the current memory transaction. Dispose frees the native object only when this wrapper owns it,
 * and then chains to the base class.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFOutputIntentsDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Derived-type native pointer, kept apart from the upcast pointer held by the base class.
  /// </summary>
  private HandleRef swigCPtr;
  private new object locker = new object();

  /// <summary>
  /// The pointer is upcast for the base constructor and stored raw here. cMemoryOwn marks whether
  /// this wrapper must delete the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFOutputIntentsDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so native functions receive an empty pointer instead of the
  /// call failing in managed code.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFOutputIntentsDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Ownership is dropped before deleting, so repeated Dispose calls never free the native object
    // twice. The handle is reset whether or not the object was owned.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFOutputIntentsDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_isKindOf(swigCPtr, (int)objType);
    // Each native call is followed by this check, which turns an error stored by the PINVOKE layer
    // into a managed exception.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // Integer from the native side, cast directly to the enum.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFOutputIntentsDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // If a transaction is current, the transaction keeps an owning wrapper and the caller gets a
    // non-owning one over the same pointer. Otherwise the caller's wrapper owns the native object
    // and must dispose it.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFOutputIntentsDictionary ret = null;
    if (memTr != null) {
      memTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutputIntentsDictionary>(typeof(TD_PDF_PDFOutputIntentsDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutputIntentsDictionary>(typeof(TD_PDF_PDFOutputIntentsDictionary), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutputIntentsDictionary>(typeof(TD_PDF_PDFOutputIntentsDictionary), cPtr, true);
    }
    
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses the native create entry that takes no isIndirect flag, with the same ownership rules as
  /// the two-argument overload.
  /// </summary>
  public static TD_PDF_PDFOutputIntentsDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFOutputIntentsDictionary ret = null;
    if (memTr != null) {
      memTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutputIntentsDictionary>(typeof(TD_PDF_PDFOutputIntentsDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutputIntentsDictionary>(typeof(TD_PDF_PDFOutputIntentsDictionary), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutputIntentsDictionary>(typeof(TD_PDF_PDFOutputIntentsDictionary), cPtr, true);
    }
    
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both arguments are passed through getCPtr, so a null stream or version reaches native code as
  /// a zero pointer.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hides the base static method with new. It takes a raw native pointer and returns the name
  /// reported by the native side.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutputIntentsDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
