/*
 * Exposes a native CMap object through a managed subclass of TD_PDF_PDFStream, and sends each
 * operation to TD_PDFToolkit_GlobalsPINVOKE. The class holds its own pointer, while the stream
 * base class receives an upcast pointer to the same native object. The ownership flag decides
 * whether Dispose deletes that object. The createObject overloads build the native object and
 * split ownership between the caller and any active memory transaction. Pending native exceptions
 * are rethrown after each call.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFCMap : TD_PDF_PDFStream {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCMap(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMap_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCMap obj) {
    // Returns a zero handle for a null argument, so callers can pass a missing object through to
    // native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The ownership flag is reset before the native delete, so a second Dispose cannot delete
    // again; a wrapper that never owned the object just clears its handle.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCMap(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base stream wrapper is disposed in every case, while the lock is still held.
      base.Dispose(disposing);
    }
  }

  public override
bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum value is converted to int for the native call, and any pending native exception
    // replaces the result.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMap_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override
TD_PDF_PDFTypeId type() {
    // Casts the native int result back to the type id enum.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMap_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public new static TD_PDF_PDFCMap createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is fetched before the native call, so the new object joins the transaction
    // that was current at entry.
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMap_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFCMap tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMap>(typeof(TD_PDF_PDFCMap), cPtr, true);
    // With a transaction, it keeps the owning wrapper and the caller gets a non-owning wrapper
    // around the same pointer. Without one, the caller's wrapper owns the object.
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMap>(typeof(TD_PDF_PDFCMap), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Uses the same wrap-and-register steps as above, calling the native overload that has no
  /// isIndirect parameter.
  /// </summary>
  public new static TD_PDF_PDFCMap createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMap_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCMap tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMap>(typeof(TD_PDF_PDFCMap), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMap>(typeof(TD_PDF_PDFCMap), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Static lookup of the native class name from a raw pointer; new hides the base class's static
  /// member.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMap_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Handle to the native CMap object; Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;

  private object locker = new object();
}
}
