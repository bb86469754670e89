/*
 * Wraps a native PDF collection split dictionary in a managed class derived from
 * TD_PDF_PDFDictionary. Each method passes the stored native pointer to a
 * TD_PDFToolkit_GlobalsPINVOKE entry point, then rethrows any exception the native side queued in
 * SWIGPendingException. The createObject factories build the native object for a document and use
 * the current MemoryTransaction to decide which managed wrapper owns it. Dispose deletes the
 * native object only when this wrapper owns it.
 */
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFCollectionSplitDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Native pointer at this class's level. The base class gets the upcast pointer instead, so each
  /// level keeps its own handle to the same object.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// cMemoryOwn is passed to the base, which keeps it in swigCMemOwn; that flag decides whether
  /// Dispose deletes the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionSplitDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSplitDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCollectionSplitDictionary obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of failing
    // here with a null reference.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // swigCMemOwn is cleared before the delete, so a repeated Dispose never deletes the same
      // native object twice. The handle is zeroed either way, and base.Dispose runs on every call.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionSplitDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum goes across as its int value, and the result is returned only if no native
    // exception is pending.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSplitDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSplitDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFCollectionSplitDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Ownership of the new native object depends on whether a MemoryTransaction is active at this
    // moment.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _QUALENIXTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFCollectionSplitDictionary ret = null;
    if(((object)_QUALENIXTransaction) != null)
    {
      // With a transaction, two wrappers share cPtr. The one added to the transaction owns the
      // native object; the one returned is built with ownership false, so disposing it leaves the
      // object alive.
      _QUALENIXTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSplitDictionary>(typeof(TD_PDF_PDFCollectionSplitDictionary), cPtr, true ));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSplitDictionary>(typeof(TD_PDF_PDFCollectionSplitDictionary), cPtr, false );
    }
    else
    {
      // Without a transaction, the caller's wrapper owns the native object, and its Dispose
      // deletes it.
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSplitDictionary>(typeof(TD_PDF_PDFCollectionSplitDictionary), cPtr, true );
    }
    // This check comes after the wrappers are built, so a native failure is thrown after the
    // transaction already holds its wrapper.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFCollectionSplitDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _QUALENIXTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow as the overload above, but it calls the native entry point that takes no
    // isIndirect argument.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCollectionSplitDictionary ret = null;
    if(((object)_QUALENIXTransaction) != null)
    {
      _QUALENIXTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSplitDictionary>(typeof(TD_PDF_PDFCollectionSplitDictionary), cPtr, true ));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSplitDictionary>(typeof(TD_PDF_PDFCollectionSplitDictionary), cPtr, false );
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionSplitDictionary>(typeof(TD_PDF_PDFCollectionSplitDictionary), cPtr, true );
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Takes a raw pointer rather than a wrapper, so it needs no instance.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionSplitDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
