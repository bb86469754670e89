/*
 * Wraps a native font file stream, a kind of PDF stream, that carries a font's file name and data.
 * setFontFileName and getFontFileName pass a string to and from the native object, while putData
 * and getData pass a buffer together with an explicit size. Pointer storage, disposal and the
 * createObject factories follow the pattern of the other wrappers, with the current memory
 * transaction owning a new native object when one is open. Each native call is followed by a
 * pending-exception check that rethrows in managed code.
 */
#pragma warning disable 1591

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFFontFileStream : TD_PDF_PDFStream {
  /// <summary>
  /// Holds the pointer for this class's entry points, separate from the stream base's upcast
  /// pointer.
  /// </summary>
  private new System.Runtime.InteropServices.HandleRef swigCPtr;
  private new object locker = new object();
  /// <summary>
  /// The base constructor is given the result of TD_PDF_PDFFontFileStream_SWIGUpcast, not cPtr
  /// itself.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontFileStream(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static new System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFFontFileStream obj) {
    // A null argument gives a zero HandleRef.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locks on the instance, so concurrent Dispose calls run one at a time.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Only an owning wrapper deletes; a non-owning one, such as the copy createObject returns
        // inside a transaction, just drops its pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontFileStream(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFFontFileStream createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontFileStream tdObj = null;
    if (transaction != null) {
      // The transaction receives the owning wrapper and tdObj is non-owning over the same res;
      // without a transaction, tdObj owns res.
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontFileStream>(typeof(TD_PDF_PDFFontFileStream), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontFileStream>(typeof(TD_PDF_PDFFontFileStream), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontFileStream>(typeof(TD_PDF_PDFFontFileStream), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public static TD_PDF_PDFFontFileStream createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Native overload without isIndirect; ownership follows the same rule.
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontFileStream tdObj = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontFileStream>(typeof(TD_PDF_PDFFontFileStream), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontFileStream>(typeof(TD_PDF_PDFFontFileStream), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontFileStream>(typeof(TD_PDF_PDFFontFileStream), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public void setFontFileName(string fontFileName) {
    // The string is passed straight to the native object; reading it back goes through
    // getFontFileName.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_setFontFileName(swigCPtr, fontFileName);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getFontFileName() {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_getFontFileName(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void putData(string pBuf, uint nSize) {
    // nSize travels separately from pBuf; the managed side does not compare it with the string's
    // length.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_putData(swigCPtr, pBuf, nSize);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void getData(string pBuf, uint nSize) {
    // Takes the same pBuf and nSize pair as putData and returns nothing; any error surfaces
    // through the pending-exception check.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_getData(swigCPtr, pBuf, nSize);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  protected new static string getRealClassName(global::System.IntPtr ptr) {
    // Reads the native class name for a raw pointer, without needing a wrapper.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontFileStream_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}

#pragma warning restore 1591
