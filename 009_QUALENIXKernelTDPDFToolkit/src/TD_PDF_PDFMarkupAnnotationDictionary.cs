/*
 * Wraps a native PDF markup annotation dictionary in a managed class that forwards each call
 * through a native handle and rethrows failures the native side left pending. The createObject
 * overloads make a new dictionary in a document and decide ownership by whether a memory
 * transaction is active. Dispose deletes the native object only when this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/** 
 * @brief This PDF class represents a Markup Annotation Dictionary object.
 * @sa        <link pdf__toolkit__pdf2004__architecture, PDF2004 SDK Architecture Overview: PDF Chapter 3 (3.7.1)>
 * PDF 32000-1:2008 - 12.5.6.2
 */
public class TD_PDF_PDFMarkupAnnotationDictionary : TD_PDF_PDFAnnotationDictionary {
  /// <summary>
  /// This holds the native pointer for this type, while the base class keeps its own upcast pointer
  /// to the same object. It is zeroed by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  /// <summary>
  /// The constructor passes cMemoryOwn to the base, which makes this wrapper responsible for
  /// deleting the native dictionary on Dispose when the flag is true.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFMarkupAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMarkupAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument becomes a zero handle rather than an exception.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFMarkupAnnotationDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The owner flag is dropped before the native delete and the handle is zeroed afterwards, so
  /// repeated calls delete nothing twice. base.Dispose runs on every call.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFMarkupAnnotationDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The type id crosses as an int, and the answer comes from the native object.
  /// </summary>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMarkupAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The int is cast back to the enum without any range check.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMarkupAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Without a transaction, the returned wrapper owns the new dictionary. Inside one, an owning
  /// wrapper goes to the transaction and the caller receives a non-owning wrapper over the same
  /// pointer.
  /// </summary>
  public static TD_PDF_PDFMarkupAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
	TD_PDF_PDFMarkupAnnotationDictionary _objr = null;
	// With no transaction, disposing the returned object deletes the native dictionary.
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMarkupAnnotationDictionary>(typeof(TD_PDF_PDFMarkupAnnotationDictionary), ret, true);
	} else {
		// Both wrappers hold the same pointer, and only the one given to the transaction has
		// ownership.
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMarkupAnnotationDictionary>(typeof(TD_PDF_PDFMarkupAnnotationDictionary), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMarkupAnnotationDictionary>(typeof(TD_PDF_PDFMarkupAnnotationDictionary), ret, false);
	}
    // Wrappers are created before this check, so a native failure still leaves them built, and one
    // is registered if a transaction is active.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This overload calls a native factory that takes only the document, with the same ownership
  /// path as the overload above.
  /// </summary>
  public static TD_PDF_PDFMarkupAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
	TD_PDF_PDFMarkupAnnotationDictionary _objr = null;
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMarkupAnnotationDictionary>(typeof(TD_PDF_PDFMarkupAnnotationDictionary), ret, true);
	} else {
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMarkupAnnotationDictionary>(typeof(TD_PDF_PDFMarkupAnnotationDictionary), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMarkupAnnotationDictionary>(typeof(TD_PDF_PDFMarkupAnnotationDictionary), ret, false);
	}
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This static method takes a raw pointer and returns the class name that the native side reports
  /// for it.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMarkupAnnotationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
