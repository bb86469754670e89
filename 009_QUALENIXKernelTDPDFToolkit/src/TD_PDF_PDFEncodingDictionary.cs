/*
 * Wraps a native PDF encoding dictionary so managed code can use it. Each instance holds its own
 * handle to the native object and forwards type queries over P/Invoke, rethrowing any error the
 * native side left pending. The createObject overloads build the native object for a document,
 * wrap it, and register it with the current memory transaction when one is open. Dispose frees the
 * native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using global::System;
using global::System.Runtime.InteropServices;


public class TD_PDF_PDFEncodingDictionary : TD_PDF_PDFDictionary { 
  /// <summary>
  /// This class's own pointer to the native object. The base class keeps the upcast pointer
  /// instead, and this one is reset to zero once the wrapper is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  private System.Object locker = new System.Object();
  /// <summary>
  /// The base class receives the upcast pointer so that inherited calls address the base part of
  /// the native object. The HandleRef keeps this wrapper reachable until any native call that uses
  /// it has returned.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFEncodingDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFEncodingDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so a native call receives a null pointer rather than
  /// failing here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFEncodingDictionary obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The ownership flag is cleared before the delete, and the handle is zeroed after it, so a
  /// second call skips both steps while base.Dispose still runs every time. The lock stops two
  /// threads from deleting the same object.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFEncodingDictionary(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFEncodingDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are stored as pending instead of being thrown across the boundary. This check
    // rethrows such an error before the result is used.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFEncodingDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// When a transaction is open, a wrapper built with the flag true goes to the transaction, and a
  /// second wrapper built without it is returned, both over the same native pointer. The pending
  /// check runs only after both wrappers exist. A null pDoc sends a zero pointer.
  /// </summary>
  public static TD_PDF_PDFEncodingDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) { QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction(); IntPtr x = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFEncodingDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect); TD_PDF_PDFEncodingDictionary result = null; if(tr != null) { tr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFEncodingDictionary>(typeof(TD_PDF_PDFEncodingDictionary), x, true)); result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFEncodingDictionary>(typeof(TD_PDF_PDFEncodingDictionary), x); } else { result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFEncodingDictionary>(typeof(TD_PDF_PDFEncodingDictionary), x, true); } if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return result; } 

  /// <summary>
  /// This overload follows the same flow but calls the native variant that takes only the document
  /// pointer.
  /// </summary>
  public static TD_PDF_PDFEncodingDictionary createObject(TD_PDF_PDFDocument pDoc) { QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction(); IntPtr x = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFEncodingDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc)); TD_PDF_PDFEncodingDictionary result = null; if(tr != null) { tr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFEncodingDictionary>(typeof(TD_PDF_PDFEncodingDictionary), x, true)); result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFEncodingDictionary>(typeof(TD_PDF_PDFEncodingDictionary), x); } else { result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFEncodingDictionary>(typeof(TD_PDF_PDFEncodingDictionary), x, true); } if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return result; } 

  /// <summary>
  /// It takes a raw pointer rather than a wrapper, so the native class name can be read before any
  /// wrapper exists.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFEncodingDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
