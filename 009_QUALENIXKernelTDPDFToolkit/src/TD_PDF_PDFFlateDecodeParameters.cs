/*
 * Wraps a native Flate decode-parameters dictionary so managed code can create one in a PDF
 * document, query its type and free it. Every method passes the kept native handle to an interop
 * entry point and afterwards rethrows an exception the native side left pending. Lifetime is set
 * in createObject: the current memory transaction owns the native object if one exists, otherwise
 * the returned wrapper does.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFFlateDecodeParameters : TD_PDF_PDFDecodeParametersDictionary {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFlateDecodeParameters(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFlateDecodeParameters_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFlateDecodeParameters obj) {
    // Returns a zero handle for a null wrapper, which lets native calls receive null without a
    // separate check.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private HandleRef swigCPtr;
  private object locker = new object();


  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes the native object, and the flag is cleared first so it is
        // deleted at most once.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFlateDecodeParameters(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base is disposed even when this level had no handle, so it can release its own state.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId objType) {

    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFlateDecodeParameters_isKindOf(swigCPtr, (int)objType);
// Native failures surface as a pending exception, checked right after the call and rethrown in
// managed code.
if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId type() {

    global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId ret = (global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFlateDecodeParameters_type(swigCPtr);
if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFFlateDecodeParameters createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();

    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    
    TD_PDF_PDFFlateDecodeParameters aobj = null;
    // Under a transaction, the owning wrapper goes to the transaction and the caller gets a
    // non-owning wrapper of the same pointer, so the native object outlives the returned one.
    if (trans is not null) {
          trans.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFlateDecodeParameters>(typeof(TD_PDF_PDFFlateDecodeParameters), cPtr, true));
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFlateDecodeParameters>(typeof(TD_PDF_PDFFlateDecodeParameters), cPtr, false);
    }   
    else {
          // Outside a transaction, disposing the returned wrapper deletes the native object.
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFlateDecodeParameters>(typeof(TD_PDF_PDFFlateDecodeParameters), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return aobj;
  }

  public static TD_PDF_PDFFlateDecodeParameters createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();

    // Same flow as the overload above, but the isIndirect setting is left to the native side.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    
    TD_PDF_PDFFlateDecodeParameters aobj = null;
    if (trans is not null) {
          trans.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFlateDecodeParameters>(typeof(TD_PDF_PDFFlateDecodeParameters), cPtr, true));
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFlateDecodeParameters>(typeof(TD_PDF_PDFFlateDecodeParameters), cPtr, false);
    }   
    else {
          aobj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFlateDecodeParameters>(typeof(TD_PDF_PDFFlateDecodeParameters), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return aobj;
  }

  protected static string getRealClassName(System.IntPtr ptr) {

    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFlateDecodeParameters_getRealClassName(ptr);
if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
