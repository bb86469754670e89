/*
 * Exposes a native PDF outline-item dictionary to managed code. Each method forwards through the
 * PINVOKE class to a native function and rethrows any exception the native side left pending.
 * Instances come from the static createObject overloads, which give ownership of the native object
 * either to the caller or to the memory transaction that is current on the memory manager. Dispose
 * deletes the native object only when this wrapper owns it, and then hands off to the base class.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFOutlineItemDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Pointer to the native object as this derived type. The base class keeps its own upcast
  /// pointer, so the two values may differ.
  /// </summary>
  private HandleRef swigCPtr;
  private new object locker = new object();

  /// <summary>
  /// The base receives the pointer converted to the base type, and the raw pointer is kept here for
  /// this class's own native calls. cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFOutlineItemDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass an absent argument to native calls
  /// without checking for null first.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFOutlineItemDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The ownership flag is cleared before the native delete, so a second Dispose cannot delete
    // twice. The handle is zeroed even when the object is not owned, so it reads as released
    // afterwards.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFOutlineItemDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the same lock, after this class has let go of its derived pointer.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are not thrown across the boundary. The PINVOKE layer records them, and each
    // wrapper checks for one and rethrows it after the call.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native side returns the type as an int, which is cast back to the enum unchanged.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFOutlineItemDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With a transaction, two wrappers share one native pointer. The owning one goes to the
    // transaction, and the returned one does not own, so disposing the result leaves the native
    // object in place. Without a transaction, the returned wrapper owns it.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFOutlineItemDictionary ret = null;
    if (memTr != null) {
      memTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineItemDictionary>(typeof(TD_PDF_PDFOutlineItemDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineItemDictionary>(typeof(TD_PDF_PDFOutlineItemDictionary), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineItemDictionary>(typeof(TD_PDF_PDFOutlineItemDictionary), cPtr, true);
    }
    
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership handling as the overload above, but it calls a separate native entry that takes
  /// no isIndirect flag.
  /// </summary>
  public static TD_PDF_PDFOutlineItemDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFOutlineItemDictionary ret = null;
    if (memTr != null) {
      memTr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineItemDictionary>(typeof(TD_PDF_PDFOutlineItemDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineItemDictionary>(typeof(TD_PDF_PDFOutlineItemDictionary), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFOutlineItemDictionary>(typeof(TD_PDF_PDFOutlineItemDictionary), cPtr, true);
    }
    
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Accepts any dictionary wrapper. getCPtr turns a null pVal into a zero pointer before the
  /// native call.
  /// </summary>
  public virtual void AddOutlineItem(TD_PDF_PDFDictionary pVal) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_AddOutlineItem(swigCPtr, TD_PDF_PDFDictionary.getCPtr(pVal));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so it hides the base version with new instead of overriding it. It works from a raw
  /// pointer, so no wrapper is needed.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFOutlineItemDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
