/*
 * Wraps a native font widths array, a PDF array subtype, and forwards calls to it through the
 * P/Invoke layer. createObject builds and wraps the native object, placing ownership with an open
 * memory transaction or else with the returned wrapper. FillWidthsArray then loads widths either
 * from a managed double array or from an int plus a count. A native error from each call is
 * rethrown afterwards as a managed exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFFontWidthsArray : TD_PDF_PDFArray {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontWidthsArray(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFontWidthsArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on the wrapper. It deletes the native array only when ownership is set, then
  /// zeros the handle so later calls see a disposed wrapper.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag first keeps a second Dispose from deleting the same native object
          // again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontWidthsArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFFontWidthsArray createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With a transaction, the owning wrapper goes to the transaction and the returned wrapper does
    // not own the object, so disposing the returned wrapper leaves the array alive until the
    // transaction frees it.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontWidthsArray ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFontWidthsArray>(typeof(TD_PDF_PDFFontWidthsArray), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontWidthsArray>(typeof(TD_PDF_PDFFontWidthsArray), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontWidthsArray>(typeof(TD_PDF_PDFFontWidthsArray), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the overload above but without isIndirect, which is left to the native overload.
  /// </summary>
  public static TD_PDF_PDFFontWidthsArray createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontWidthsArray ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFontWidthsArray>(typeof(TD_PDF_PDFFontWidthsArray), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontWidthsArray>(typeof(TD_PDF_PDFFontWidthsArray), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontWidthsArray>(typeof(TD_PDF_PDFFontWidthsArray), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The managed array is converted by Helpers.MarshaldoubleFixedArray, and num is passed on
  /// separately. This wrapper does not compare num with pWidths.Length, so the caller keeps them
  /// consistent.
  /// </summary>
  public virtual void FillWidthsArray(double/*double[array,in]*/[] pWidths, uint num) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_0(swigCPtr, Helpers.MarshaldoubleFixedArray(pWidths), num);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both values are passed unchanged to the native overload; nothing here checks or converts them.
  /// </summary>
  public virtual void FillWidthsArray(int pWidths, uint num) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_1(swigCPtr, pWidths, num);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static and working on a raw pointer, so the native class name is available without a wrapper.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontWidthsArray_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
