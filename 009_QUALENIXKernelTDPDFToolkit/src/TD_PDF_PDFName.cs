/*
 * Wraps a native PDF name object in a managed class. Calls forward through
 * TD_PDFToolkit_GlobalsPINVOKE with the held pointer and rethrow any exception the native side
 * left pending. Four createObject overloads build the native object for a document, optionally
 * from a string and with an isIndirect flag, and wrap it with ownership that depends on the
 * current memory transaction. Assign and setAsUnicodeString change the native value, Export writes
 * it to a stream for a given version, and Dispose deletes the native object only when this wrapper
 * owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFName : TD_PDF_PDFBaseString {
  /// <summary>
  /// Pointer to the native name object. It is kept apart from the upcast pointer the base class
  /// holds, and Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFName(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFName obj) {
    // A null wrapper becomes a zero handle, so the native side gets a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the inherited flag before deleting stops a second Dispose, or the base
          // Dispose, from deleting the same object again.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFName(swigCPtr);
        }
        // After this reset, later calls on the wrapper pass a zero handle, and a repeated Dispose
        // goes straight to base.Dispose.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum travels as an int, and the result is the native type check's answer.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native int is cast straight to TD_PDF_PDFTypeId, with no check that it names a defined
    // member.
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFName createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // With a transaction, an owning wrapper over ret_pr is given to the transaction and a
    // non-owning one is returned, so disposing the result does not delete the object. With no
    // transaction, the returned wrapper owns it. The pending-exception check follows the wrapping.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret_pr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFName ret = null;
    if (txn != null)
    {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFName createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow as the overload above, for the native overload without isIndirect.
    IntPtr ret_pr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFName ret = null;
    if (txn != null)
    {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TD_PDF_PDFName Assign(string stringSrc) {
    // The result wraps the pointer returned by the native assign with ownership false. Disposing
    // it therefore never deletes the native object it refers to.
    TD_PDF_PDFName ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_Assign(swigCPtr, stringSrc), false);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    // Both arguments pass through getCPtr, so a null stream or version arrives as a null pointer.
    // The bool is whatever the native export reports.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFName createObject(TD_PDF_PDFDocument pDoc, string pStr, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // pStr is marshalled to the native overload as a string. Ownership is split between
    // transaction and caller exactly as in the other factories.
    IntPtr ret_pr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_createObject__SWIG_2(TD_PDF_PDFDocument.getCPtr(pDoc), pStr, isIndirect);
    TD_PDF_PDFName ret = null;
    if (txn != null)
    {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFName createObject(TD_PDF_PDFDocument pDoc, string pStr) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction txn = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same as the overload above, calling the native overload that takes no isIndirect flag.
    IntPtr ret_pr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_createObject__SWIG_3(TD_PDF_PDFDocument.getCPtr(pDoc), pStr);
    TD_PDF_PDFName ret = null;
    if (txn != null)
    {
      txn.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFName>(typeof(TD_PDF_PDFName), ret_pr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setAsUnicodeString(string str) {
    // Returns nothing, so a native failure is seen only through the pending-exception check that
    // follows.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_setAsUnicodeString(swigCPtr, str);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and working on a raw pointer, it needs no wrapper instance to ask for the native
    // class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFName_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
