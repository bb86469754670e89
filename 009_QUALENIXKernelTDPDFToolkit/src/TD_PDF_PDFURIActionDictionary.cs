/*
 * Wraps a native URI action dictionary behind a HandleRef so managed code can create one in a PDF
 * document, ask its type and release it. The static factories call the native layer, wrap the
 * returned pointer, and choose which wrapper owns the native memory depending on whether a memory
 * transaction is open. Each native call is followed by a pending-exception check that rethrows
 * native errors as managed exceptions.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFURIActionDictionary : TD_PDF_PDFActionDictionary {
  private HandleRef swigCPtr;
  private Object locker = new Object();


  /// <summary>
  /// The base gets the pointer converted by the upcast call while this class keeps the original;
  /// cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFURIActionDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFURIActionDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFURIActionDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Clearing the ownership flag before the delete and zeroing the handle after it means a
        // second Dispose call deletes nothing.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFURIActionDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFURIActionDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are stored as pending instead of crossing the boundary; this rethrows them
    // once the call has returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFURIActionDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFURIActionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mg = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFURIActionDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFURIActionDictionary ret = null;
    // With a transaction open, two wrappers share ptr: the one handed to the transaction owns the
    // native memory and the returned one does not, so disposing the returned wrapper leaves
    // deletion to the transaction. With none open, the caller's wrapper owns it.
    if(mg != null) {
      mg.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFURIActionDictionary>(typeof(TD_PDF_PDFURIActionDictionary), ptr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFURIActionDictionary>(typeof(TD_PDF_PDFURIActionDictionary), ptr, false);
    } else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFURIActionDictionary>(typeof(TD_PDF_PDFURIActionDictionary), ptr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFURIActionDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mg = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFURIActionDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFURIActionDictionary ret = null;
    if(mg != null) {
      mg.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFURIActionDictionary>(typeof(TD_PDF_PDFURIActionDictionary), ptr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFURIActionDictionary>(typeof(TD_PDF_PDFURIActionDictionary), ptr, false);
    } else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFURIActionDictionary>(typeof(TD_PDF_PDFURIActionDictionary), ptr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so a class name can be read from a raw native pointer before any wrapper exists.
  /// </summary>
  protected static string getRealClassName(System.IntPtr ptr) { string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFURIActionDictionary_getRealClassName(ptr); if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return ret; }
}

}
