/*
 * Wraps a native in-memory PDF stream, with each managed method forwarding to a native entry point
 * and rethrowing pending native failures. createObject builds a new stream, which needs no
 * document, and ties its ownership to the current memory transaction if one is active. Dispose
 * deletes the native stream only while this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/** 
 * @brief This class is derived from PDF basic stream, and is a pseudo file that
 * reads and writes its data to and from memory respectively.
 * @sa        <link pdf__toolkit__pdf2004__architecture, PDF2004 SDK Architecture Overview: PDF Chapter 3 (3.7.1)>
 */
public class TD_PDF_PDFMemoryStream : TD_PDF_PDFIStream {
  /// <summary>
  /// This is the native pointer as this type. The base class holds an upcast pointer to the same
  /// stream, and Dispose zeroes this one.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  /// <summary>
  /// cMemoryOwn tells Dispose whether to delete the native stream.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFMemoryStream(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMemoryStream_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFMemoryStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership is cleared before the delete and the handle zeroed after it, so the stream is
  /// deleted at most once no matter how many times Dispose runs.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFMemoryStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The type id is sent as an int, and the answer comes from the native stream.
  /// </summary>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMemoryStream_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned int is cast to the enum unchecked.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMemoryStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// The native factory takes no arguments. Ownership then follows the same transaction rule as the
  /// other wrappers.
  /// </summary>
  public static TD_PDF_PDFMemoryStream createObject() {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMemoryStream_createObject();
	TD_PDF_PDFMemoryStream _objr = null;
	// Outside a transaction, disposing the returned stream deletes it.
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMemoryStream>(typeof(TD_PDF_PDFMemoryStream), ret, true);
	} else {
		// Inside a transaction, the owning wrapper is registered with it, and the caller gets a
		// non-owning wrapper over the same pointer.
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMemoryStream>(typeof(TD_PDF_PDFMemoryStream), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMemoryStream>(typeof(TD_PDF_PDFMemoryStream), ret, false);
	}
    // Any native failure surfaces here, after the wrappers are already built.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This static method reports the native class name for a raw pointer.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMemoryStream_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
