/*
 * Wraps a native number tree node dictionary, a TD_PDF_PDFDictionary subtype, so managed code can
 * create one in a PDF document and check its type. Each method sends the stored handle to
 * TD_PDFToolkit_GlobalsPINVOKE and afterwards rethrows any pending native exception. createObject
 * uses the current MemoryTransaction to choose which wrapper owns the new native object, and
 * Dispose deletes it only through that owner.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The base gets the pointer converted for TD_PDF_PDFDictionary; this class keeps the original for
/// its own native calls.
/// </summary>
public class TD_PDF_PDFNumberTreeNodeDictionary : TD_PDF_PDFDictionary {
  private HandleRef swigCPtr;
  /// <summary>
  /// When cMemoryOwn is false, Dispose only drops the handle and leaves the native node in place.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFNumberTreeNodeDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberTreeNodeDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  private object locker = new object();
  /// <summary>
  /// Null maps to a zero handle, so native code receives a null pointer rather than this method
  /// throwing.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFNumberTreeNodeDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Locking the instance means only one Dispose can act on the handle at a time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the delete so no later call deletes again, and the zeroed
          // handle makes repeat calls skip straight to base.Dispose.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFNumberTreeNodeDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// objType is sent as its int value; a pending native exception is thrown instead of returning
  /// the result.
  /// </summary>
  public override bool isKindOf(global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberTreeNodeDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native code returns an int that is cast to TD_PDF_PDFTypeId without checking that it names a
  /// defined member.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberTreeNodeDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Creates the node in pDoc with isIndirect forwarded; when a transaction is open it keeps the
  /// owning wrapper and the caller receives a non-owning one, otherwise the caller's wrapper owns
  /// the node.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_0(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary ret = null;
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same flow through a native entry point without the isIndirect argument.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_1(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc));
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary ret = null;
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumberTreeNodeDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static lookup by raw pointer returning the class name string native code reports, with any
  /// pending native exception rethrown first.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumberTreeNodeDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
