/*
 * Wraps a native PDF3dLightingSchemeDictionary object and exposes its creation, type queries,
 * export to a stream and a subtype read and written as TD_PDF_LightingMode. The native object is
 * reached through swigCPtr. A converted copy of that pointer, held by the dictionary base class,
 * serves inherited calls. Ownership is fixed when the wrapper is built: createObject hands it to
 * the current memory transaction if one exists and otherwise to the returned wrapper. Each call
 * checks for a pending native error afterwards and rethrows it, so a native failure appears as a
 * managed exception at the call that caused it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDF3dLightingSchemeDictionary : TD_PDF_PDFDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDF3dLightingSchemeDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDF3dLightingSchemeDictionary obj) {
    // With null the handle holds a zero pointer and no wrapper, so nothing is kept alive.
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Only an owning wrapper deletes the native object. Clearing swigCMemOwn first and zeroing the
  /// handle afterwards make later Dispose calls skip the delete while base.Dispose still runs each
  /// time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDF3dLightingSchemeDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native type code is cast back to the enum without range checks.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dLightingSchemeDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Ownership is split by transaction. With one, the transaction holds the owning wrapper and
    // the caller gets a non-owning wrapper of the same native object. Without one, the caller's
    // wrapper owns it and deletes it on Dispose.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDF3dLightingSchemeDictionary ret = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dLightingSchemeDictionary>(typeof(TD_PDF_PDF3dLightingSchemeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dLightingSchemeDictionary>(typeof(TD_PDF_PDF3dLightingSchemeDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dLightingSchemeDictionary>(typeof(TD_PDF_PDF3dLightingSchemeDictionary), cPtr, true);
    }
    // The pending error is checked only after wrapping, so a failed create still ends here with an
    // exception.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDF3dLightingSchemeDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction transaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // This overload sends no isIndirect flag to native code and otherwise follows the same
    // ownership steps.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDF3dLightingSchemeDictionary ret = null;
    if (transaction != null) {
      transaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dLightingSchemeDictionary>(typeof(TD_PDF_PDF3dLightingSchemeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dLightingSchemeDictionary>(typeof(TD_PDF_PDF3dLightingSchemeDictionary), cPtr, false);
    }
    else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDF3dLightingSchemeDictionary>(typeof(TD_PDF_PDF3dLightingSchemeDictionary), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both the stream and the version are passed as native handles, and a null stream becomes a zero
  /// pointer through getCPtr. The native boolean result is returned unchanged unless a native error
  /// is pending.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The mode travels as its integer value, and a native error from the store is rethrown before
  /// the method returns.
  /// </summary>
  public void setSubtype(TD_PDF_LightingMode mode) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_setSubtype(swigCPtr, (int)mode);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public TD_PDF_LightingMode getSubtype() {
    // Casts the native integer back to TD_PDF_LightingMode, so a value with no matching member is
    // still returned as is.
    TD_PDF_LightingMode ret = (TD_PDF_LightingMode)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_getSubtype(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Works from a raw pointer, so no wrapper of this class is needed to ask for the native class
    // name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDF3dLightingSchemeDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
