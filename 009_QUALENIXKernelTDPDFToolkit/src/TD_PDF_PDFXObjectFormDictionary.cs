/*
 * Wraps a native form XObject dictionary, the type returned by the form wrapper's dictionary()
 * call, and adds two createObject factories for building one directly in a document. The pointer
 * and ownership flag given to the constructor decide whether Dispose deletes the native object,
 * and the factories choose that flag from the current memory transaction. Type queries and the
 * class-name lookup forward to native code and rethrow any pending native exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFXObjectFormDictionary : TD_PDF_PDFXObjectDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();
  /// <summary>
  /// The base dictionary wrapper receives the upcast pointer, and swigCPtr holds the original for
  /// this class's native calls.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFXObjectFormDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectFormDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFXObjectFormDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means nothing is left to release, so the native delete is skipped.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          // Runs only when this wrapper owns the object, after the flag is cleared so no later
          // call repeats it.
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFXObjectFormDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }


  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectFormDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId retVal = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectFormDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public static TD_PDF_PDFXObjectFormDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // pDoc may be null; getCPtr turns it into a zero handle, and the native factory decides what
    // happens then.
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFXObjectFormDictionary retObj = null;
    // In a transaction, two wrappers share retPtr: the transaction's copy is created with true and
    // the returned copy with false, so the two never both carry the owner flag.
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, false);
    }
    else
    {
        // Outside a transaction, the returned wrapper is the only one and carries the owner flag.
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  public static TD_PDF_PDFXObjectFormDictionary createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same as the overload above, but through the native entry that takes no isIndirect argument.
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFXObjectFormDictionary retObj = null;
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, false);
    }
    else
    {
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }
  
  protected static string getRealClassName(IntPtr ptr) {
    // Returns the native class name for a raw pointer, and a native error surfaces as a thrown
    // exception.
    string retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectFormDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }
}

}
