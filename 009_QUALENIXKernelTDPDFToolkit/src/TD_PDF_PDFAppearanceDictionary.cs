/*
 * Gives .NET code a handle on a native PDF appearance dictionary, with native calls made through
 * TD_PDFToolkit_GlobalsPINVOKE. createObject builds the native dictionary for a document and
 * returns a wrapper, also registering a second wrapper with the active memory transaction if there
 * is one. After every native call, a pending native exception is turned into a thrown .NET
 * exception. Dispose frees the native object only when this wrapper owns it, zeroes the handle,
 * and then hands off to the base dictionary's disposal.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

  public class TD_PDF_PDFAppearanceDictionary : TD_PDF_PDFDictionary {
    /// <summary>
    /// The upcast pointer goes to the base class, while swigCPtr holds the unconverted cPtr that
    /// this class's own native calls rely on.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public TD_PDF_PDFAppearanceDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    /// <summary>
    /// Returns a zero-pointer HandleRef for null, so a null wrapper reaches native code as a null
    /// pointer.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFAppearanceDictionary obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    private object locker = new object();

    /// <summary>
    /// The instance lock keeps two Dispose calls from both deleting. Ownership is dropped before
    /// the delete and the handle is zeroed afterwards, so a repeat call does nothing here but still
    /// calls base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing) {
      lock (this) {
        if(swigCPtr.Handle != global::System.IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFAppearanceDictionary(swigCPtr);
          }
          swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// objType is sent as an int, and the native answer is returned only if no native exception is
    /// pending.
    /// </summary>
    public override bool isKindOf(TD_PDF_PDFTypeId objType) {
      bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceDictionary_isKindOf(swigCPtr, (int)objType);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Casting the native int back to TD_PDF_PDFTypeId does not fail on an unnamed value.
    /// </summary>
    public override TD_PDF_PDFTypeId type() {
      TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceDictionary_type(swigCPtr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The transaction is fetched before the native object is created. If it exists, the pointer
    /// gets two wrappers: trans.AddObject receives one built with true, and the caller receives one
    /// built with false. With no transaction, the caller's wrapper is built with true. A null pDoc
    /// is sent as a zero pointer.
    /// </summary>
    public static TD_PDF_PDFAppearanceDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
      TD_PDF_PDFAppearanceDictionary ret = null;
      if( null != trans ) {
        trans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceDictionary>(typeof(TD_PDF_PDFAppearanceDictionary), result, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceDictionary>(typeof(TD_PDF_PDFAppearanceDictionary), result, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceDictionary>(typeof(TD_PDF_PDFAppearanceDictionary), result, true);
      }
      // Runs after the wrappers are built, so a native error still ends in a throw rather than a
      // returned object.
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Uses the same transaction handling as the overload above, but calls the native overload
    /// without isIndirect.
    /// </summary>
    public static TD_PDF_PDFAppearanceDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
      TD_PDF_PDFAppearanceDictionary ret = null;
      if( null != trans ) {
        trans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceDictionary>(typeof(TD_PDF_PDFAppearanceDictionary), result, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceDictionary>(typeof(TD_PDF_PDFAppearanceDictionary), result, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceDictionary>(typeof(TD_PDF_PDFAppearanceDictionary), result, true);
      }
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Takes a raw pointer and asks the native side for its class name, rethrowing any pending
    /// native exception.
    /// </summary>
    protected static string getRealClassName(IntPtr ptr) {
      string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceDictionary_getRealClassName(ptr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
