/*
 * Provides a managed wrapper over a native CollectionColorsDictionary object, derived from
 * TD_PDF_PDFDictionary, with each member calling a TD_PDFToolkit_GlobalsPINVOKE function. The
 * wrapper stores its own pointer and passes an upcast pointer to the base class. Native lifetime
 * depends on the ownership flag: Dispose deletes only when the wrapper owns the object. New
 * objects come from the createObject overloads, which give that ownership to the active memory
 * transaction if there is one. Every native call is followed by a check that rethrows a pending
 * native exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFCollectionColorsDictionary : TD_PDF_PDFDictionary {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionColorsDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionColorsDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCollectionColorsDictionary obj) {
    // Maps null to a HandleRef with IntPtr.Zero, so native code receives a null pointer instead of
    // managed code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Inside the lock, an owning wrapper first gives up ownership and then deletes the native
    // object; any wrapper then zeroes its handle, so later Dispose calls do nothing here.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionColorsDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class dispose follows on every call, still inside the lock.
      base.Dispose(disposing);
    }
  }

  public override
bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is sent as an int; if native code set a pending exception, it is thrown and the
    // boolean is dropped.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionColorsDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override
TD_PDF_PDFTypeId type() {
    // The native int becomes a TD_PDF_PDFTypeId by a direct cast.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionColorsDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public new static TD_PDF_PDFCollectionColorsDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // A null transaction leaves ownership with the returned wrapper.
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    // The wrapper created here owns the native pointer. If a transaction is present, that owner is
    // added to it, and the caller gets a second wrapper over the same pointer that does not own
    // it, so only the transaction's wrapper deletes the native object.
    TD_PDF_PDFCollectionColorsDictionary tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionColorsDictionary>(typeof(TD_PDF_PDFCollectionColorsDictionary), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionColorsDictionary>(typeof(TD_PDF_PDFCollectionColorsDictionary), cPtr, false);
    }
    // Any pending native exception is raised only after the wrappers are built and registered.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Repeats the same steps as the two-argument overload, calling the native function that has no
  /// isIndirect argument.
  /// </summary>
  public new static TD_PDF_PDFCollectionColorsDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCollectionColorsDictionary tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionColorsDictionary>(typeof(TD_PDF_PDFCollectionColorsDictionary), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionColorsDictionary>(typeof(TD_PDF_PDFCollectionColorsDictionary), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Takes a raw pointer and returns the native class name without needing a wrapper; new hides the
  /// inherited static member.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionColorsDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Handle to the native object as this class, separate from the base class's upcast handle and
  /// set to zero by Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  private object locker = new object();
}
}
