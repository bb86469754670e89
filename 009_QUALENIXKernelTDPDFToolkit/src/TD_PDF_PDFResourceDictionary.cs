/*
 * Gives managed code a handle on a native resource dictionary from the PDF toolkit. Every member
 * forwards to TD_PDFToolkit_GlobalsPINVOKE with the stored handle and, after the call, rethrows
 * any native error held in SWIGPendingException. Objects are made through createObject, whose
 * ownership choice depends on whether MemoryManager reports a current transaction. Dispose deletes
 * the native dictionary only when this wrapper holds ownership.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFResourceDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Native pointer in this class's own type; the base dictionary keeps its own upcast copy.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// cPtr is stored as given, while base receives the result of the upcast entry point; cMemoryOwn
  /// decides whether Dispose deletes the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFResourceDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFResourceDictionary_SWIGUpcast(cPtr), cMemoryOwn) {    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFResourceDictionary obj) {
    // Null yields a zero handle, which is how a null argument reaches native code.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    // Locks on the instance so concurrent Dispose calls cannot both see a nonzero handle and
    // delete twice.
    lock(this)
    {
      if(swigCPtr.Handle != global::System.IntPtr.Zero)
      {
        if (swigCMemOwn)
        {
          // Ownership is dropped before the delete, so a repeated call cannot free the same native
          // dictionary again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFResourceDictionary(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Runs whether or not a handle remained, so the base class can release its own pointer.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFResourceDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native int result is cast back to the enum.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFResourceDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFResourceDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With a transaction, the transaction's wrapper is built with true and the returned one with
    // false. Disposing the returned wrapper then leaves the native object alone, and the
    // transaction's wrapper deletes it. Without a transaction, the returned wrapper is built with
    // true and the caller's Dispose deletes it.
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFResourceDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFResourceDictionary managedRet = null;
    if(trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFResourceDictionary>(typeof(TD_PDF_PDFResourceDictionary), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFResourceDictionary>(typeof(TD_PDF_PDFResourceDictionary), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFResourceDictionary>(typeof(TD_PDF_PDFResourceDictionary), ret, true);
    // Checked last, so a native failure surfaces as an exception only after wrapping.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  public static TD_PDF_PDFResourceDictionary createObject(TD_PDF_PDFDocument pDoc)
  {
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow as the overload above, calling the native variant without isIndirect.
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFResourceDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFResourceDictionary managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFResourceDictionary>(typeof(TD_PDF_PDFResourceDictionary), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFResourceDictionary>(typeof(TD_PDF_PDFResourceDictionary), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFResourceDictionary>(typeof(TD_PDF_PDFResourceDictionary), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and pointer-based, so no wrapper is required to ask for the native class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFResourceDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
