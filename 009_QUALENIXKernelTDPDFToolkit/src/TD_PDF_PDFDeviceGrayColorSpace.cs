/*
 * Wraps a native gray colour-space PDF object so managed code can create it in a document, ask its
 * type and export it to a stream. This wrapper keeps its own native handle while the base class
 * holds the upcast one. Each native call is followed by a check that rethrows any exception left
 * pending on the native side. Ownership is chosen at creation from the memory manager's current
 * transaction.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFDeviceGrayColorSpace : TD_PDF_PDFObject {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFDeviceGrayColorSpace(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFDeviceGrayColorSpace obj) {
    // A null wrapper yields a zero handle, so the native side receives a null pointer instead of
    // this method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before the delete, so a second Dispose cannot delete the
          // same native object twice; a non-owning wrapper just drops its handle.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFDeviceGrayColorSpace(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_isKindOf(swigCPtr, (int)objType);
    // If the native call left an exception pending, it is rethrown here before the result is
    // returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFDeviceGrayColorSpace createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    var memoryTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFDeviceGrayColorSpace cObject = null;
    // Inside a transaction, the owning wrapper goes to the transaction and the caller gets a
    // non-owning wrapper over the same pointer, so disposing the returned object leaves the native
    // object alone; with no transaction, the caller's wrapper owns it.
    if (memoryTr != null) {
      memoryTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDeviceGrayColorSpace>(typeof(TD_PDF_PDFDeviceGrayColorSpace), ptr, true));
      cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDeviceGrayColorSpace>(typeof(TD_PDF_PDFDeviceGrayColorSpace), ptr, false);
    } else cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDeviceGrayColorSpace>(typeof(TD_PDF_PDFDeviceGrayColorSpace), ptr, true);

     // This check runs only after the wrappers have been built.
     if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
     return cObject;
  }

  public static TD_PDF_PDFDeviceGrayColorSpace createObject(TD_PDF_PDFDocument pDoc) {
    var memoryTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Differs from the other overload only in calling the native overload that takes no
    // isIndirect.
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFDeviceGrayColorSpace cObject = null;
    if (memoryTr != null) {
      memoryTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDeviceGrayColorSpace>(typeof(TD_PDF_PDFDeviceGrayColorSpace), ptr, true));
      cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDeviceGrayColorSpace>(typeof(TD_PDF_PDFDeviceGrayColorSpace), ptr, false);
    } else cObject = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDeviceGrayColorSpace>(typeof(TD_PDF_PDFDeviceGrayColorSpace), ptr, true);

     if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
     return cObject;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Works on a raw pointer, so no wrapper instance is needed to read the native class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDeviceGrayColorSpace_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
