/*
 * Wraps a native PDF fixed-print dictionary so managed code can create one in a document, ask its
 * type and release it. Each method hands the stored native handle to an interop function and then
 * rethrows any exception the native side recorded. createObject ties the native object's lifetime
 * either to the current memory transaction or to the returned wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFFixedPrintDictionary : TD_PDF_PDFDictionary {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFixedPrintDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFixedPrintDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFixedPrintDictionary obj) {
    // A null wrapper maps to a zero handle, so null can be passed straight through to native
    // functions.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private HandleRef swigCPtr;
  private object locker = new object();


  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the native delete, so a repeated Dispose frees nothing
        // twice; a non-owning wrapper only drops its handle.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFixedPrintDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId objType) {

    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFixedPrintDictionary_isKindOf(swigCPtr, (int)objType);
// The native call reports failure through a pending exception rather than by throwing, so it is
// checked and rethrown here.
if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId type() {

    global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId ret = (global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFixedPrintDictionary_type(swigCPtr);
if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFFixedPrintDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();

    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    
    TD_PDF_PDFFixedPrintDictionary aobj = null;
    // With an active transaction, an owning wrapper is handed to the transaction and a second,
    // non-owning wrapper over the same pointer is returned, so disposing the result leaves the
    // native object alive.
    if (trans is not null) {
          trans.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFixedPrintDictionary>(typeof(TD_PDF_PDFFixedPrintDictionary), cPtr, true));
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFixedPrintDictionary>(typeof(TD_PDF_PDFFixedPrintDictionary), cPtr, false);
    }   
    else {
          // With no transaction the returned wrapper owns the native object and deletes it on
          // Dispose.
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFixedPrintDictionary>(typeof(TD_PDF_PDFFixedPrintDictionary), cPtr, true);
    }
    // This check runs after wrapping, so on a native failure the wrappers already exist when the
    // exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return aobj;
  }

  public static TD_PDF_PDFFixedPrintDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();

    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    
    TD_PDF_PDFFixedPrintDictionary aobj = null;
    if (trans is not null) {
          trans.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFixedPrintDictionary>(typeof(TD_PDF_PDFFixedPrintDictionary), cPtr, true));
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFixedPrintDictionary>(typeof(TD_PDF_PDFFixedPrintDictionary), cPtr, false);
    }   
    else {
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFixedPrintDictionary>(typeof(TD_PDF_PDFFixedPrintDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return aobj;
  }

  protected static string getRealClassName(System.IntPtr ptr) {

    // Works on a raw pointer, so it can be called before any wrapper exists for it.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFixedPrintDictionary_getRealClassName(ptr);
if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
