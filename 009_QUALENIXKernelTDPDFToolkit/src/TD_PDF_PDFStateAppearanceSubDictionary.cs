/*
 * Gives managed code access to a native state appearance subdictionary through a handle-holding
 * wrapper. The wrapper forwards type checks, type lookup and creation to
 * TD_PDFToolkit_GlobalsPINVOKE. The createObject overloads split ownership of the new native
 * object between the caller and any open memory transaction. Dispose deletes the native object
 * only when this wrapper holds ownership. Each query and creation call checks for a pending native
 * error and throws it in managed code.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.InteropServices;
  public class TD_PDF_PDFStateAppearanceSubDictionary : TD_PDF_PDFSubDictionary {
    /// <summary>
    /// Holds the pointer typed as this class; the base class is given an upcast copy, which may be
    /// a different address.
    /// </summary>
    private HandleRef swigCPtr;
    private object locker = new object();

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public TD_PDF_PDFStateAppearanceSubDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFStateAppearanceSubDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static HandleRef getCPtr(TD_PDF_PDFStateAppearanceSubDictionary obj) {
      // Returns a zero handle for null, so passing no object reaches native code as a null
      // pointer.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
      lock(this) {
        // Deletion happens at most once: it needs a nonzero handle and ownership, and ownership is
        // dropped before the native delete.
        if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFStateAppearanceSubDictionary(swigCPtr);
        }
        // Clearing the handle applies to owning and non-owning wrappers alike, before the base
        // Dispose runs.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
        base.Dispose(disposing);
      }
    }

    public override bool isKindOf(TD_PDF_PDFTypeId objType) {
      // The type id is sent to native code as an int.
      bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFStateAppearanceSubDictionary_isKindOf(swigCPtr, (int)objType);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override TD_PDF_PDFTypeId type() {
      // The integer from native code becomes the enum by a plain cast.
      TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFStateAppearanceSubDictionary_type(swigCPtr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public static TD_PDF_PDFStateAppearanceSubDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // A null result means no transaction is open, and the caller will own the new object.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
      TD_PDF_PDFStateAppearanceSubDictionary ret = null;
      // With a transaction, an owning wrapper is handed to it and the caller receives a second,
      // non-owning wrapper over the same pointer, so the transaction decides when the native
      // object is freed. Without one, the returned wrapper is the owner.
      if (mt != null) {
        mt.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFStateAppearanceSubDictionary>(typeof(TD_PDF_PDFStateAppearanceSubDictionary), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFStateAppearanceSubDictionary>(typeof(TD_PDF_PDFStateAppearanceSubDictionary), cPtr, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFStateAppearanceSubDictionary>(typeof(TD_PDF_PDFStateAppearanceSubDictionary), cPtr, true);
      }
      // Errors from the native create are reported only here, after both wrappers have been built.
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public static TD_PDF_PDFStateAppearanceSubDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Calls the native variant that takes no isIndirect argument; ownership handling matches the
      // other overload.
      IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
      TD_PDF_PDFStateAppearanceSubDictionary ret = null;
      if (mt != null) {
        mt.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFStateAppearanceSubDictionary>(typeof(TD_PDF_PDFStateAppearanceSubDictionary), cPtr, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFStateAppearanceSubDictionary>(typeof(TD_PDF_PDFStateAppearanceSubDictionary), cPtr, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFStateAppearanceSubDictionary>(typeof(TD_PDF_PDFStateAppearanceSubDictionary), cPtr, true);
      }
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    protected static string getRealClassName(IntPtr ptr) {
      // Works on a raw pointer, so no wrapper is needed to ask for the native class name.
      string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFStateAppearanceSubDictionary_getRealClassName(ptr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
