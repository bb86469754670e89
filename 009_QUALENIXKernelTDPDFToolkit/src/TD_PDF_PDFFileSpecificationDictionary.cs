/*
 * Managed wrapper over a native file specification dictionary, built on the general PDF dictionary
 * wrapper. Apart from the handle, type and disposal members shared with the other wrappers, it
 * offers two static createObject overloads. They build the native object inside a document and
 * then decide which managed wrapper owns it. When a MemoryTransaction is current, the wrapper
 * handed to the transaction owns the native memory, and the wrapper returned to the caller does
 * not. Any exception left pending by native code is thrown before a result is returned.
 */
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFFileSpecificationDictionary : TD_PDF_PDFDictionary {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFileSpecificationDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFileSpecificationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFFileSpecificationDictionary obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Because swigCMemOwn is cleared before the delete, a repeated Dispose cannot delete the native
  /// object twice, and base.Dispose runs whether or not a delete happened.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFileSpecificationDictionary(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFileSpecificationDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFileSpecificationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// A null pDoc reaches native code as a zero handle, because getCPtr maps null to IntPtr.Zero.
  /// The transaction is read before the native object is created, so the branch below decides
  /// ownership of the new pointer.
  /// </summary>
  public static TD_PDF_PDFFileSpecificationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction memTr = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFileSpecificationDictionary ret = null;
    if (memTr != null)
    {
      // With a transaction, two wrappers share cPtr: the one added to the transaction is created
      // with ownership true, and the returned one with false, so only one of them deletes the
      // native object.
      memTr.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFileSpecificationDictionary>(typeof(TD_PDF_PDFFileSpecificationDictionary), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFileSpecificationDictionary>(typeof(TD_PDF_PDFFileSpecificationDictionary), cPtr, false);
    }
    else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFileSpecificationDictionary>(typeof(TD_PDF_PDFFileSpecificationDictionary), cPtr, true);
    // This check runs after the wrappers are built, so a native failure is thrown only after any
    // wrapper has already been added to the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership steps as the overload above, but this one calls the native creation variant
  /// that takes no isIndirect argument.
  /// </summary>
  public static TD_PDF_PDFFileSpecificationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction memTr = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFileSpecificationDictionary ret = null;
    if (memTr != null)
    {
      memTr.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFileSpecificationDictionary>(typeof(TD_PDF_PDFFileSpecificationDictionary), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFileSpecificationDictionary>(typeof(TD_PDF_PDFFileSpecificationDictionary), cPtr, false);
    }
    else
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFileSpecificationDictionary>(typeof(TD_PDF_PDFFileSpecificationDictionary), cPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and takes a raw pointer, so the native class name can be looked up without a wrapper
  /// instance.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFileSpecificationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
