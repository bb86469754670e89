/*
 * Wraps a native PDF3dNodeDictionary object, derived from the PDF dictionary wrapper, for
 * creation, type queries and release. One native pointer is held twice: as swigCPtr for this class
 * and, upcast, by the base. The inherited swigCMemOwn flag decides whether Dispose deletes the
 * native object. createObject sets that flag through the current memory transaction: the
 * transaction owns the object when present, otherwise the returned wrapper does. A pending native
 * error is checked after each native call and rethrown as a managed exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dNodeDictionary : TD_PDF_PDFDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dNodeDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dNodeDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dNodeDictionary obj) {
    // A zero handle stands for a null wrapper, so native functions get a null pointer.
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// After the first call the handle is zero, so later calls skip both the delete and the reset and
  /// only reach base.Dispose. A non-owning wrapper clears its handle without deleting.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dNodeDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // Type codes are passed as integers, and the native answer is returned only after the
    // pending-error check.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dNodeDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dNodeDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dNodeDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Reading the transaction first decides ownership. Present means two wrappers over cPtr, an
    // owning one kept by the transaction and a non-owning one returned. Absent means one owning
    // wrapper is returned.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dNodeDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dNodeDictionary ret = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dNodeDictionary>(typeof(TD_PDF_PDF3dNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dNodeDictionary>(typeof(TD_PDF_PDF3dNodeDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dNodeDictionary>(typeof(TD_PDF_PDF3dNodeDictionary), cPtr, true);
    }
    // Because this check comes after wrapping, a native create error appears here as an exception.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dNodeDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // The same flow as the overload above, calling the native overload that takes no isIndirect
    // argument.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dNodeDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dNodeDictionary ret = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dNodeDictionary>(typeof(TD_PDF_PDF3dNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dNodeDictionary>(typeof(TD_PDF_PDF3dNodeDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dNodeDictionary>(typeof(TD_PDF_PDF3dNodeDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Asks native code for the class name of the object at ptr, which can be called before any
    // wrapper is made.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dNodeDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
