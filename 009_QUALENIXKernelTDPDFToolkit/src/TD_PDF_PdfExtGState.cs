/*
 * Wraps a native PDF ExtGState dictionary on top of the dictionary wrapper. Each instance keeps
 * its own native handle, queries its type through P/Invoke, and turns errors left pending by
 * native code into managed exceptions. The createObject overloads make the native object for a
 * document and wrap it, giving one wrapper to the current memory transaction when one is open.
 * Dispose frees the native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using global::System;
using global::System.Runtime.InteropServices;


public class TD_PDF_PdfExtGState : TD_PDF_PDFDictionary { 
  /// <summary>
  /// The native pointer for this class's calls. It is separate from the upcast pointer the base
  /// holds, and it is reset to zero on dispose.
  /// </summary>
  private HandleRef swigCPtr;
  private System.Object locker = new System.Object();
  /// <summary>
  /// Giving the base the upcast pointer lets inherited dictionary members run against the same
  /// native object. The HandleRef keeps this wrapper alive until each native call that uses it
  /// returns.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PdfExtGState(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PdfExtGState_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// For a null wrapper this returns a zero handle, so native code sees a null pointer.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PdfExtGState obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The ownership flag is cleared before the delete, so the native object is freed at most once.
  /// The zeroed handle makes later calls go straight to base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PdfExtGState(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The native side stores any error as pending, and it is rethrown here before the result is
    // used.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PdfExtGState_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PdfExtGState_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// If a transaction is open, it receives a wrapper built with the flag true, while the caller
  /// gets a second wrapper over the same pointer built without it. Otherwise the caller's wrapper
  /// alone carries the flag. Pending native errors are thrown only after these wrappers exist.
  /// </summary>
  public static TD_PDF_PdfExtGState createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) { QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction(); IntPtr x = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PdfExtGState_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect); TD_PDF_PdfExtGState result = null; if(tr != null) { tr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PdfExtGState>(typeof(TD_PDF_PdfExtGState), x, true)); result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PdfExtGState>(typeof(TD_PDF_PdfExtGState), x); } else { result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PdfExtGState>(typeof(TD_PDF_PdfExtGState), x, true); } if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return result; } 

  /// <summary>
  /// Same flow as above, using the native variant that takes only the document pointer.
  /// </summary>
  public static TD_PDF_PdfExtGState createObject(TD_PDF_PDFDocument pDoc) { QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction(); IntPtr x = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PdfExtGState_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc)); TD_PDF_PdfExtGState result = null; if(tr != null) { tr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PdfExtGState>(typeof(TD_PDF_PdfExtGState), x, true)); result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PdfExtGState>(typeof(TD_PDF_PdfExtGState), x); } else { result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PdfExtGState>(typeof(TD_PDF_PdfExtGState), x, true); } if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return result; } 

  /// <summary>
  /// It works from a raw pointer, so the native class name is available before any wrapper is
  /// built.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PdfExtGState_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
