/*
 * Wraps a native square annotation dictionary for managed callers. Each instance holds a handle to
 * the native object and sends type queries and creation requests to native entry points through
 * TD_PDFToolkit_GlobalsPINVOKE. Objects are made through createObject, which decides whether the
 * returned wrapper or the current memory transaction owns the native object. Dispose later frees
 * the native object only when this wrapper owns it. After each query or creation call, an error
 * raised on the native side is rethrown as a managed exception.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.InteropServices;
  public class TD_PDF_PDFSquareAnnotationDictionary : TD_PDF_PDFMarkupAnnotationDictionary {
    /// <summary>
    /// Pointer to the native object as this class's type; the base class keeps its own upcast
    /// pointer, so the two values can differ.
    /// </summary>
    private HandleRef swigCPtr;
    private object locker = new object();

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public TD_PDF_PDFSquareAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSquareAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static HandleRef getCPtr(TD_PDF_PDFSquareAnnotationDictionary obj) {
      // A null wrapper becomes a zero handle, so native code receives a null pointer rather than a
      // managed exception being raised here.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
      lock(this) {
        // Only an owning wrapper with a live handle deletes the native object; the flag is cleared
        // before the delete, so a second Dispose call skips it.
        if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFSquareAnnotationDictionary(swigCPtr);
        }
        // The handle is zeroed even for a non-owning wrapper, and then the base releases its own
        // state.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
        base.Dispose(disposing);
      }
    }

    public override bool isKindOf(TD_PDF_PDFTypeId objType) {
      // The enum crosses to native code as its integer value.
      bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSquareAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TD_PDF_PDFTypeId type() {
      // The native integer is cast straight back to the enum, with no range check on this side.
      TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSquareAnnotationDictionary_type(swigCPtr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public static TD_PDF_PDFSquareAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // Read before the native object exists; null means no transaction is open.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
      TD_PDF_PDFSquareAnnotationDictionary ret = null;
      // With a transaction, two wrappers share one native pointer: the owning one goes to the
      // transaction, which then controls deletion, and the caller gets a non-owning one, so
      // disposing the returned object does not free the native object. Without a transaction the
      // caller's wrapper owns it.
      if (mt != null) {
        mt.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSquareAnnotationDictionary>(typeof(TD_PDF_PDFSquareAnnotationDictionary), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSquareAnnotationDictionary>(typeof(TD_PDF_PDFSquareAnnotationDictionary), cPtr, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSquareAnnotationDictionary>(typeof(TD_PDF_PDFSquareAnnotationDictionary), cPtr, true);
      }
      // This check runs after wrapping, so if native creation failed, the wrappers already exist
      // when the exception is thrown.
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public static TD_PDF_PDFSquareAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Same flow as the overload above, but the native variant is called without an isIndirect
      // argument.
      IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
      TD_PDF_PDFSquareAnnotationDictionary ret = null;
      if (mt != null) {
        mt.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSquareAnnotationDictionary>(typeof(TD_PDF_PDFSquareAnnotationDictionary), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSquareAnnotationDictionary>(typeof(TD_PDF_PDFSquareAnnotationDictionary), cPtr, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFSquareAnnotationDictionary>(typeof(TD_PDF_PDFSquareAnnotationDictionary), cPtr, true);
      }
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    protected static string getRealClassName(IntPtr ptr) {
      // Takes a raw pointer rather than a wrapper, so it can be called where no managed object
      // exists yet.
      string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFSquareAnnotationDictionary_getRealClassName(ptr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
