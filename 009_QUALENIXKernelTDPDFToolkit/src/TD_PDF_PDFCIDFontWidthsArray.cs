/*
 * Wraps a native CIDFontWidthsArray object in a managed class derived from TD_PDF_PDFArray, and
 * forwards each call through TD_PDFToolkit_GlobalsPINVOKE. The wrapper keeps its own handle to the
 * native object, while the base class holds an upcast pointer to the same object; both are
 * released through the Dispose chain. New instances come from the static createObject overloads,
 * which hand ownership to any active memory transaction. After each native call, any exception the
 * native side left pending is rethrown in managed code.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFCIDFontWidthsArray : TD_PDF_PDFArray {
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCIDFontWidthsArray(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCIDFontWidthsArray obj) {
    // A null wrapper maps to a zero handle, so the native call receives a null pointer instead of
    // managed code throwing when it reads obj.swigCPtr.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // swigCMemOwn is cleared before the delete call and the handle is zeroed afterwards, so a
    // repeated Dispose skips the delete. A non-owning wrapper only drops its handle.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCIDFontWidthsArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // base.Dispose runs on every call, still inside the lock, so the base class then releases
      // its own upcast handle.
      base.Dispose(disposing);
    }
  }

  public override
bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_isKindOf(swigCPtr, (int)objType);
    // If the native call left an exception pending, it is thrown here and ret is discarded; the
    // same check follows every native call in this class.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override
TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public new static TD_PDF_PDFCIDFontWidthsArray createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The current transaction is read before the native object is created; null means no
    // transaction is active.
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    // This first wrapper is created as the owner (true) of the new native object.
    TD_PDF_PDFCIDFontWidthsArray tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFontWidthsArray>(typeof(TD_PDF_PDFCIDFontWidthsArray), cPtr, true);
    // With a transaction active, the owning wrapper goes to the transaction and the caller gets a
    // second, non-owning wrapper over the same pointer, so disposing the returned object does not
    // delete the native object. Without a transaction, the caller holds the owning wrapper.
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFontWidthsArray>(typeof(TD_PDF_PDFCIDFontWidthsArray), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  /// <summary>
  /// Follows the same ownership sequence as the overload above, but calls the native entry point
  /// that takes no isIndirect flag.
  /// </summary>
  public new static TD_PDF_PDFCIDFontWidthsArray createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTrans = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCIDFontWidthsArray tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFontWidthsArray>(typeof(TD_PDF_PDFCIDFontWidthsArray), cPtr, true);
    if (memoryTrans != null)
    {
        memoryTrans.AddObject(tmpRet);
        tmpRet = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFontWidthsArray>(typeof(TD_PDF_PDFCIDFontWidthsArray), cPtr, false);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return tmpRet;
  }

  public virtual void FillWidthsArray(global::QUALENIX.Kernel.TD_RootIntegrated.OdInt16Array nWidths) {
    // Only the raw IntPtr from nWidths' HandleRef is passed to the native call.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_FillWidthsArray(swigCPtr, global::QUALENIX.Kernel.TD_RootIntegrated.OdInt16Array.getCPtr(nWidths).Handle);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool truncate(ushort nFirstChar, ushort nLastChar) {
    // The two character codes are passed unchanged, and the boolean result comes straight from the
    // native call.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_0(swigCPtr, nFirstChar, nLastChar);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool truncate(global::QUALENIX.Kernel.TD_RootIntegrated.OdUInt16Array fontUsedUnicodeChars, out uint defaultWidth) {
    // defaultWidth is filled in by the native call through the out parameter; if a pending
    // exception is then thrown, the caller receives neither value.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_1(swigCPtr, global::QUALENIX.Kernel.TD_RootIntegrated.OdUInt16Array.getCPtr(fontUsedUnicodeChars).Handle, out defaultWidth);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// It is static and takes a raw pointer, so the native class name can be read without a wrapper
  /// instance; new hides the base class version.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFontWidthsArray_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Points at the native object as this derived type. It is separate from the upcast pointer held
  /// by the base class and is zeroed in Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  private object locker = new object();
}
}
