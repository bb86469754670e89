/*
 * Wraps a native RGB stream object of the PDF toolkit in a managed class. Each method forwards to
 * an entry point on TD_PDFToolkit_GlobalsPINVOKE with the stored native handle, then turns any
 * error recorded during the call into a thrown exception. New instances come from the two
 * createObject overloads, which tie the native lifetime either to the current memory transaction
 * or to the returned wrapper. Colour data is appended with addRGB, and Dispose releases the native
 * object when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFRGBStream : TD_PDF_PDFStream {
  /// <summary>
  /// Handle to the native object as this class sees it. Because it holds this wrapper, the wrapper
  /// stays reachable during native calls; Dispose resets it to a zero handle.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base class gets the pointer converted by the upcast entry point, while this class stores
  /// cPtr unchanged, so each level of the hierarchy holds the pointer that matches its own native
  /// type.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFRGBStream(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_SWIGUpcast(cPtr), cMemoryOwn) {    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFRGBStream obj) {
    // A null wrapper maps to a zero handle instead of throwing, so callers can pass null straight
    // into native calls.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing)
  {
    lock(this)
    {
      // Clearing swigCMemOwn before the delete and zeroing the handle afterwards make a second
      // Dispose skip this block, so the native object is deleted at most once; base.Dispose still
      // runs every time.
      if(swigCPtr.Handle != global::System.IntPtr.Zero)
      {
        if (swigCMemOwn)
        {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFRGBStream(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The type id crosses into native code as its int value.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFRGBStream createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With a memory transaction active, two wrappers share the new native pointer: the one added
    // to the transaction is created with true, the returned one with false, so by the Dispose rule
    // only the transaction's copy deletes the native object. With no transaction, the returned
    // wrapper gets true and owns it.
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFRGBStream managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFRGBStream>(typeof(TD_PDF_PDFRGBStream), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFRGBStream>(typeof(TD_PDF_PDFRGBStream), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFRGBStream>(typeof(TD_PDF_PDFRGBStream), ret, true);
    // Native errors are stored rather than thrown across the boundary; this check, made after the
    // wrapper is built, rethrows one as a managed exception.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  /// <summary>
  /// Same flow as the overload above, but it calls the native variant that takes no isIndirect
  /// argument.
  /// </summary>
  public static TD_PDF_PDFRGBStream createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction trans = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFRGBStream managedRet = null;
    if (trans != null)
    {
      trans.AddObject((IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFRGBStream>(typeof(TD_PDF_PDFRGBStream), ret, true));
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFRGBStream>(typeof(TD_PDF_PDFRGBStream), ret, false);
    }
    else
      managedRet = Helpers.odCreateObjectInternal<TD_PDF_PDFRGBStream>(typeof(TD_PDF_PDFRGBStream), ret, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return managedRet;
  }

  public void addRGB(byte[] pColors, uint num) {
    // num is passed through unchanged alongside the marshalled array; this method does not compare
    // it with pColors.Length.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_addRGB__SWIG_0(swigCPtr, Helpers.MarshalbyteFixedArray(pColors), num);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addRGB(byte nR, byte nG, byte nB) {
    // Appends one colour given as three components, each held to 0–255 by the byte type.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_addRGB__SWIG_1(swigCPtr, nR, nG, nB);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Takes a raw pointer rather than an instance, so no wrapper is needed to ask for the native
    // class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFRGBStream_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
