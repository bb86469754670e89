/*
 * Wraps a native form XObject, a content stream subclass, and adds calls for its dictionary, line
 * width and drawing traits. Instances come from the createObject overloads or from a native
 * pointer plus an ownership flag. dictionary() returns a separate wrapper for the form's
 * dictionary, built with the same transaction rule as creation. When a memory transaction is
 * current, each returned wrapper is paired with a twin that the transaction holds as owner. Every
 * call rethrows a pending native exception before returning.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFXObjectForm : TD_PDF_PDFContentStream {
  private HandleRef swigCPtr;
  private object locker = new object();
  /// <summary>
  /// The content stream base is built over the upcast pointer, and swigCPtr keeps the form's own
  /// pointer for the calls below.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFXObjectForm(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFXObjectForm obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // If the handle is already zero, the native release is skipped and only the base Dispose
      // runs.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFXObjectForm(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }


  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId retVal = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public static TD_PDF_PDFXObjectForm createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // The isIndirect flag is passed straight to native code, while the one-argument overload below
    // calls a separate native entry that takes only the document.
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFXObjectForm retObj = null;
    // With a transaction, the wrapper given true goes to the transaction and the returned one is
    // given false, so only the transaction's copy is marked as owner.
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectForm>(typeof(TD_PDF_PDFXObjectForm), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectForm>(typeof(TD_PDF_PDFXObjectForm), retPtr, false);
    }
    else
    {
        // With no transaction, the returned wrapper is the only one and is marked as owner.
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectForm>(typeof(TD_PDF_PDFXObjectForm), retPtr, true);
    }
    // The exception check follows wrapper creation, so a failed native call is reported after the
    // wrappers exist.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  public static TD_PDF_PDFXObjectForm createObject(TD_PDF_PDFDocument pDoc) {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same flow as the overload above, minus the isIndirect argument.
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFXObjectForm retObj = null;
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectForm>(typeof(TD_PDF_PDFXObjectForm), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectForm>(typeof(TD_PDF_PDFXObjectForm), retPtr, false);
    }
    else
    {
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectForm>(typeof(TD_PDF_PDFXObjectForm), retPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  public TD_PDF_PDFXObjectFormDictionary dictionary() {
    global::QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction tran = global::QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Reads the form's dictionary through this form's pointer, and the result is wrapped on each
    // call under the same transaction rule as createObject.
    IntPtr retPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_dictionary(swigCPtr);
    TD_PDF_PDFXObjectFormDictionary retObj = null;
    if (tran != null)
    {
        tran.AddObject(global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, true));
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, false);
    }
    else
    {
        retObj = global::QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFXObjectFormDictionary>(typeof(TD_PDF_PDFXObjectFormDictionary), retPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  public virtual void w(double lw) {
    // Virtual, so a subclass can override it; the value is forwarded unchanged to native code.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_w(swigCPtr, lw);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public double getMaxLw() {
    // Reads a value kept by the native object; nothing is cached in this wrapper.
    double retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_getMaxLw(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public void expandMaxLw(double lw) {
    // Forwards lw to the native form, with no range check made here.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_expandMaxLw(swigCPtr, lw);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setTraits(double lw, uint rgb_s, uint rgb_ns, ushort ci_s, ushort ci_ns, TD_PDF_PDFLineCap capStyle, TD_PDF_PDFLineJoin joinStyle) {
    // The cap and join enums are cast to int for the native call, and the uint and ushort
    // arguments pass through unchanged.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_setTraits(swigCPtr, lw, rgb_s, rgb_ns, ci_s, ci_ns, (int)capStyle, (int)joinStyle);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Static and pointer-based, so it works on a raw native pointer without a wrapper.
    string retVal = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFXObjectForm_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }
}

}
