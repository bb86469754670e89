/*
 * Wraps a native PDF 3D activation dictionary object for .NET through P/Invoke calls into
 * TD_PDFToolkit_GlobalsPINVOKE. Each wrapper keeps its own handle to the native pointer, while the
 * base class receives the upcast pointer. Dispose releases the native object only while the
 * wrapper still holds ownership. Every native call is followed by a check of SWIGPendingException,
 * which rethrows an error recorded on the native side. The createObject factories build wrappers
 * and, when a memory transaction is active, split ownership between the transaction and the
 * caller.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dActivationDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Native pointer for this derived type; Dispose zeroes it so that later calls skip the delete.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dActivationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dActivationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dActivationDictionary obj) {
    // A null wrapper maps to a zero handle so it can still be passed to native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }


  protected override void Dispose(bool disposing)
  {
    // Locking keeps two threads from both seeing a non-zero handle and deleting the native object
    // twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before the delete, so a repeated Dispose never deletes
          // again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dActivationDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so the base cleanup always happens.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dActivationDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are stored rather than thrown across the boundary; if one is pending, the
    // computed result is dropped and the error is rethrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dActivationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dActivationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Null when no memory transaction is open, which selects the else branch below.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr memoryManagedObjPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dActivationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dActivationDictionary managedRet = null;
    if(mt != null)
    {
      // Two wrappers are made over the same native pointer: the one given to the transaction is
      // created with true, the returned one with false, so the transaction's copy carries
      // ownership.
      mt.AddObject((System.IDisposable)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dActivationDictionary>(typeof(TD_PDF_PDF3dActivationDictionary), memoryManagedObjPtr, true));
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dActivationDictionary>(typeof(TD_PDF_PDF3dActivationDictionary), memoryManagedObjPtr, false);
    }
    else
    {
      // With no transaction, the caller's wrapper is created with true and owns the native object.
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dActivationDictionary>(typeof(TD_PDF_PDF3dActivationDictionary), memoryManagedObjPtr, true);
    }

    // This check runs after wrapping, so on failure a wrapper may already be registered with the
    // transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  /// <summary>
  /// Follows the same path as the overload above, but calls the native variant that takes no
  /// isIndirect argument.
  /// </summary>
  public static TD_PDF_PDF3dActivationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr memoryManagedObjPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dActivationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dActivationDictionary managedRet = null;
    if(mt != null)
    {
      mt.AddObject((System.IDisposable)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dActivationDictionary>(typeof(TD_PDF_PDF3dActivationDictionary), memoryManagedObjPtr, true));
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dActivationDictionary>(typeof(TD_PDF_PDF3dActivationDictionary), memoryManagedObjPtr, false);
    }
    else
    {
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dActivationDictionary>(typeof(TD_PDF_PDF3dActivationDictionary), memoryManagedObjPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  /// <summary>
  /// Takes a raw IntPtr instead of a HandleRef and returns the native class name for that pointer,
  /// rethrowing any pending native error.
  /// </summary>
  protected static string getRealClassName(System.IntPtr ptr) { string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dActivationDictionary_getRealClassName(ptr); if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();  return ret; }

}

}
