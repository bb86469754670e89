/*
 * Wraps a native PDF 3D view dictionary, giving managed code creation, type checks, export, and
 * access to its IN text string. Each method hands this wrapper's native handle to a P/Invoke entry
 * point and rethrows any error the native side leaves pending. createObject and getIN decide who
 * owns the returned native object from the memory manager's current transaction. With a
 * transaction, the transaction holds ownership; without one, the caller does.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dViewDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Pointer to the native view dictionary. HandleRef keeps this wrapper from being collected
  /// during a native call, and Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dViewDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dViewDictionary obj) {
    // Null maps to a zero handle, so passing a null view dictionary sends a null pointer to native
    // code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Locks this so concurrent Dispose calls cannot both delete. The ownership flag is cleared
  /// before the native delete, and the handle is zeroed whether owned or not, so later calls only
  /// run base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dViewDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // Sends the enum as int, and afterwards throws any exception the native side queued.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dViewDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before creation. If one exists, it takes an owning wrapper, and the
    // caller's wrapper does not own the object. If none exists, the caller's wrapper owns it and
    // Dispose deletes it.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dViewDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dViewDictionary>(typeof(TD_PDF_PDF3dViewDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dViewDictionary>(typeof(TD_PDF_PDF3dViewDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dViewDictionary>(typeof(TD_PDF_PDF3dViewDictionary), cPtr, true);
    }
    // The check runs after the wrappers are built, so under a transaction one may already be
    // registered when this throws.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Follows the same ownership rules as the overload above, using the native entry point that
  /// takes only the document.
  /// </summary>
  public static TD_PDF_PDF3dViewDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dViewDictionary ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dViewDictionary>(typeof(TD_PDF_PDF3dViewDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dViewDictionary>(typeof(TD_PDF_PDF3dViewDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dViewDictionary>(typeof(TD_PDF_PDF3dViewDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    // Sends this dictionary's handle together with the stream and version handles, and returns the
    // native result unchanged.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setIN(TD_PDF_PDFTextString in_) {
    // The text string's handle is passed through getCPtr, so the native side receives its pointer
    // rather than a copy made here.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_setIN(swigCPtr, TD_PDF_PDFTextString.getCPtr(in_));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public TD_PDF_PDFTextString getIN() {
    // Each call wraps the returned pointer anew. Under a transaction the caller's
    // TD_PDF_PDFTextString does not own the native string; without one, disposing it deletes the
    // native string.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_getIN(swigCPtr);
    TD_PDF_PDFTextString ret = null;
    if (txn != null) {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTextString>(typeof(TD_PDF_PDFTextString), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTextString>(typeof(TD_PDF_PDFTextString), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTextString>(typeof(TD_PDF_PDFTextString), cPtr, true);
    }
    // This runs after wrapping, so a wrapper may already be in the transaction when it throws.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and given a raw pointer, so it can name the native class before any wrapper exists. new
  /// hides the base method.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dViewDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
