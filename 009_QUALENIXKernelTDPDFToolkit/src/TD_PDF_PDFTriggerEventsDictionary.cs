/*
 * A managed wrapper around a native additional-actions dictionary, which is derived from the
 * general PDF dictionary wrapper. Apart from getCPtr, each member forwards to an entry point in
 * TD_PDFToolkit_GlobalsPINVOKE and then rethrows any pending native exception. Objects are made
 * through createObject for a document, and when a memory transaction is active, a second, owning
 * wrapper is handed to it. Dispose deletes the native object at most once, and only while this
 * wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The main OdTD_PDF class that represents an additional actions dictionary.
/// </summary>
public class TD_PDF_PDFTriggerEventsDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Kept apart from the base class handle, which is built from the upcast pointer, so calls
  /// specific to this class receive the pointer of their own type.
  /// </summary>
  private HandleRef swigCPtr;

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFTriggerEventsDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTriggerEventsDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    // The raw pointer is stored after the base constructor has already been given the upcast one.
    swigCPtr = new HandleRef(this, cPtr);
  }

  private object locker = new object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFTriggerEventsDictionary obj) {
    // Returns a zero handle for null, so callers can pass a missing dictionary straight to native
    // code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // A zero handle shows the object was already disposed or was never bound, so the delete is
      // skipped.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is dropped first, so a repeated or concurrent Dispose, serialized by the
          // lock, cannot free the native object twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFTriggerEventsDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not a delete happened, so the base wrapper always releases its own state.
      base.Dispose(disposing);
    }
  }

/// <summary>
/// Checks whether an object is a kind of a class with an identifier corresponding to the specified type identifier.
/// Corresponding C++ method: bool OdTD_PDF_PDFTriggerEventsDictionary::isKindOf(OdTD_PDF_PDFTypeId objType);
/// </summary>
/// <param name="objType">a PDF object type identifier</param>
/// <returns>
/// true, if the type of the class corresponds to the specified type;
/// false, otherwise.
/// </returns>
/// <seelaso>
/// TD_PDF_PDFObject
/// </seelaso>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTriggerEventsDictionary_isKindOf(swigCPtr, (int)objType);
    // Native errors are not returned in the value, but are recorded and turned into a managed
    // exception here.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The type id arrives as an int and is cast to the enum unchecked.
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTriggerEventsDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFTriggerEventsDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFTriggerEventsDictionary ret = null;
    // With a transaction, its wrapper carries ownership true and the returned wrapper false, so
    // the caller's Dispose does not delete the object the transaction holds.
    if(memTrans != null) {
      memTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTriggerEventsDictionary>(typeof(TD_PDF_PDFTriggerEventsDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTriggerEventsDictionary>(typeof(TD_PDF_PDFTriggerEventsDictionary), cPtr, false);
    }
    else ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTriggerEventsDictionary>(typeof(TD_PDF_PDFTriggerEventsDictionary), cPtr, true);
    // The exception check follows the wrapping, so wrappers for a failed call may already exist.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFTriggerEventsDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // The variant without isIndirect calls a separate native constructor, so its default comes
    // from native code.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFTriggerEventsDictionary ret = null;
    if(memTrans != null) {
      memTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTriggerEventsDictionary>(typeof(TD_PDF_PDFTriggerEventsDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTriggerEventsDictionary>(typeof(TD_PDF_PDFTriggerEventsDictionary), cPtr, false);
    }
    else ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTriggerEventsDictionary>(typeof(TD_PDF_PDFTriggerEventsDictionary), cPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Works from a raw pointer, so the dynamic native class can be named without a wrapper.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTriggerEventsDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
