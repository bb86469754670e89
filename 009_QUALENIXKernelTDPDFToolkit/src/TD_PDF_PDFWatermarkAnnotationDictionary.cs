/*
 * Exposes a native watermark annotation dictionary to managed code through a HandleRef wrapper
 * layered on the annotation dictionary wrapper. Objects are made through the static factories,
 * which create the native object in the given document and wrap its pointer, assigning ownership
 * to either an open memory transaction or the caller. Type queries forward to native code, and
 * Dispose deletes the native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFWatermarkAnnotationDictionary : TD_PDF_PDFAnnotationDictionary {
  private HandleRef swigCPtr;
  private Object locker = new Object();


  /// <summary>
  /// cMemoryOwn true means this wrapper deletes the native object on Dispose; false leaves it to
  /// another owner, as with the non-owning wrapper returned under a transaction.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFWatermarkAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWatermarkAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFWatermarkAnnotationDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The flag is reset before calling delete so this wrapper frees the object at most once,
        // even if Dispose runs again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFWatermarkAnnotationDictionary(swigCPtr);
        }
        // Zeroing the handle makes later calls on this wrapper pass a null pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWatermarkAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    // Errors from the native call are held as pending and rethrown here as managed exceptions.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWatermarkAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFWatermarkAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mg = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFWatermarkAnnotationDictionary ret = null;
    // An open transaction gets an owning wrapper to release later, while the caller receives a
    // second, non-owning wrapper over the same ptr; with no transaction the caller's wrapper owns
    // the object.
    if(mg != null) {
      mg.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFWatermarkAnnotationDictionary>(typeof(TD_PDF_PDFWatermarkAnnotationDictionary), ptr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFWatermarkAnnotationDictionary>(typeof(TD_PDF_PDFWatermarkAnnotationDictionary), ptr, false);
    } else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFWatermarkAnnotationDictionary>(typeof(TD_PDF_PDFWatermarkAnnotationDictionary), ptr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same flow as the overload above, minus the isIndirect argument.
  /// </summary>
  public static TD_PDF_PDFWatermarkAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mg = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ptr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFWatermarkAnnotationDictionary ret = null;
    if(mg != null) {
      mg.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFWatermarkAnnotationDictionary>(typeof(TD_PDF_PDFWatermarkAnnotationDictionary), ptr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFWatermarkAnnotationDictionary>(typeof(TD_PDF_PDFWatermarkAnnotationDictionary), ptr, false);
    } else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFWatermarkAnnotationDictionary>(typeof(TD_PDF_PDFWatermarkAnnotationDictionary), ptr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(System.IntPtr ptr) { string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFWatermarkAnnotationDictionary_getRealClassName(ptr); if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve(); return ret; }
}

}
