/*
 * Wraps a native shading sub-dictionary of the PDF toolkit. createObject builds the native object
 * in pDoc and hands ownership to the current memory transaction when there is one, otherwise to
 * the returned wrapper. The other members, including the getDefBase override, pass the stored
 * handle to TD_PDFToolkit_GlobalsPINVOKE and then rethrow any error recorded in
 * SWIGPendingException. Dispose deletes the native object once, and only if this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFShadingSubDictionary : TD_PDF_PDFSubDictionary {
  /// <summary>
  /// Pointer typed for this class; the base keeps its own upcast copy, so both must be released
  /// through the Dispose chain.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// cMemoryOwn reaches base, and Dispose reads it as swigCMemOwn to decide on the native delete.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFShadingSubDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFShadingSubDictionary obj) {
    // A null wrapper yields a zero handle, so null can be forwarded to native code without a
    // check.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    // Instance lock serialises Dispose, so two threads cannot both pass the nonzero-handle test.
    lock(this)
    {
      if(swigCPtr.Handle != global::System.IntPtr.Zero)
      {
        if (swigCMemOwn)
        {
          // Cleared before the delete so a later Dispose cannot free the same object.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFShadingSubDictionary(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Always reached, so the base releases its own pointer even after this level was cleared.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is sent to native code as its int value.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native int result is cast back to TD_PDF_PDFTypeId.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFShadingSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // In a transaction, one wrapper built with true goes to the transaction and a second built
    // with false is returned, so the caller's Dispose leaves the native object to the transaction.
    // Without one, the returned wrapper is built with true and its Dispose deletes the object.
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFShadingSubDictionary managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFShadingSubDictionary>(typeof(TD_PDF_PDFShadingSubDictionary), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingSubDictionary>(typeof(TD_PDF_PDFShadingSubDictionary), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingSubDictionary>(typeof(TD_PDF_PDFShadingSubDictionary), ret, true);
    // Errors stored during the native call are rethrown here, after wrapping.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  public static TD_PDF_PDFShadingSubDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow, using the native variant that takes no isIndirect.
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFShadingSubDictionary managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFShadingSubDictionary>(typeof(TD_PDF_PDFShadingSubDictionary), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingSubDictionary>(typeof(TD_PDF_PDFShadingSubDictionary), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFShadingSubDictionary>(typeof(TD_PDF_PDFShadingSubDictionary), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  public override string getDefBase() {
    // Overrides the base member; the string comes straight from the native object, and errors
    // recorded during the call are rethrown.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_getDefBase(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Pointer-based and static, so it can name the native class without a wrapper instance.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFShadingSubDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
