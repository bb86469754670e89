/*
 * Wraps a native temp-file PDF stream so managed code can create one, query its PDF type and write
 * bytes to it. Every call is forwarded through the P/Invoke layer using the native pointer held in
 * swigCPtr, and each forwarding method rethrows any exception the native side left pending. The
 * constructor hands an upcast pointer to the memory-stream base while keeping the derived pointer
 * here, and Dispose deletes the native object only if this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using QUALENIX.Kernel.TD_RootIntegrated;

/// <summary>
/// Managed representation of the TD_PDF_PDFTempFileStream C++ class.
/// </summary>
public class TD_PDF_PDFTempFileStream : TD_PDF_PDFMemoryStream {
  private HandleRef swigCPtr;
  private object locker = new object();

  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFTempFileStream(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_SWIGUpcast(cPtr), cMemoryOwn) {
    // The base keeps the upcast pointer, while this field keeps the original one, which every call
    // in this class passes to its native entry points.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFTempFileStream obj) {
    // A null wrapper yields a zero handle rather than throwing, so callers can pass null straight
    // through to native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so a repeated Dispose cannot delete the
          // native object twice; the base Dispose still runs every time to release its own
          // pointer.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFTempFileStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool r = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return r;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFTempFileStream createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mgrTransaction = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr _ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_createObject(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFTempFileStream ret = null;
    if (mgrTransaction != null) {
      // Inside a transaction, two wrappers share one pointer: the owning one goes to the
      // transaction, which later disposes it and deletes the native object, while the caller gets
      // a non-owning wrapper whose Dispose leaves the object alive.
      mgrTransaction.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFTempFileStream>(typeof(TD_PDF_PDFTempFileStream), (IntPtr)_ret, true)); // To manage wrapper objects for incoming SWIG::DIRECTOR classes
      ret = (TD_PDF_PDFTempFileStream)Helpers.odCreateObjectInternal<TD_PDF_PDFTempFileStream>(typeof(TD_PDF_PDFTempFileStream), (IntPtr)_ret, false);
    } else
      ret = (TD_PDF_PDFTempFileStream)Helpers.odCreateObjectInternal<TD_PDF_PDFTempFileStream>(typeof(TD_PDF_PDFTempFileStream), (IntPtr)_ret, true); // For special cases (management of DIRECTOR classes and objects presented as null value).
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void putBytes(IntPtr buffer, uint nLen) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_putBytes(swigCPtr, buffer, nLen);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void putByte(byte val) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_putByte(swigCPtr, val);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTempFileStream_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
