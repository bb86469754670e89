/*
 * Wraps a native go-to-3D-view action dictionary, a subtype of the action dictionary, and forwards
 * calls through the P/Invoke layer. createObject builds the native object and wraps it, and
 * ownership goes to the current memory transaction if one is open. Otherwise the returned wrapper
 * owns the object. Each native call is followed by a check that rethrows any native error as a
 * managed exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFGoTo3DViewActionDictionary : TD_PDF_PDFActionDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The upcast pointer goes to the base class, and swigCPtr keeps the pointer as given. cMemoryOwn
  /// tells Dispose whether the native object belongs to this wrapper.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFGoTo3DViewActionDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoTo3DViewActionDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFGoTo3DViewActionDictionary obj) {
    // A null wrapper maps to a zero handle, so null can be forwarded to native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // A lock on the wrapper covers the handle check, the delete and the base disposal, so these
    // steps run as one unit.
    lock (this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before deletion, so a repeated Dispose cannot free the object
        // twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFGoTo3DViewActionDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoTo3DViewActionDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native side returns a plain int, which is cast to TD_PDF_PDFTypeId only after the error
  /// check passes.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoTo3DViewActionDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFGoTo3DViewActionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With an open transaction, two wrappers share one pointer. The transaction holds the owning
    // one, so the returned wrapper never deletes the object itself.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFGoTo3DViewActionDictionary ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFGoTo3DViewActionDictionary>(typeof(TD_PDF_PDFGoTo3DViewActionDictionary), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFGoTo3DViewActionDictionary>(typeof(TD_PDF_PDFGoTo3DViewActionDictionary), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFGoTo3DViewActionDictionary>(typeof(TD_PDF_PDFGoTo3DViewActionDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The same as the overload above without isIndirect, which leaves that choice to the native
  /// overload.
  /// </summary>
  public static TD_PDF_PDFGoTo3DViewActionDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFGoTo3DViewActionDictionary ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFGoTo3DViewActionDictionary>(typeof(TD_PDF_PDFGoTo3DViewActionDictionary), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFGoTo3DViewActionDictionary>(typeof(TD_PDF_PDFGoTo3DViewActionDictionary), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFGoTo3DViewActionDictionary>(typeof(TD_PDF_PDFGoTo3DViewActionDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and taking a raw pointer, so the native class name can be read without a wrapper.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFGoTo3DViewActionDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
