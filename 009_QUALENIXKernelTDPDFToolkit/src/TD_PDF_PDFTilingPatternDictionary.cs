/*
 * Wraps the native dictionary of a tiling pattern. Calls go through TD_PDFToolkit_GlobalsPINVOKE
 * using swigCPtr, and any pending native exception is rethrown after each call. Instances come
 * from createObject, given a TD_PDF_PDFDocument, or from TD_PDF_PDFTilingPattern.dictionary().
 * Ownership of the native object follows the current MemoryTransaction when one is open.
 */
using global::System;
using global::System.Runtime.InteropServices;
using global::QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFTilingPatternDictionary : TD_PDF_PDFStreamDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFTilingPatternDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPatternDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFTilingPatternDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // A nonzero handle means the native object is still attached. Clearing swigCMemOwn before the
    // delete keeps a second Dispose from freeing it again, and base.Dispose runs in every case.
    lock(this) {      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFTilingPatternDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPatternDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPatternDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFTilingPatternDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // A null pDoc reaches the native factory as a zero handle through getCPtr.
    IntPtr dataPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFTilingPatternDictionary ret = null;
    // When a transaction is open, the owning wrapper is registered with it, and the returned one
    // does not delete the native object on Dispose.
    if(mt != null)
    {
	    mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, true));
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, false);
    }
    else
    {
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, true);
    }

    // This is checked only after wrapping, so a failed native call can still leave a wrapper
    // registered with the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFTilingPatternDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // This overload passes no isIndirect argument; ownership is handled as above.
    IntPtr dataPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFTilingPatternDictionary ret = null;
    if(mt != null)
    {
	    mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, true));
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, false);
    }
    else
    {
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a raw pointer rather than a wrapper, so the native class name can be read before a
  /// wrapper exists.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPatternDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
