/*
 * Wraps a native font descriptor flags value, which derives from the PDF integer wrapper, and
 * exposes access to it one bit at a time. setBit and getBit take a member of
 * TD_PDF_PDFFontDescriptorFlags_PDFFontDescriptorEnum, convert it to int and let the native object
 * read or change that bit. Pointer handling, disposal and the createObject factories follow the
 * pattern of the other wrappers: an open memory transaction owns new native objects, otherwise the
 * returned wrapper does, and every native call is followed by a pending-exception check.
 */
#pragma warning disable 1591

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFFontDescriptorFlags : TD_PDF_PDFInteger {
  /// <summary>
  /// Kept separately from the integer base's pointer, which was upcast in the constructor.
  /// </summary>
  private new System.Runtime.InteropServices.HandleRef swigCPtr;
  private new object locker = new object();
  /// <summary>
  /// cMemoryOwn is passed to the base, which tracks whether this wrapper must delete the native
  /// object.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontDescriptorFlags(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static new System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFFontDescriptorFlags obj) {
    // Null maps to a zero HandleRef rather than an exception.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means this wrapper was already disposed or never had an object, so only base
      // disposal runs.
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontDescriptorFlags(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // objType crosses as its int value and the native object answers.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFFontDescriptorFlags createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontDescriptorFlags tdObj = null;
    if (transaction != null) {
      // Two wrappers share res here: the transaction's copy owns it and tdObj does not, so only
      // one delete can happen.
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptorFlags>(typeof(TD_PDF_PDFFontDescriptorFlags), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptorFlags>(typeof(TD_PDF_PDFFontDescriptorFlags), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptorFlags>(typeof(TD_PDF_PDFFontDescriptorFlags), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public static TD_PDF_PDFFontDescriptorFlags createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same ownership logic as the isIndirect overload, with the native side choosing indirectness.
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontDescriptorFlags tdObj = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptorFlags>(typeof(TD_PDF_PDFFontDescriptorFlags), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptorFlags>(typeof(TD_PDF_PDFFontDescriptorFlags), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptorFlags>(typeof(TD_PDF_PDFFontDescriptorFlags), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public virtual void setBit(TD_PDF_PDFFontDescriptorFlags_PDFFontDescriptorEnum bitNum, bool bVal) {
    // The enum member crosses as its int value along with bVal; nothing is changed on the managed
    // side, so the bit's state lives only in the native object.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_setBit(swigCPtr, (int)bitNum, bVal);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool getBit(TD_PDF_PDFFontDescriptorFlags_PDFFontDescriptorEnum bitNum) {
    // Uses the same enum-to-int conversion as setBit, so both address bits by the same numbering.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_getBit(swigCPtr, (int)bitNum);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected new static string getRealClassName(global::System.IntPtr ptr) {
    // Looks up the class name from a raw pointer; new hides the integer base's version.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptorFlags_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}

#pragma warning restore 1591
