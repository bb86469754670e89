/*
 * Exposes a native PDF 3D animation style dictionary to .NET through P/Invoke calls into
 * TD_PDFToolkit_GlobalsPINVOKE. The wrapper stores the original native pointer itself and hands
 * the upcast pointer to its base. Its Dispose deletes the native object only while the wrapper
 * still owns it. After each native call, a pending SWIG exception is rethrown before any result is
 * returned. The two createObject factories wrap newly created native objects, handing ownership to
 * the current memory transaction when one exists.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dAnimationStyleDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Holds the unconverted native pointer; Dispose resets it to zero once released.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dAnimationStyleDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnimationStyleDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dAnimationStyleDictionary obj) {
    // Gives a zero handle for null, letting native calls receive a missing object.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }


  protected override void Dispose(bool disposing)
  {
    // The lock makes the check-and-delete below atomic with respect to other threads disposing the
    // same wrapper.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is reset before the delete, so a second Dispose finds no ownership and skips
          // deleting.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dAnimationStyleDictionary(swigCPtr);
        }
        // A zero handle makes every later Dispose skip the whole block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Always called, whether or not a native object was released here.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnimationStyleDictionary_isKindOf(swigCPtr, (int)objType);
    // The native side records errors instead of throwing; a pending one replaces the return value
    // with an exception.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The integer from the native call is cast directly to TD_PDF_PDFTypeId.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnimationStyleDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dAnimationStyleDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // A non-null transaction means an ownership-holding wrapper is handed to it.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr memoryManagedObjPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dAnimationStyleDictionary managedRet = null;
    if(mt != null)
    {
      // The wrapper added to the transaction is created with true and the one returned with false,
      // both over the same native pointer, so the transaction's copy carries ownership.
      mt.AddObject((System.IDisposable)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnimationStyleDictionary>(typeof(TD_PDF_PDF3dAnimationStyleDictionary), memoryManagedObjPtr, true));
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnimationStyleDictionary>(typeof(TD_PDF_PDF3dAnimationStyleDictionary), memoryManagedObjPtr, false);
    }
    else
    {
      // Without a transaction, ownership is given to the returned wrapper via true.
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnimationStyleDictionary>(typeof(TD_PDF_PDF3dAnimationStyleDictionary), memoryManagedObjPtr, true);
    }

    // Because this check follows wrapping, a native failure can leave a wrapper already added to
    // the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  /// <summary>
  /// Same steps as the overload above, using the native variant without the isIndirect argument.
  /// </summary>
  public static TD_PDF_PDF3dAnimationStyleDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr memoryManagedObjPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dAnimationStyleDictionary managedRet = null;
    if(mt != null)
    {
      mt.AddObject((System.IDisposable)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnimationStyleDictionary>(typeof(TD_PDF_PDF3dAnimationStyleDictionary), memoryManagedObjPtr, true));
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnimationStyleDictionary>(typeof(TD_PDF_PDF3dAnimationStyleDictionary), memoryManagedObjPtr, false);
    }
    else
    {
      managedRet = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dAnimationStyleDictionary>(typeof(TD_PDF_PDF3dAnimationStyleDictionary), memoryManagedObjPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  /// <summary>
  /// Returns the native class name for a raw pointer, rethrowing any pending native error.
  /// </summary>
  protected static string getRealClassName(System.IntPtr ptr) { string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dAnimationStyleDictionary_getRealClassName(ptr); if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();  return ret; }

}

}
