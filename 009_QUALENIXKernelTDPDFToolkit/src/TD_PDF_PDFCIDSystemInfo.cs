/*
 * Gives managed access to a native CIDSystemInfo object as a subclass of TD_PDF_PDFDictionary,
 * with every member delegating to a TD_PDFToolkit_GlobalsPINVOKE entry point. Instances are made
 * by the createObject overloads or built around an existing pointer by the constructor. The
 * wrapper's own handle and the base class's upcast handle both refer to one native object. Dispose
 * deletes that object only when this wrapper owns it. After each native call, a pending native
 * exception is turned into a managed throw.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFCIDSystemInfo : TD_PDF_PDFDictionary {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCIDSystemInfo(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDSystemInfo_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCIDSystemInfo obj) {
    // Passing null yields a HandleRef with a zero handle rather than a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Under the lock, the native delete runs at most once: ownership is cleared first, then the
    // handle is zeroed, so a later call finds a zero handle.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCIDSystemInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class is always disposed afterwards, inside the same lock.
      base.Dispose(disposing);
    }
  }

  public override
bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The type id enum crosses the native boundary as an int.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDSystemInfo_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override
TD_PDF_PDFTypeId type() {
    // The int returned by the native side is cast straight back to TD_PDF_PDFTypeId.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDSystemInfo_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public new static TD_PDF_PDFCIDSystemInfo createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // A null transaction means the caller will own the created object.
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDSystemInfo_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    // The first wrapper owns the native pointer. If a transaction exists, that wrapper is
    // registered with it and replaced by a non-owning one, so only the transaction's copy deletes
    // the native object.
    TD_PDF_PDFCIDSystemInfo tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDSystemInfo>(typeof(TD_PDF_PDFCIDSystemInfo), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDSystemInfo>(typeof(TD_PDF_PDFCIDSystemInfo), cPtr, false);
    }
    // The pending native exception is checked only after the wrapper is created and any
    // transaction registration is done.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Same steps as the overload above; only the native entry point, which takes no isIndirect
  /// argument, differs.
  /// </summary>
  public new static TD_PDF_PDFCIDSystemInfo createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDSystemInfo_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCIDSystemInfo tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDSystemInfo>(typeof(TD_PDF_PDFCIDSystemInfo), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDSystemInfo>(typeof(TD_PDF_PDFCIDSystemInfo), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Reads the native class name from a bare pointer; new hides the inherited static version.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDSystemInfo_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Handle to the native object as this class's own type, reset to zero once Dispose has run.
  /// </summary>
  private HandleRef swigCPtr;

  private object locker = new object();
}
}
