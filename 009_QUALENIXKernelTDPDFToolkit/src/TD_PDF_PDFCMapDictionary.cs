/*
 * Wraps a native CMapDictionary object as a managed subclass of TD_PDF_PDFStreamDictionary, and
 * routes each member through TD_PDFToolkit_GlobalsPINVOKE. Construction stores this class's
 * pointer and passes an upcast pointer to the base. Dispose deletes the native object only when
 * this wrapper owns it, then hands off to the base. The two createObject overloads differ only in
 * whether an isIndirect flag reaches native code. Both give ownership to the current memory
 * transaction when one exists.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFCMapDictionary : TD_PDF_PDFStreamDictionary {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCMapDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMapDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCMapDictionary obj) {
    // A null object yields a zero handle, which native code receives as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Clearing swigCMemOwn ahead of the delete, and zeroing swigCPtr after it, stops a repeated
    // Dispose from deleting the same native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCMapDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Disposal continues into TD_PDF_PDFStreamDictionary every time, under the same lock.
      base.Dispose(disposing);
    }
  }

  public override
bool isKindOf(TD_PDF_PDFTypeId objType) {
    // TD_PDF_PDFTypeId crosses as an int; a pending native exception is thrown in place of the
    // result.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMapDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override
TD_PDF_PDFTypeId type() {
    // The native int is cast directly to TD_PDF_PDFTypeId.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMapDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public new static TD_PDF_PDFCMapDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The current transaction is read first; null means the returned wrapper keeps ownership.
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMapDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFCMapDictionary tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMapDictionary>(typeof(TD_PDF_PDFCMapDictionary), cPtr, true);
    // When a transaction exists, it takes the owning wrapper and the method returns a fresh
    // non-owning wrapper, so disposing the returned object leaves the native object alive for the
    // transaction.
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMapDictionary>(typeof(TD_PDF_PDFCMapDictionary), cPtr, false);
    }
    // The check for a pending native exception comes after the wrapping steps.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Same flow as the isIndirect overload, through the native entry point without that flag.
  /// </summary>
  public new static TD_PDF_PDFCMapDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMapDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCMapDictionary tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMapDictionary>(typeof(TD_PDF_PDFCMapDictionary), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCMapDictionary>(typeof(TD_PDF_PDFCMapDictionary), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Static, so it works on a raw pointer with no wrapper; it hides the base class's
  /// getRealClassName.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCMapDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Native pointer typed as this class, kept apart from the base class's upcast pointer and
  /// cleared when disposed.
  /// </summary>
  private HandleRef swigCPtr;

  private object locker = new object();
}
}
