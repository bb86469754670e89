/*
 * Wraps a native widget annotation dictionary in a managed class that holds the native pointer in
 * a HandleRef and forwards calls across the interop layer. The two createObject overloads build
 * the native object for a document and choose its owner wrapper by whether a memory transaction is
 * current. Dispose deletes the native object only when this wrapper owns it. Each forwarding call
 * rethrows any pending native exception before returning.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFWidgetAnnotationDictionary : TD_PDF_PDFAnnotationDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();
  /// <summary>
  /// The base class receives the pointer converted by the upcast call, while this class keeps the
  /// unconverted pointer for its own native calls.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFWidgetAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWidgetAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFWidgetAnnotationDictionary obj) {
    // A null wrapper maps to a zero handle instead of throwing, so the native side receives a null
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The ownership flag is cleared before the native delete, so a repeated Dispose finds it
          // false and does not delete the same object twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFWidgetAnnotationDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base wrapper is disposed on every call, even when this handle was already zero.
      base.Dispose(disposing);
    }
  }


  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWidgetAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    // A native error is left as a pending exception; this check rethrows it as a managed exception
    // after the value is read.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId retVal = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWidgetAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public static TD_PDF_PDFWidgetAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFWidgetAnnotationDictionary retObj = null;
    // With a transaction active, two wrappers are made over the same pointer: the one passed true
    // goes to the transaction and the returned one is passed false, so only one of them is marked
    // as owner.
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFWidgetAnnotationDictionary>(typeof(TD_PDF_PDFWidgetAnnotationDictionary), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFWidgetAnnotationDictionary>(typeof(TD_PDF_PDFWidgetAnnotationDictionary), retPtr, false);
    }
    else
    {
        // Without a transaction, the caller's wrapper is the only one and is passed true as owner.
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFWidgetAnnotationDictionary>(typeof(TD_PDF_PDFWidgetAnnotationDictionary), retPtr, true);
    }
    // The pending-exception check runs only after the wrappers are built, so on a native failure a
    // wrapper may already be registered with the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  public static TD_PDF_PDFWidgetAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFWidgetAnnotationDictionary retObj = null;
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFWidgetAnnotationDictionary>(typeof(TD_PDF_PDFWidgetAnnotationDictionary), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFWidgetAnnotationDictionary>(typeof(TD_PDF_PDFWidgetAnnotationDictionary), retPtr, false);
    }
    else
    {
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFWidgetAnnotationDictionary>(typeof(TD_PDF_PDFWidgetAnnotationDictionary), retPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }
  
  protected static string getRealClassName(IntPtr ptr) {
    string retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWidgetAnnotationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }
}

}
