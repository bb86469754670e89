/*
 * A managed wrapper around a native ToUnicode CMap object, which is the CMap stored under a font's
 * ToUnicode key. Apart from getCPtr, each member hands the native pointer to an entry point in
 * TD_PDFToolkit_GlobalsPINVOKE and, after the call, rethrows any exception the native side left
 * pending. New instances come from createObject with an owning document, and Dispose deletes the
 * native object only while this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The main OdTD_PDF class that represents a CMap dictionary, the value for the ToUnicode key in a font dictionary.
/// </summary>
public class TD_PDF_PDFToUnicodeCMap : TD_PDF_PDFCMap {
  /// <summary>
  /// Holds the pointer for this derived type, while the base class receives the upcast pointer,
  /// because the two addresses may differ.
  /// </summary>
  private HandleRef swigCPtr;

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFToUnicodeCMap(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  private object locker = new object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFToUnicodeCMap obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer rather than
    // failing in managed code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Clearing ownership before the delete means a second Dispose cannot delete the same
          // native object again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFToUnicodeCMap(swigCPtr);
        }
        // Zeroing the handle makes later calls skip the native block, but base.Dispose still runs
        // each time so the base class can release its own handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

/// <summary>
/// Checks whether an object is a kind of a class with an identifier corresponding to the specified type identifier.
/// Corresponding C++ method: bool OdTD_PDF_PDFToUnicodeCMap::isKindOf(OdTD_PDF_PDFTypeId objType);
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
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_isKindOf(swigCPtr, (int)objType);
    // The native result is discarded when an exception is pending, and the exception is thrown in
    // its place.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native code returns a plain integer, which is cast back to the managed type-id enum
    // without range checking.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFToUnicodeCMap createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The transaction is read before the native object exists, so whichever transaction is current
    // at this point decides how the result is owned.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFToUnicodeCMap ret = null;
    if(memTrans != null) {
      // Inside a transaction, two wrappers share one native pointer and differ only in the
      // ownership flag: the transaction keeps the one marked true and the caller gets the one
      // marked false.
      memTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFToUnicodeCMap>(typeof(TD_PDF_PDFToUnicodeCMap), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFToUnicodeCMap>(typeof(TD_PDF_PDFToUnicodeCMap), cPtr, false);
    }
    else ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFToUnicodeCMap>(typeof(TD_PDF_PDFToUnicodeCMap), cPtr, true);
    // This check runs after the wrappers are built and registered, so a failing native call can
    // leave an entry in the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFToUnicodeCMap createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // This overload omits isIndirect and uses the second native constructor, whose default is set
    // on the native side.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFToUnicodeCMap ret = null;
    if(memTrans != null) {
      memTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFToUnicodeCMap>(typeof(TD_PDF_PDFToUnicodeCMap), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFToUnicodeCMap>(typeof(TD_PDF_PDFToUnicodeCMap), cPtr, false);
    }
    else ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFToUnicodeCMap>(typeof(TD_PDF_PDFToUnicodeCMap), cPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual TD_PDF_PDFResult fillStream(TD_PDF_PDFCharPairArray charPairs) {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_fillStream(swigCPtr, TD_PDF_PDFCharPairArray.getCPtr(charPairs));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The character-pair array is passed by handle, and the native status code is cast to the
    // result enum.
    return (TD_PDF_PDFResult)ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and given a raw pointer, so the native class name can be read before any wrapper
    // exists.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFToUnicodeCMap_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
