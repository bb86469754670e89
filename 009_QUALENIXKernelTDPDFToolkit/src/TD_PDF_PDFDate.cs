/*
 * Wraps a native PDF date object for .NET: each instance holds a handle to the native object, and
 * the query, update and export methods pass that handle to the P/Invoke layer, then rethrow any
 * exception the native call left pending. The static factories create the date inside a document
 * and wrap the returned pointer, giving ownership to the current memory transaction when one
 * exists. Dispose frees native memory at most once, and only when this wrapper owns it, then
 * clears the handle before the base class disposes. Date values move in and out as a timestamp
 * object plus hour and minute offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFDate : TD_PDF_PDFObject {
  /// <summary>
  /// Pointer as seen by this class; the base constructor receives the upcast pointer instead, so
  /// the two values can differ. Reset to zero by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFDate(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_SWIGUpcast(cPtr), cMemoryOwn) {
    // HandleRef ties the pointer to this wrapper, so the garbage collector keeps the wrapper alive
    // while a native call that uses the handle is running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFDate obj) {
    // A null wrapper maps to a zero handle, so the native side gets a null pointer instead of the
    // caller getting a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    // Locking serializes concurrent Dispose calls on the same wrapper.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated Dispose cannot free the object
          // twice; a non-owning wrapper skips the delete and only drops its handle.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFDate(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle is already zero, so the base class can still release its own
      // state.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_isKindOf(swigCPtr, (int)objType);
    // Native errors are stored as pending rather than unwinding through native frames; checking
    // right after the call turns them into .NET exceptions.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native call returns an int, which is cast straight to the enum.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  ///  create object, register in document pDoc
  /// </summary>
  /// <param name="pDoc"> pDoc is document</param>
  /// <param name="isIndirect"> if isIndirect is true the object is registered as indirect object</param>
  public static TD_PDF_PDFDate createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is looked up before the native object is created, so the ownership choice
    // below matches the transaction that was active at call time.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFDate toManage = null;
    if(mtr != null) {
      // With an active transaction, two wrappers share one pointer: the owning one is registered
      // with the transaction and the returned one does not own, so the caller's Dispose leaves the
      // object alive. Without a transaction, the returned wrapper owns it.
      mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDate>(typeof(TD_PDF_PDFDate), ret, true));
      toManage = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDate>(typeof(TD_PDF_PDFDate), ret, false);
    }
    else
      toManage = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDate>(typeof(TD_PDF_PDFDate), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return toManage;
  }

  /// <summary>
  ///  create object, register in document pDoc
  /// </summary>
  /// <param name="pDoc"> pDoc is document</param>
  public static TD_PDF_PDFDate createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same ownership handling as the overload above; only the native entry point differs, with no
    // isIndirect argument.
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFDate toManage = null;
    if(mtr != null) {
      mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDate>(typeof(TD_PDF_PDFDate), ret, true));
      toManage = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDate>(typeof(TD_PDF_PDFDate), ret, false);
    }
    else
      toManage = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDate>(typeof(TD_PDF_PDFDate), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return toManage;
  }

  /// <summary>
  /// The offsets are sbyte, so each must fit in -128 to 127; the bool result comes straight from
  /// the native call.
  /// </summary>
  public virtual bool set(QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp UnivDate, sbyte Offset2LocalDateH, sbyte Offset2LocalDateM) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_set__SWIG_0(swigCPtr, QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp.getCPtr(UnivDate), Offset2LocalDateH, Offset2LocalDateM);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool set(QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp UnivDate, sbyte Offset2LocalDateH) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_set__SWIG_1(swigCPtr, QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp.getCPtr(UnivDate), Offset2LocalDateH);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool set(QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp UnivDate) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_set__SWIG_2(swigCPtr, QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp.getCPtr(UnivDate));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The caller supplies an existing timestamp whose pointer goes to the native call; the hour and
  /// minute offsets come back through the out parameters.
  /// </summary>
  public virtual void get(QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp UnivDate, out sbyte Offset2LocalDateH, out sbyte Offset2LocalDateM) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_get(swigCPtr, QUALENIX.Kernel.TD_RootIntegrated.OdTimeStamp.getCPtr(UnivDate), out Offset2LocalDateH, out Offset2LocalDateM);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reports the native offset state, which setOffset2Unknown below changes.
  /// </summary>
  public virtual bool isOffset2LocalDateValid() {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_isOffset2LocalDateValid(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setOffset2Unknown() {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_setOffset2Unknown(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// bWithOffset is passed through unchanged; the parameterless overload leaves the choice to the
  /// native side.
  /// </summary>
  public virtual string toString(bool bWithOffset) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_toString__SWIG_0(swigCPtr, bWithOffset);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string toString() {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_toString__SWIG_1(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The stream and version wrappers are turned into raw pointers; a null wrapper becomes a zero
  /// pointer through getCPtr.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and takes a raw pointer, so it can query the native class name before any wrapper for
  /// that pointer exists.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDate_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
