/*
 * Exposes a native shading pattern, a kind of PDF toolkit dictionary, as a managed object.
 * Construction goes through createObject, which asks the native side for a new pattern in pDoc and
 * wraps the returned pointer. If a memory transaction is current, the transaction gets the owning
 * wrapper; otherwise the caller does. All other members forward to TD_PDFToolkit_GlobalsPINVOKE
 * with the stored handle and rethrow errors left in SWIGPendingException.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFShadingPattern : TD_PDF_PDFDictionary {
  /// <summary>
  /// Dispose resets this to a zero handle; calls made afterwards pass that zero handle to native
  /// code.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// Base gets the upcast form of cPtr, and this class keeps the original.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFShadingPattern(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingPattern_SWIGUpcast(cPtr), cMemoryOwn) {    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFShadingPattern obj) {
    // Null maps to a zero handle rather than an exception.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    lock(this)
    {
      // Runs the delete only while a handle is held and ownership is set; both are cleared here,
      // so repeat calls do nothing but reach base.Dispose.
      if(swigCPtr.Handle != global::System.IntPtr.Zero)
      {
        if (swigCMemOwn)
        {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFShadingPattern(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // objType is passed to native code as an int.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingPattern_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingPattern_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Worked case: inside a transaction the call yields one pointer and two wrappers, owner true
  /// inside the transaction and false for the caller. Disposing the caller's copy only zeroes its
  /// handle, and the native pattern is deleted when the transaction's copy is disposed.
  /// </summary>
  public static TD_PDF_PDFShadingPattern createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingPattern_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFShadingPattern managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFShadingPattern>(typeof(TD_PDF_PDFShadingPattern), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingPattern>(typeof(TD_PDF_PDFShadingPattern), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingPattern>(typeof(TD_PDF_PDFShadingPattern), ret, true);
    // Rethrows a native failure recorded during creation.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  /// <summary>
  /// Identical ownership handling; only the native call differs, taking no isIndirect.
  /// </summary>
  public static TD_PDF_PDFShadingPattern createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingPattern_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFShadingPattern managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFShadingPattern>(typeof(TD_PDF_PDFShadingPattern), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingPattern>(typeof(TD_PDF_PDFShadingPattern), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingPattern>(typeof(TD_PDF_PDFShadingPattern), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Needs only a raw pointer, so it works without a wrapper instance.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingPattern_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
