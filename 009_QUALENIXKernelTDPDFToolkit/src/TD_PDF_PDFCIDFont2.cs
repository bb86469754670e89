/*
 * Exposes a native TD_PDF_PDFCIDFont2 object to managed code. It can be created in a PDF document
 * and offers truncateFont in two-, three- and four-argument forms. Creation picks ownership from
 * the current memory transaction: either a transaction keeps the owning wrapper and the caller
 * gets a non-owning one, or the caller's wrapper owns the object. Every call goes through
 * TD_PDFToolkit_GlobalsPINVOKE with this class's unconverted pointer and rethrows any pending
 * native exception. Dispose deletes the native object at most once, then runs the base class
 * chain.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFCIDFont2 : TD_PDF_PDFCIDFont {
  private HandleRef swigCPtr;
  /// <summary>
  /// Two pointers coexist: the base layers hold the upcast form, and swigCPtr keeps the original
  /// for calls made with TD_PDF_PDFCIDFont2 entry points.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFCIDFont2(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCIDFont2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private object locker = new object();
  protected override void  Dispose(bool disposing)
{
    lock(this)
    {
      // A zero handle means this layer was already released, so a second Dispose goes straight to
      // base.Dispose.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the inherited flag before the delete means no later Dispose in this object
          // treats it as owned again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCIDFont2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFCIDFont2 createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Taken first so the ownership decision below matches the transaction that was current when
    // the font was created.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFCIDFont2 retObj = null;
    if (mt != null) {
        // Two wrappers over one native pointer: the transaction holds the owning one, and the
        // caller gets the non-owning one from the next line, whose Dispose leaves the font alive.
        mt.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont2>(typeof(TD_PDF_PDFCIDFont2), ret, true));
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont2>(typeof(TD_PDF_PDFCIDFont2), ret, false);
    }
    else {
        // No transaction is current, so the returned wrapper itself owns and later deletes the
        // native font.
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont2>(typeof(TD_PDF_PDFCIDFont2), ret, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  /// <summary>
  /// Same steps as the overload above, but the native create is called without the isIndirect flag.
  /// </summary>
  public static TD_PDF_PDFCIDFont2 createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCIDFont2 retObj = null;
    if (mt != null) {
        mt.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont2>(typeof(TD_PDF_PDFCIDFont2), ret, true));
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont2>(typeof(TD_PDF_PDFCIDFont2), ret, false);
    }
    else {
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont2>(typeof(TD_PDF_PDFCIDFont2), ret, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  /// <summary>
  /// Overrides the base version so a call through a TD_PDF_PDFCIDFont reference uses the
  /// TD_PDF_PDFCIDFont2 native entry point.
  /// </summary>
  public override bool truncateFont(ushort nFirstChar, ushort nLastChar) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_truncateFont__SWIG_0(swigCPtr, nFirstChar, nLastChar);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool truncateFont(ushort arg0, ushort arg1, OdUInt16Array arg2, bool bEmbedded) {
    // bEmbedded is the only difference from the three-argument overload below; the array goes
    // across as its raw handle.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_truncateFont__SWIG_1(swigCPtr, arg0, arg1, OdUInt16Array.getCPtr(arg2).Handle, bEmbedded);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool truncateFont(ushort arg0, ushort arg1, OdUInt16Array arg2) {
    // Calls a separate native entry point that takes no bEmbedded argument; no value for it is
    // supplied from the managed side.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_truncateFont__SWIG_2(swigCPtr, arg0, arg1, OdUInt16Array.getCPtr(arg2).Handle);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and pointer-based, so no wrapper instance is needed to ask the native side for the
  /// object's class name.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont2_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
