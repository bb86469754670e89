/*
 * Wraps a native ICC-based stream in a managed class that holds its native pointer, answers type
 * queries, creates new instances, hands out the stream's dictionary and exports the stream, each
 * through a TD_PDFToolkit_GlobalsPINVOKE call. Every native call is followed by a
 * SWIGPendingException check that turns a native error into a managed exception. createObject and
 * getDictionary share one wrapping pattern: with a MemoryTransaction open, a wrapper flagged true
 * is added to the transaction and a wrapper flagged false over the same pointer is returned;
 * otherwise the returned wrapper is flagged true. Dispose deletes the native stream only while the
 * inherited ownership flag is set.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFICCBasedStream : TD_PDF_PDFStream {
  /// <summary>
  /// Derived-type pointer used for this class's own native calls; the base class keeps its own
  /// pointer, converted by the upcast call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  /// <summary>
  /// cPtr goes to the base constructor only after TD_PDF_PDFICCBasedStream_SWIGUpcast converts it,
  /// and is stored unconverted below.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFICCBasedStream(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_SWIGUpcast(cPtr), cMemoryOwn) {
    // Pairing the pointer with this wrapper in a HandleRef keeps the wrapper from being collected
    // while a platform invoke call is using it.
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so a null argument reaches native code as a null
  /// pointer rather than throwing here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFICCBasedStream obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The instance lock serialises concurrent disposals, and because the handle is zeroed inside,
    // a repeated call never deletes the native stream twice.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is inherited and cleared before the delete, so the base class sees
          // it as false when base.Dispose runs.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFICCBasedStream(swigCPtr);
        }
        // Zeroed even for a non-owning wrapper, so calls made after disposal pass a null pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Always reached, so the base class can release the pointer it holds even after this handle
      // was cleared.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_isKindOf(swigCPtr, (int)objType);
    // Throws the native exception if one is pending and drops the native result.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The integer from native code becomes a TD_PDF_PDFTypeId by a plain cast, with no check that
    // it names a defined value.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFICCBasedStream createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Read before the native object is created, so the wrappers below join whatever transaction
    // was current at the start of the call.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFICCBasedStream result = null;
    if (autoTransaction != null)
    {
      // Both wrappers share retval; only the one registered with the transaction receives true as
      // the third argument, the returned one receives false.
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStream>(typeof(TD_PDF_PDFICCBasedStream), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStream>(typeof(TD_PDF_PDFICCBasedStream), retval, false);
    }
    else
    {
      // With no transaction, a single wrapper is made and returned with true.
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStream>(typeof(TD_PDF_PDFICCBasedStream), retval, true);
    }
    // Checked only after the wrappers exist, so a wrapper can already be in the transaction when a
    // native error is thrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Mirrors the overload above through the native variant that takes only the document.
  /// </summary>
  public static TD_PDF_PDFICCBasedStream createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFICCBasedStream result = null;
    if (autoTransaction != null)
    {
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStream>(typeof(TD_PDF_PDFICCBasedStream), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStream>(typeof(TD_PDF_PDFICCBasedStream), retval, false);
    }
    else
    {
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStream>(typeof(TD_PDF_PDFICCBasedStream), retval, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Returns the stream's dictionary as a new wrapper, following the same transaction and flag
  /// pattern as createObject.
  /// </summary>
  public TD_PDF_PDFICCBasedStreamDictionary getDictionary() {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction autoTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    global::System.IntPtr retval = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_getDictionary(swigCPtr);
    TD_PDF_PDFICCBasedStreamDictionary result = null;
    if (autoTransaction != null)
    {
      // A wrapper over the dictionary pointer, flagged true, goes to the transaction, and a
      // wrapper flagged false is returned to the caller.
      autoTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, true));
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, false);
    }
    else
    {
      result = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<
        TD_PDF_PDFICCBasedStreamDictionary>(typeof(TD_PDF_PDFICCBasedStreamDictionary), retval, true);
    }
    // If the native call failed, this throws after the dictionary wrappers have already been
    // built.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return result;
  }

  /// <summary>
  /// Passes the stream and version as native handles and returns the native side's boolean result.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Queries the native class name for a raw pointer; being static, it needs no wrapper instance.
  /// </summary>
  protected static string getRealClassName(global::System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFICCBasedStream_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
