/*
 * Wraps a native color space sub-dictionary, a TD_PDF_PDFSubDictionary subtype, whose only
 * addition is an override of getDefBase. Each call passes swigCPtr to TD_PDFToolkit_GlobalsPINVOKE
 * and rethrows any exception left pending by the native side. The createObject factories create
 * the native object for a document and use the current MemoryTransaction to choose the owning
 * wrapper. Dispose deletes the native object only when this wrapper owns it.
 */
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFColorSpaceSubDictionary : TD_PDF_PDFSubDictionary {
  /// <summary>
  /// Native pointer for this class. The base holds the pointer converted by
  /// TD_PDF_PDFColorSpaceSubDictionary_SWIGUpcast.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base stores cMemoryOwn as swigCMemOwn, which Dispose reads to decide whether to delete the
  /// native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFColorSpaceSubDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFColorSpaceSubDictionary obj) {
    // A null wrapper yields a zero handle instead of a null reference error.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // Clearing swigCMemOwn before the delete keeps a second Dispose from deleting again. Later
      // calls find a zero handle and go straight to base.Dispose.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFColorSpaceSubDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The int from the native side becomes a TD_PDF_PDFTypeId only once no exception is pending.
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFColorSpaceSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Whether a MemoryTransaction is current decides who owns the new native object.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _QUALENIXTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFColorSpaceSubDictionary ret = null;
    if(((object)_QUALENIXTransaction) != null)
    {
      // The transaction receives the owning wrapper. The returned wrapper shares cPtr but has
      // ownership false, so its Dispose leaves the native object in place.
      _QUALENIXTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorSpaceSubDictionary>(typeof(TD_PDF_PDFColorSpaceSubDictionary), cPtr, true ));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorSpaceSubDictionary>(typeof(TD_PDF_PDFColorSpaceSubDictionary), cPtr, false );
    }
    else
    {
      // Without a transaction, the returned wrapper owns the native object and deletes it on
      // Dispose.
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorSpaceSubDictionary>(typeof(TD_PDF_PDFColorSpaceSubDictionary), cPtr, true );
    }
    // Checked after wrapping, so a native failure is thrown after any transaction has taken its
    // wrapper.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFColorSpaceSubDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _QUALENIXTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow as the overload above, using the native entry point that takes no isIndirect.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFColorSpaceSubDictionary ret = null;
    if(((object)_QUALENIXTransaction) != null)
    {
      _QUALENIXTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorSpaceSubDictionary>(typeof(TD_PDF_PDFColorSpaceSubDictionary), cPtr, true ));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorSpaceSubDictionary>(typeof(TD_PDF_PDFColorSpaceSubDictionary), cPtr, false );
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorSpaceSubDictionary>(typeof(TD_PDF_PDFColorSpaceSubDictionary), cPtr, true );
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getDefBase() {
    // Overrides the base member with the string the native object reports, passed through
    // unchanged after the exception check.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_getDefBase(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and pointer-based, so it works without a wrapper instance.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorSpaceSubDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
