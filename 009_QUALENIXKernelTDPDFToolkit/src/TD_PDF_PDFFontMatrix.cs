/*
 * Wraps a native font matrix, a PDF array subtype, in a managed object that holds its pointer and
 * forwards calls through the toolkit's P/Invoke layer. createObject builds the native object and
 * wraps it, and set and get then write and read its six doubles. After each native call, an error
 * recorded by the native side is rethrown as a managed exception. Dispose deletes the native
 * object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFFontMatrix : TD_PDF_PDFArray {
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base class gets the pointer converted by the upcast call, while this class keeps the
  /// original pointer for its own calls. cMemoryOwn decides whether Dispose deletes the native
  /// object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontMatrix(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFontMatrix obj) {
    // A null wrapper maps to a zero handle, so callers can pass null straight into a native call.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock (this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete, so a repeated Dispose finds it false and cannot
        // delete the same native object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontMatrix(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class is disposed after this class's handle is zeroed, still inside the same
      // lock.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_isKindOf(swigCPtr, (int)objType);
    // The native call records an error instead of throwing across the boundary, so the check must
    // run after every call and before its result is used.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFFontMatrix createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With an open transaction, an owning wrapper is registered with it and the caller gets a
    // second, non-owning wrapper over the same pointer. The native object is then freed with the
    // transaction, not by the returned wrapper. Without a transaction the returned wrapper owns
    // it.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontMatrix ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFontMatrix>(typeof(TD_PDF_PDFFontMatrix), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontMatrix>(typeof(TD_PDF_PDFFontMatrix), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontMatrix>(typeof(TD_PDF_PDFFontMatrix), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The same as the overload above but without isIndirect, which leaves that choice to the native
  /// overload.
  /// </summary>
  public static TD_PDF_PDFFontMatrix createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontMatrix ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFontMatrix>(typeof(TD_PDF_PDFFontMatrix), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontMatrix>(typeof(TD_PDF_PDFFontMatrix), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontMatrix>(typeof(TD_PDF_PDFFontMatrix), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The values are passed on unchanged in the order f11, f12, f21, f22, f31, f32, and get returns
  /// them in that same order.
  /// </summary>
  public void set(double f11, double f12, double f21, double f22, double f31, double f32) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_set(swigCPtr, f11, f12, f21, f22, f31, f32);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void get(out double f11, out double f12, out double f21, out double f22, out double f31, out double f32) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_get(swigCPtr, out f11, out f12, out f21, out f22, out f31, out f32);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static and taking a raw pointer, so the native class name can be read before any wrapper
  /// exists.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontMatrix_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
