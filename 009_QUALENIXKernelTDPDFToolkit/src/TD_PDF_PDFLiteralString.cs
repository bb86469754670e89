/*
 * Wraps a native PDF literal string so managed code can create, query, export and release it. Each
 * instance holds a handle to the native object, and every method forwards to a matching native
 * entry point and then rethrows any failure the native side left pending. The static createObject
 * overloads build a new string in a document and choose ownership from the current memory
 * transaction. Dispose deletes the native object only while this wrapper still owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/** 
 * @brief This PDF class represents a Literal String object.
 * @sa        <link pdf__toolkit__pdf2004__architecture, PDF2004 SDK Architecture Overview: PDF Chapter 3 (3.7.1)>
 */
public class TD_PDF_PDFLiteralString : TD_PDF_PDFBaseString {
  /// <summary>
  /// This is the native pointer as this type sees it. The base constructor gets an upcast pointer
  /// to the same object, so the two values may differ. Dispose zeroes it, and later calls then pass
  /// a zero handle to the native side.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. The createObject overloads pass
  /// true for a wrapper that owns the object and false for a view that must not delete it.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFLiteralString(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_SWIGUpcast(cPtr), cMemoryOwn) {
    // Because a HandleRef names this wrapper, the wrapper stays reachable for the length of any
    // native call that receives the handle.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so passing null where this type is expected sends a null
  /// pointer to the native side instead of throwing here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFLiteralString obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// A second call finds a zero handle and skips the delete, so the native string is freed at most
  /// once. base.Dispose still runs on every call, inside the same lock.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete, so even if the delete throws, no later call
        // tries it again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFLiteralString(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the object, so a non-owning view
        // also stops pointing at it.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The enum goes across as its int value, and the native side gives the answer for that id.
  /// </summary>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_isKindOf(swigCPtr, (int)objType);
    // Native failures are recorded rather than thrown across the boundary. This check turns a
    // recorded failure into a managed exception before the result is returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The cast from int back to the enum is unchecked, so an id the managed enum lacks comes back as
  /// a bare numeric value.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// The document's pointer and isIndirect are forwarded unchanged to the native factory. A null
  /// document becomes a zero pointer.
  /// </summary>
  public static TD_PDF_PDFLiteralString createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
	// If a transaction is active, it decides which wrapper owns the new native object.
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
	TD_PDF_PDFLiteralString _objr = null;
	// With no transaction, the caller's wrapper owns the object, and disposing it deletes the
	// native string.
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true);
	} else {
		// Inside a transaction, two wrappers share one pointer. The owning wrapper is handed to
		// the transaction, and the caller gets a non-owning one, so disposing the returned object
		// does not delete the string.
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, false);
	}
    // This check runs after the wrappers are built. On a native failure, a wrapper around the
    // returned pointer already exists, and inside a transaction it is already registered, when the
    // exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This overload calls a separate native entry point that takes only the document. Ownership and
  /// error handling match the overload above.
  /// </summary>
  public static TD_PDF_PDFLiteralString createObject(TD_PDF_PDFDocument pDoc) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
	TD_PDF_PDFLiteralString _objr = null;
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true);
	} else {
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, false);
	}
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// Writing goes through the native object to the given stream for the given version. A null
  /// stream or version becomes a zero pointer via getCPtr, and the bool comes straight from the
  /// native call.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pStr is marshalled to the native factory together with isIndirect, and the transaction and
  /// ownership steps are the same as in the other overloads.
  /// </summary>
  public static TD_PDF_PDFLiteralString createObject(TD_PDF_PDFDocument pDoc, string pStr, bool isIndirect) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_createObject__SWIG_2(TD_PDF_PDFDocument.getCPtr(pDoc), pStr, isIndirect);
	TD_PDF_PDFLiteralString _objr = null;
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true);
	} else {
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, false);
	}
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This overload takes the text but no isIndirect flag and calls its own native entry point.
  /// </summary>
  public static TD_PDF_PDFLiteralString createObject(TD_PDF_PDFDocument pDoc, string pStr) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_createObject__SWIG_3(TD_PDF_PDFDocument.getCPtr(pDoc), pStr);
	TD_PDF_PDFLiteralString _objr = null;
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true);
	} else {
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFLiteralString>(typeof(TD_PDF_PDFLiteralString), ret, false);
	}
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This method is static and works on a raw pointer rather than a wrapper, so it needs no
  /// instance. The class name string comes from the native side.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFLiteralString_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
