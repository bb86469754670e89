/*
 * Exposes a native PDF measure dictionary as a managed object whose methods each call a native
 * entry point and then rethrow any pending native failure. The createObject overloads create the
 * dictionary in a document and decide ownership through the current memory transaction. Dispose
 * frees the native dictionary only while this wrapper is its owner.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

/** 
 * @brief Represents a Measure Dictionary used in a PDF file.
 * @sa        <link pdf__toolkit__pdf2004__architecture, PDF2004 SDK Architecture Overview: PDF Chapter 3 (3.7.1)>
 * PDF 32000-1:2008 - Table 261
 */
public class TD_PDF_PDFMeasureDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// This is the pointer for this type. The base receives an upcast pointer to the same native
  /// object, and Dispose resets this one to zero.
  /// </summary>
  private HandleRef swigCPtr;
  private Object locker = new Object();

  /// <summary>
  /// When cMemoryOwn is true, this wrapper deletes the native dictionary on Dispose. When it is
  /// false, the wrapper is only a view.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFMeasureDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMeasureDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Passing null yields a zero handle, which reaches the native side as a null pointer.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFMeasureDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Because the flag is cleared and the handle zeroed, a repeated Dispose finds nothing to delete
  /// and only calls base.Dispose again.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFMeasureDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The enum's int value is sent across, and the native object gives the answer.
  /// </summary>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMeasureDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// An unknown id from the native side still casts to the enum without error.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMeasureDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// The document pointer and isIndirect go straight to the native factory. The memory transaction
  /// then decides whether the caller's wrapper owns the result.
  /// </summary>
  public static TD_PDF_PDFMeasureDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMeasureDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
	TD_PDF_PDFMeasureDictionary _objr = null;
	// No transaction means the caller's wrapper owns the object, so disposing it deletes the
	// dictionary.
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMeasureDictionary>(typeof(TD_PDF_PDFMeasureDictionary), ret, true);
	} else {
		// With a transaction, the owning wrapper is added to it, and the caller gets a second,
		// non-owning wrapper over the same pointer.
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMeasureDictionary>(typeof(TD_PDF_PDFMeasureDictionary), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMeasureDictionary>(typeof(TD_PDF_PDFMeasureDictionary), ret, false);
	}
    // The pending failure is checked only after the wrappers exist, so they are already created
    // when the exception is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// This overload makes the same call without isIndirect, through its own native entry point.
  /// </summary>
  public static TD_PDF_PDFMeasureDictionary createObject(TD_PDF_PDFDocument pDoc) {
	QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _odmtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
	IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMeasureDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
	TD_PDF_PDFMeasureDictionary _objr = null;
	if(_odmtr == null) {
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMeasureDictionary>(typeof(TD_PDF_PDFMeasureDictionary), ret, true);
	} else {
		_odmtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMeasureDictionary>(typeof(TD_PDF_PDFMeasureDictionary), ret, true));
		_objr = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFMeasureDictionary>(typeof(TD_PDF_PDFMeasureDictionary), ret, false);
	}
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return _objr;
  }

  /// <summary>
  /// The result is the class name the native side reports for a raw pointer, and no wrapper
  /// instance is needed.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFMeasureDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
