/*
 * Wraps a native PDF number object so managed code can create one in a PDF document, read and
 * write its double value, query its type and export it to a stream. Each call passes a native
 * handle to a matching entry point in TD_PDFToolkit_GlobalsPINVOKE, then rethrows any exception
 * the native side left pending. The createObject overloads use the current MemoryTransaction to
 * decide which managed wrapper owns the new native object, and Dispose deletes it only through an
 * owning wrapper.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The base class gets the pointer converted by TD_PDF_PDFNumber_SWIGUpcast, while this class keeps
/// the unconverted pointer for its own number-specific calls.
/// </summary>
public class TD_PDF_PDFNumber : TD_PDF_PDFObject {
  /// <summary>
  /// Handle passed to every number-specific native call; Dispose resets it to zero, after which
  /// calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; false gives a view over an
  /// object that something else releases.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFNumber(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  private object locker = new object();
  /// <summary>
  /// Returns a zero handle for null, so a missing argument reaches native code as a null pointer
  /// instead of failing here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFNumber obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on the instance, so concurrent Dispose calls cannot both delete the native
  /// object.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete and the handle is zeroed after it, so a
          // repeated call skips both steps and only reaches the base cleanup.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFNumber(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The type id goes to native code as its int value, and the result is returned only when no
  /// native exception is pending.
  /// </summary>
  public override bool isKindOf(global::QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native int is cast back to TD_PDF_PDFTypeId with no range check.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Creates a native number in pDoc, passing isIndirect through unchanged; a null pDoc is sent as
  /// a null pointer.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_createObject__SWIG_0(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber ret = null;
    // With an open transaction, the transaction keeps an owning wrapper and the caller gets a
    // non-owning one over the same pointer, so disposing the result does not delete the object;
    // without a transaction the returned wrapper owns it.
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true);
    }
    // This check runs after wrapping, so when it throws, a transaction may already hold a wrapper
    // for the returned pointer.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership flow as above, through a separate native entry point that takes no isIndirect
  /// argument.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_createObject__SWIG_1(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc));
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber ret = null;
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Also passes the initial value d to native code, which stores it in the new number.
  /// </summary>
  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc, double d, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_createObject__SWIG_2(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc), d, isIndirect);
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber ret = null;
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc, double d) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction messageTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_createObject__SWIG_3(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc), d);
    QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber ret = null;
    if (messageTransaction != null) {
      messageTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber>(typeof(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFNumber), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes the number to pStream for version ver and returns the native success flag as is; null
  /// arguments become null pointers.
  /// </summary>
  public override bool Export(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFIStream pStream, QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_Export(swigCPtr, QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFIStream.getCPtr(pStream), QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Stores value in the native object; a native failure is rethrown here.
  /// </summary>
  public void setDouble(double value) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_setDouble(swigCPtr, value);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public double getDouble() {
    double ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_getDouble(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and keyed by a raw pointer, so it needs no wrapper instance; it returns the class name
  /// native code reports for ptr.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNumber_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
