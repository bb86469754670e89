/*
 * Wraps a native CID font dictionary so managed code can call it through
 * TD_PDFToolkit_GlobalsPINVOKE. Each call passes the object's native pointer and then rethrows any
 * exception the native side left pending. Dispose frees the native object only when this wrapper
 * owns it, then hands off to the dictionary base.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFCIDFont : TD_PDF_PDFDictionary {
  private HandleRef swigCPtr;
  /// <summary>
  /// The base receives the pointer converted by the upcast call, while swigCPtr keeps the
  /// unconverted pointer for this class's own native calls.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFCIDFont(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCIDFont obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private object locker = new object();
  protected override void  Dispose(bool disposing)
{
    lock(this)
    {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is inherited, not declared here, so base.Dispose finds it already false
        // after this delete.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCIDFont(swigCPtr);
        }
        // Zeroing the handle makes any repeat Dispose skip this block, whether or not the wrapper
        // ever owned the object.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }
public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont_isKindOf(swigCPtr, (int)objType);
    // If the native call left an exception pending, it is rethrown here and ret is discarded.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both codes are 16-bit unsigned, so the range passed can only span 0 through 65535.
  /// </summary>
  public virtual bool truncateFont(ushort nFirstChar, ushort nLastChar) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont_truncateFont(swigCPtr, nFirstChar, nLastChar);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCIDFont_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
