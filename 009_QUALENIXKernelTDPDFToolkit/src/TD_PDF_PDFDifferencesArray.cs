/*
 * Wraps a native PDF differences array, a kind of PDF array, so managed code can create one in a
 * document, check its type and add code-to-name entries. Ownership of the native object is fixed
 * at creation: an active memory-manager transaction takes the owning wrapper, and otherwise the
 * returned wrapper owns it. Each call goes through a native handle and rethrows any exception left
 * pending afterwards.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFDifferencesArray : TD_PDF_PDFArray {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFDifferencesArray(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef ties the native pointer to this wrapper, so the wrapper is not collected while a
    // native call using the pointer is running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFDifferencesArray obj) {
    // Callers use this to pass a possibly null wrapper to native code, and null becomes a zero
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Runs only when this wrapper owns the native array, and only once, because ownership
          // was cleared just before.
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFDifferencesArray(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip the delete, even for a non-owning
        // wrapper.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is passed to native code as its integer value.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFDifferencesArray createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    var memoryTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFDifferencesArray cObject = null;
    if (memoryTr != null) {
      memoryTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDifferencesArray>(typeof(TD_PDF_PDFDifferencesArray), ptr, true));
      // Two wrappers share one pointer here: the transaction keeps the owning one, and the caller
      // gets one created with ownership off.
      cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDifferencesArray>(typeof(TD_PDF_PDFDifferencesArray), ptr, false);
    } else cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDifferencesArray>(typeof(TD_PDF_PDFDifferencesArray), ptr, true);

     if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
     return cObject;
  }

  public static TD_PDF_PDFDifferencesArray createObject(TD_PDF_PDFDocument pDoc) {
    var memoryTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow as the two-argument overload, but it calls the native overload that takes no
    // isIndirect.
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFDifferencesArray cObject = null;
    if (memoryTr != null) {
      memoryTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDifferencesArray>(typeof(TD_PDF_PDFDifferencesArray), ptr, true));
      cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDifferencesArray>(typeof(TD_PDF_PDFDifferencesArray), ptr, false);
    } else cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDifferencesArray>(typeof(TD_PDF_PDFDifferencesArray), ptr, true);

     if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
     return cObject;
  }

  public virtual bool add(ushort nCode, string sName) {
    // The code and name go straight to the native array, and its boolean result is returned
    // unchanged once no exception is pending.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_add(swigCPtr, nCode, sName);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and pointer-based, so the native class name can be read without a wrapper.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDifferencesArray_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
