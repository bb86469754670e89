/*
 * Wraps a native PDF sub-dictionary for .NET callers. Each method passes the stored native pointer
 * to a P/Invoke entry point, then rethrows any exception the native side left pending. Methods
 * that return wrapped objects check the memory manager's current transaction. When one is open,
 * the transaction gets an owning wrapper and the caller gets a non-owning one over the same
 * pointer; otherwise the caller's wrapper owns it. Dispose deletes an owned native object at most
 * once, clears the pointer and then chains to the base class.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFSubDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Holds the pointer typed as this derived class, while the base class receives the upcast
  /// pointer. Dispose sets it to zero, so later calls pass a null handle to native code.
  /// </summary>
  private HandleRef swigCPtr;
  System.Object locker = new System.Object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFSubDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFSubDictionary obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer instead of .NET
    // throwing here.
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking serializes concurrent Dispose calls, so the delete below runs at most once per
    // wrapper.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated Dispose finds it false and skips
          // the delete.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFSubDictionary(swigCPtr);
        }
        // The handle is reset even when the wrapper never owned the object, so the wrapper stops
        // referring to native memory either way.
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      // The base class disposes its own upcast handle inside the same lock.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are recorded rather than thrown across the interop boundary, so every call
    // checks for a pending exception immediately afterwards.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native int is cast to the enum without a range check, so unknown values pass through
    // unchanged.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The new modifier hides the base factory so that the return type is this subclass. isIndirect
  /// is forwarded unchanged to the native overload.
  /// </summary>
  public static new TD_PDF_PDFSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFSubDictionary ret = null;
    if (txn != null)
    {
        // Both wrappers share cPtr. Only the wrapper registered with the transaction passes true
        // for ownership, so disposing the returned wrapper never deletes the native object.
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSubDictionary>(typeof(TD_PDF_PDFSubDictionary), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSubDictionary>(typeof(TD_PDF_PDFSubDictionary), cPtr, false);
    }
    else
    {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSubDictionary>(typeof(TD_PDF_PDFSubDictionary), cPtr, true);
    }
    // The pending-exception check runs after wrapping, so a wrapper may already be registered with
    // the transaction when this throws.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFSubDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // This overload calls a separate native entry point that takes no isIndirect argument.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFSubDictionary ret = null;
    if (txn != null)
    {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSubDictionary>(typeof(TD_PDF_PDFSubDictionary), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSubDictionary>(typeof(TD_PDF_PDFSubDictionary), cPtr, false);
    }
    else
    {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSubDictionary>(typeof(TD_PDF_PDFSubDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getDefBase() {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_getDefBase(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool AddItem(string key, TD_PDF_PDFObject val) {
    // AddItem and addItem each forward to their own native entry point; the boolean comes straight
    // from native code.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_AddItem(swigCPtr, key, TD_PDF_PDFObject.getCPtr(val));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual TD_PDF_PDFName FindByValue(TD_PDF_PDFObject pObj) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // The resulting name is wrapped with the same transaction-based ownership as createObject.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_FindByValue(swigCPtr, TD_PDF_PDFObject.getCPtr(pObj));
    TD_PDF_PDFName ret = null;
    if (txn != null)
    {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), cPtr, false);
    }
    else
    {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual TD_PDF_PDFName AddUniqueProperty(string pBase, TD_PDF_PDFObject pObj) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // pBase and the object are both passed to native code, and the returned name pointer is
    // wrapped as in FindByValue.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_AddUniqueProperty(swigCPtr, pBase, TD_PDF_PDFObject.getCPtr(pObj));
    TD_PDF_PDFName ret = null;
    if (txn != null)
    {
        txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), cPtr, false);
    }
    else
    {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool addItem(string key, TD_PDF_PDFObject val) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_addItem(swigCPtr, key, TD_PDF_PDFObject.getCPtr(val));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // This takes a raw pointer instead of a wrapper, so it can run before any wrapper exists.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSubDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
