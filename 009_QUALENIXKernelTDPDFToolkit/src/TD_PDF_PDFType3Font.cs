/*
 * Wraps a native Type 3 font object for managed callers: each method forwards to a native entry
 * point through the handle held in swigCPtr, then rethrows any exception the native side left
 * pending. Instances come from createObject, which has the native side make the font inside a
 * given document and then wraps the returned pointer. Who owns the new object depends on whether a
 * memory transaction is open. Line weight and scale are get/set pairs kept on the native object,
 * and Dispose deletes the native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFType3Font : TD_PDF_PDFFont {
  private HandleRef swigCPtr;
  private Object locker = new Object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFType3Font(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFType3Font obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
    // failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking the wrapper makes two concurrent Dispose calls on the same instance run one after
    // the other.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so a second Dispose sees swigCMemOwn
          // false and cannot delete the same native object twice; a non-owning wrapper only drops
          // its pointer.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFType3Font(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the pointer was already zero, so the base class always gets its own
      // cleanup step.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is passed as its int value, and the answer comes entirely from the native side.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFType3Font createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    TD_RootIntegrated.MemoryTransaction txCreateOwn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFType3Font ret = null;
    // With an open transaction, two wrappers share one pointer. The wrapper created with the flag
    // true goes to the transaction, and the one returned has the flag false, so disposing the
    // returned wrapper alone does not delete the native font.
    if(txCreateOwn != null){
      txCreateOwn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType3Font>(typeof(TD_PDF_PDFType3Font), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType3Font>(typeof(TD_PDF_PDFType3Font), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType3Font>(typeof(TD_PDF_PDFType3Font), cPtr, true);
    }
    // The pending-exception check runs only after wrapping, so on a native failure any wrapper
    // already handed to the transaction stays registered when the exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFType3Font createObject(TD_PDF_PDFDocument pDoc) {
    // Same flow as the overload above, but it calls the native overload that takes no isIndirect
    // value.
    TD_RootIntegrated.MemoryTransaction txCreateOwn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFType3Font ret = null;
    if(txCreateOwn != null){
      txCreateOwn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType3Font>(typeof(TD_PDF_PDFType3Font), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType3Font>(typeof(TD_PDF_PDFType3Font), cPtr, false);
    }
    else{
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType3Font>(typeof(TD_PDF_PDFType3Font), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value is passed through as a double with no range check on this side, so zero or negative
  /// values reach the native object as given.
  /// </summary>
  public void setLineWeigth(double lw) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_setLineWeigth(swigCPtr, lw);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public double getLineWeigth() {
    double ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_getLineWeigth(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setScale(double scale) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_setScale(swigCPtr, scale);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public double getScale() {
    double ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_getScale(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

      /// <summary>
      /// This method is static and takes a raw pointer, so it can report the native object's class
      /// name without a wrapper instance.
      /// </summary>
      protected static string getRealClassName(IntPtr ptr) {
        string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType3Font_getRealClassName(ptr);
        if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
}

}
