/*
 * Wraps a native border style dictionary under TD_PDF_PDFDictionary with the same handle, disposal
 * and pending-exception pattern as TD_PDF_PDFBoolean: each method forwards to
 * TD_PDFToolkit_GlobalsPINVOKE with the stored handle and rethrows any exception the native call
 * left pending. The two createObject factories create the native dictionary in a document and pick
 * ownership from the current MemoryTransaction, handing the owning wrapper to the transaction when
 * one is open.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFBorderStyleDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// This class's own native pointer, kept apart from the upcast pointer held by the base; zeroed
  /// on Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base gets the pointer after TD_PDF_PDFBorderStyleDictionary_SWIGUpcast, while this class
  /// keeps cPtr as given.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFBorderStyleDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBorderStyleDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so native code receives a null pointer.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFBorderStyleDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Clearing swigCMemOwn before the native delete and zeroing the handle after make repeated
    // Dispose calls harmless; base.Dispose still runs each time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFBorderStyleDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // Passes the enum as int and rethrows any pending native exception before returning.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBorderStyleDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBorderStyleDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // No range check: an int without a named member comes back as an unnamed enum value.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFBorderStyleDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr intr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFBorderStyleDictionary res = null;
    // With a transaction, the owning wrapper goes to the transaction and the caller gets a
    // non-owning wrapper over the same pointer; without one, the caller owns it.
    if (transaction != null) {
    transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBorderStyleDictionary>(typeof(TD_PDF_PDFBorderStyleDictionary), intr, true));
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBorderStyleDictionary>(typeof(TD_PDF_PDFBorderStyleDictionary), intr, false);
    } else {
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBorderStyleDictionary>(typeof(TD_PDF_PDFBorderStyleDictionary), intr, true);
    }
    // The pending check comes after the wrappers are built.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return res;
  }

  /// <summary>
  /// Same steps, using the native overload that takes only the document.
  /// </summary>
  public static TD_PDF_PDFBorderStyleDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr intr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFBorderStyleDictionary res = null;
    if (transaction != null) {
    transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBorderStyleDictionary>(typeof(TD_PDF_PDFBorderStyleDictionary), intr, true));
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBorderStyleDictionary>(typeof(TD_PDF_PDFBorderStyleDictionary), intr, false);
    } else {
    res = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBorderStyleDictionary>(typeof(TD_PDF_PDFBorderStyleDictionary), intr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return res;
  }

  /// <summary>
  /// Static over a raw pointer, so the native class name can be read without a wrapper.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBorderStyleDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
