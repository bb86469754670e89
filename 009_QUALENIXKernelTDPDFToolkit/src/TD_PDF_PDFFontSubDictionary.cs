/*
 * Wraps a native font subdictionary and forwards each call to it through the P/Invoke layer.
 * createObject and hasFont both return wrapped native objects. Ownership goes to the current
 * memory transaction when one is open, or otherwise to the returned wrapper. A native error raised
 * during any call is rethrown after the call as a managed exception. Dispose deletes the native
 * object only if this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFFontSubDictionary : TD_PDF_PDFSubDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// Two handles exist: the base class holds the upcast pointer, and swigCPtr holds the pointer as
  /// given, which this class's own native calls use.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFontSubDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFontSubDictionary obj) {
    // Passing null yields a zero handle rather than throwing, and hasFont relies on this when
    // FontPdfName is null.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock (this) {
      // A zero handle means the wrapper was already disposed. Only base disposal then runs.
      if(swigCPtr.Handle != IntPtr.Zero) {
        // A non-owning wrapper, such as the one createObject returns while a transaction is open,
        // skips the delete and only drops its pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFontSubDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFFontSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before the native object is created. If one is open, it receives the
    // owning wrapper and the caller receives a wrapper that will not delete the object.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFontSubDictionary ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFontSubDictionary>(typeof(TD_PDF_PDFFontSubDictionary), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontSubDictionary>(typeof(TD_PDF_PDFFontSubDictionary), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontSubDictionary>(typeof(TD_PDF_PDFFontSubDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Differs from the overload above only by omitting isIndirect, which leaves that choice to the
  /// native overload.
  /// </summary>
  public static TD_PDF_PDFFontSubDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFontSubDictionary ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFontSubDictionary>(typeof(TD_PDF_PDFFontSubDictionary), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontSubDictionary>(typeof(TD_PDF_PDFFontSubDictionary), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFontSubDictionary>(typeof(TD_PDF_PDFFontSubDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps whatever pointer the native lookup returns, with the same transaction ownership split as
  /// createObject. The three arguments are passed on unchanged, and FontPdfName goes through its
  /// getCPtr.
  /// </summary>
  public virtual TD_PDF_PDFFont hasFont(string fontFileName, TD_PDF_PDFName FontPdfName, string subType) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_hasFont(swigCPtr, fontFileName, TD_PDF_PDFName.getCPtr(FontPdfName), subType);
    TD_PDF_PDFFont ret = null;
    if (mt != null)
    {
      mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFFont>(typeof(TD_PDF_PDFFont), cPtr, true));
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFont>(typeof(TD_PDF_PDFFont), cPtr, false);
    } else {
      ret = Helpers.odCreateObjectInternal<TD_PDF_PDFFont>(typeof(TD_PDF_PDFFont), cPtr, true);
    }
    // This check comes after the wrappers are built, so a native error still surfaces as an
    // exception before anything is returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the native class name from a raw pointer, so no wrapper is needed to call it.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFontSubDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
