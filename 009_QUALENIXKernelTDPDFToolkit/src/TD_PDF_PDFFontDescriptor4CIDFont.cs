/*
 * Wraps the native font descriptor for CID fonts, a subclass of the general font descriptor
 * wrapper, holding its own pointer alongside the upcast one passed to the base. Construction,
 * ownership and disposal follow the parent's pattern: native calls go through
 * TD_PDFToolkit_GlobalsPINVOKE with a pending-exception check after each, and the createObject
 * factories hand ownership to the current memory transaction when one exists. The one added
 * operation is truncateFont, which passes a character code range to the native object and returns
 * its bool result.
 */
#pragma warning disable 1591

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFFontDescriptor4CIDFont : TD_PDF_PDFFontDescriptor {
  /// <summary>
  /// Hides the base pointer field; the base chain holds upcast pointers while this field holds the
  /// pointer for this class's own native entry points.
  /// </summary>
  private new System.Runtime.InteropServices.HandleRef swigCPtr;
  private new object locker = new object();
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontDescriptor4CIDFont(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static new System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFFontDescriptor4CIDFont obj) {
    // Returns a zero HandleRef for null, letting native calls receive a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared first so a second Dispose on the same wrapper skips the delete.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontDescriptor4CIDFont(swigCPtr);
        }
        // Reset whether or not this wrapper owned the object, so later calls through this class
        // carry a null pointer.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // The parent's Dispose is called while this lock is still held, so its own pointer is
      // released under the same lock.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFFontDescriptor4CIDFont createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // The isIndirect flag is passed through unchanged to the native factory.
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontDescriptor4CIDFont tdObj = null;
    // A non-null transaction takes the owning wrapper; tdObj is a second, non-owning wrapper over
    // the same pointer, so disposing tdObj leaves the native object alive.
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor4CIDFont>(typeof(TD_PDF_PDFFontDescriptor4CIDFont), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor4CIDFont>(typeof(TD_PDF_PDFFontDescriptor4CIDFont), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor4CIDFont>(typeof(TD_PDF_PDFFontDescriptor4CIDFont), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public static TD_PDF_PDFFontDescriptor4CIDFont createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // No isIndirect argument here; the native overload decides that value.
    global::System.IntPtr res = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontDescriptor4CIDFont tdObj = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor4CIDFont>(typeof(TD_PDF_PDFFontDescriptor4CIDFont), res, true));
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor4CIDFont>(typeof(TD_PDF_PDFFontDescriptor4CIDFont), res, false);
    }
    else {
      tdObj = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFontDescriptor4CIDFont>(typeof(TD_PDF_PDFFontDescriptor4CIDFont), res, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tdObj;
  }

  public virtual bool truncateFont(ushort nFirstChar, ushort nLastChar) {
    // nFirstChar and nLastChar are 16-bit codes passed as given; the meaning of the returned bool
    // comes from the native side.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_truncateFont(swigCPtr, nFirstChar, nLastChar);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected new static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontDescriptor4CIDFont_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}

#pragma warning restore 1591
