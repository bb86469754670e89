/*
 * Wraps a native metadata stream dictionary object in a managed class. Each method forwards to a
 * native entry point in TD_PDFToolkit_GlobalsPINVOKE using the held pointer, then rethrows any
 * exception the native side left pending. The createObject factories build the native object for a
 * document and return a wrapper whose ownership depends on whether a memory transaction is active.
 * Dispose deletes the native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFMetadataStreamDictionary : TD_PDF_PDFStreamDictionary {
  /// <summary>
  /// Pointer to the native object as this type. The base class is given its own upcast pointer, so
  /// this one is kept separately and Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFMetadataStreamDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMetadataStreamDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFMetadataStreamDictionary obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    // null reference being dereferenced here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The inherited ownership flag is cleared before the delete. A second Dispose, or the base
        // Dispose that reads the same flag, therefore does not delete the object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFMetadataStreamDictionary(swigCPtr);
        }
        // With the handle zeroed, a repeated Dispose skips this block, while base.Dispose still
        // runs every time.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is passed as its int value, and the answer comes from the native type check.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMetadataStreamDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMetadataStreamDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFMetadataStreamDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With an active transaction, two wrappers are made over ret_pr. The owning one (true) goes to
    // the transaction, and the returned one does not own, so disposing the result leaves deletion
    // to the transaction. With no transaction, the returned wrapper owns the object. The
    // pending-exception check runs only after wrapping.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret_pr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFMetadataStreamDictionary ret = null;
    if (txn != null)
    {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMetadataStreamDictionary>(typeof(TD_PDF_PDFMetadataStreamDictionary), ret_pr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMetadataStreamDictionary>(typeof(TD_PDF_PDFMetadataStreamDictionary), ret_pr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMetadataStreamDictionary>(typeof(TD_PDF_PDFMetadataStreamDictionary), ret_pr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFMetadataStreamDictionary createObject(TD_PDF_PDFDocument pDoc) {
    // Same ownership flow as the overload above, but calling the native overload that takes no
    // isIndirect flag.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret_pr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFMetadataStreamDictionary ret = null;
    if (txn != null)
    {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMetadataStreamDictionary>(typeof(TD_PDF_PDFMetadataStreamDictionary), ret_pr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMetadataStreamDictionary>(typeof(TD_PDF_PDFMetadataStreamDictionary), ret_pr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMetadataStreamDictionary>(typeof(TD_PDF_PDFMetadataStreamDictionary), ret_pr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and taking a raw pointer, it needs no wrapper instance to ask the native side for the
    // class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMetadataStreamDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
