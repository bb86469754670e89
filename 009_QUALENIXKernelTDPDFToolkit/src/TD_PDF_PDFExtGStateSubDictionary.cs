/*
 * Wraps a native PDF ExtGState sub-dictionary and exposes it through the shared sub-dictionary
 * base. Each instance keeps its own handle next to the upcast one held by the base. Type checks,
 * the type id and getDefBase are answered by native calls, and any error left pending by a call is
 * rethrown here. The createObject overloads create the native object for a document, tie the
 * wrapper to the current memory transaction if there is one, and return it. Dispose deletes the
 * native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using global::System;
using global::System.Runtime.InteropServices;


public class TD_PDF_PDFExtGStateSubDictionary : TD_PDF_PDFSubDictionary { 
  /// <summary>
  /// Holds the pointer to this class's view of the native object. It is zero after disposal, which
  /// is how Dispose tells whether it has already run.
  /// </summary>
  private HandleRef swigCPtr;
  private System.Object locker = new System.Object();
  /// <summary>
  /// Passing the upcast pointer to the base lets inherited members work on the same native object,
  /// while the derived-level calls in this class use cPtr as given.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFExtGStateSubDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so callers can pass a missing object to native code as a null
  /// pointer.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFExtGStateSubDictionary obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The ownership flag is set to false before the native delete, so the delete runs at most once
  /// per wrapper. After the handle is zeroed, later calls only reach base.Dispose. The whole
  /// sequence runs under a lock on this.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFExtGStateSubDictionary(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is sent as its integer value, and the native answer is returned unchanged.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native integer is cast straight back to TD_PDF_PDFTypeId with no range check.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// With an open transaction, the transaction gets a wrapper created with the flag true, and the
  /// caller gets a separate wrapper created without it. With no transaction, the caller's wrapper
  /// carries the flag. A pending native error is thrown only after these wrappers have been
  /// created.
  /// </summary>
  public static TD_PDF_PDFExtGStateSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) { QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction(); IntPtr x = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect); TD_PDF_PDFExtGStateSubDictionary result = null; if(tr != null) { tr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFExtGStateSubDictionary>(typeof(TD_PDF_PDFExtGStateSubDictionary), x, true)); result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFExtGStateSubDictionary>(typeof(TD_PDF_PDFExtGStateSubDictionary), x); } else { result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFExtGStateSubDictionary>(typeof(TD_PDF_PDFExtGStateSubDictionary), x, true); } if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return result; } 

  /// <summary>
  /// This is the same as the overload above, except that the native variant it calls receives no
  /// isIndirect value.
  /// </summary>
  public static TD_PDF_PDFExtGStateSubDictionary createObject(TD_PDF_PDFDocument pDoc) { QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction(); IntPtr x = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc)); TD_PDF_PDFExtGStateSubDictionary result = null; if(tr != null) { tr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFExtGStateSubDictionary>(typeof(TD_PDF_PDFExtGStateSubDictionary), x, true)); result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFExtGStateSubDictionary>(typeof(TD_PDF_PDFExtGStateSubDictionary), x); } else { result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFExtGStateSubDictionary>(typeof(TD_PDF_PDFExtGStateSubDictionary), x, true); } if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return result; } 

  /// <summary>
  /// It overrides the base member, so code holding a base reference still gets this subtype's
  /// native string.
  /// </summary>
  public override string getDefBase() {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_getDefBase(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The name is read from a raw pointer, so no wrapper needs to exist first.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFExtGStateSubDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
