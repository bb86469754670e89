/*
 * Exposes a native TD_PDF_PDFCIDFont0 object to managed code. It adds creation inside a PDF
 * document and an array-taking truncateFont overload to the CID font wrapper. The createObject
 * overloads use the current memory transaction to decide which wrapper owns the new native object.
 * Every other call passes this class's own native pointer and rethrows a pending native exception
 * afterwards. Dispose releases this layer first and then runs the base layer's Dispose.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFCIDFont0 : TD_PDF_PDFCIDFont {
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFCIDFont0(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCIDFont0 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private object locker = new object();
  protected override void  Dispose(bool disposing)
{
    // The whole release runs under a lock on this instance, so two threads disposing the same
    // wrapper cannot both reach the delete.
    lock(this)
    {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCIDFont0(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }
public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum goes across as its int value; type() below casts the native int back to
    // TD_PDF_PDFTypeId.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFCIDFont0 createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before the native object is created, so ownership follows whichever
    // transaction is current at the moment of the call.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFCIDFont0 retObj = null;
    if (mt != null) {
        // With a transaction active, two wrappers share one native pointer: the owning one is
        // added to the transaction, and the non-owning one created next is returned, so disposing
        // the returned object does not delete the font.
        mt.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont0>(typeof(TD_PDF_PDFCIDFont0), ret, true));
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont0>(typeof(TD_PDF_PDFCIDFont0), ret, false);
    }
    else {
        // Without a transaction, the returned wrapper owns the native object, and its own Dispose
        // deletes it.
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont0>(typeof(TD_PDF_PDFCIDFont0), ret, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  /// <summary>
  /// Follows the same ownership path as the overload above but calls the native create that takes
  /// no isIndirect flag.
  /// </summary>
  public static TD_PDF_PDFCIDFont0 createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCIDFont0 retObj = null;
    if (mt != null) {
        mt.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont0>(typeof(TD_PDF_PDFCIDFont0), ret, true));
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont0>(typeof(TD_PDF_PDFCIDFont0), ret, false);
    }
    else {
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCIDFont0>(typeof(TD_PDF_PDFCIDFont0), ret, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  /// <summary>
  /// Routes the two-argument call to this class's own native entry point, so it also reaches that
  /// entry point when called through a TD_PDF_PDFCIDFont reference.
  /// </summary>
  public override bool truncateFont(ushort nFirstChar, ushort nLastChar) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_truncateFont__SWIG_0(swigCPtr, nFirstChar, nLastChar);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool truncateFont(ushort arg0, ushort arg1, OdUInt16Array arg2) {
    // The array is passed as the raw IntPtr taken from its HandleRef, not as the HandleRef itself.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_truncateFont__SWIG_1(swigCPtr, arg0, arg1, OdUInt16Array.getCPtr(arg2).Handle);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Needs no wrapper instance; it returns whatever class name the native side reports for the
  /// given pointer.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont0_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
