/*
 * Wraps a native stream object that strings are added to: addString passes a managed string to the
 * native stream, and every call rethrows any exception the native side left pending. createObject
 * builds the stream inside a given document and wraps the result. Ownership goes either to the
 * caller or, when one is open, to the current memory transaction. Dispose frees the native stream
 * only when this wrapper owns it, then lets the base stream wrapper run its own cleanup.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFUnicodeTextStream : TD_PDF_PDFStream {
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFUnicodeTextStream(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFUnicodeTextStream obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means this wrapper was already disposed, so only the base cleanup runs.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call so a repeated Dispose cannot free the
          // stream twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFUnicodeTextStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The type id crosses the boundary as an int, and the native type hierarchy decides the
    // result.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFUnicodeTextStream createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    TD_RootIntegrated.MemoryTransaction txCreateOwn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFUnicodeTextStream ret = null;
    // When a transaction is open, the owning wrapper is given to the transaction and the caller
    // gets a second, non-owning wrapper over the same pointer.
    if(txCreateOwn != null){
      txCreateOwn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFUnicodeTextStream>(typeof(TD_PDF_PDFUnicodeTextStream), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFUnicodeTextStream>(typeof(TD_PDF_PDFUnicodeTextStream), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFUnicodeTextStream>(typeof(TD_PDF_PDFUnicodeTextStream), cPtr, true);
    }
    // Checked only after wrapping, so a native failure is thrown after any transaction
    // registration has already happened.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFUnicodeTextStream createObject(TD_PDF_PDFDocument pDoc) {
    // Uses the native overload without isIndirect; otherwise this follows the same ownership split
    // as the overload above.
    TD_RootIntegrated.MemoryTransaction txCreateOwn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFUnicodeTextStream ret = null;
    if(txCreateOwn != null){
      txCreateOwn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFUnicodeTextStream>(typeof(TD_PDF_PDFUnicodeTextStream), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFUnicodeTextStream>(typeof(TD_PDF_PDFUnicodeTextStream), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFUnicodeTextStream>(typeof(TD_PDF_PDFUnicodeTextStream), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void addString(string str) {
    // Each call makes one native call with the string as marshalled by interop, then rethrows any
    // pending native exception before returning.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_addString(swigCPtr, str);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

      protected static string getRealClassName(IntPtr ptr) {
        // This method is static and works from a raw pointer, so a class name can be read before a
        // wrapper of the right type is chosen.
        string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFUnicodeTextStream_getRealClassName(ptr);
        if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
}

}
