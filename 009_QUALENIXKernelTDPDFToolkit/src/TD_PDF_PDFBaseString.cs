/*
 * Wraps a native PDF string object that sits below TD_PDF_PDFObject. The constructor gives the
 * base class an upcast pointer and keeps its own pointer for the string-specific native calls.
 * Assign, str and Export pass that pointer to native entry points and throw any pending native
 * exception. Disposal first releases the derived pointer and then hands off to the base class's
 * cleanup.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

public class TD_PDF_PDFBaseString : TD_PDF_PDFObject {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFBaseString(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_SWIGUpcast(cPtr), cMemoryOwn) {
    // This field holds the derived pointer, while the base keeps the upcast one; the two addresses
    // may differ, so each native call must use the pointer that matches its class.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFBaseString obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The native object is deleted here through the derived pointer when owned. Clearing the shared
  /// swigCMemOwn flag first means base.Dispose then only zeroes its own handle and does not delete
  /// a second time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFBaseString(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return returnValue;
  }

  public override TD_PDF_PDFTypeId type() {
    int returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)returnValue;
  }

  public TD_PDF_PDFBaseString Assign(string stringSrc)
  {
     // The returned wrapper is created with ownership false, so disposing it leaves the native
     // object alone.
     TD_PDF_PDFBaseString result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFBaseString>(typeof(TD_PDF_PDFBaseString), TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_Assign(swigCPtr, stringSrc), false);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return result;
  }

  public virtual string str() {
    string returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_str__SWIG_0(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return returnValue;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    // A null stream or version reaches the native side as a zero handle, through the null case of
    // getCPtr.
    bool returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return returnValue;
  }

  /// <summary>
  /// Takes a raw pointer rather than an instance and returns the class name that the native side
  /// reports for it.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string returnValue = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFBaseString_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return returnValue;
  }
}

}
