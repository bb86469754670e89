/*
 * Wraps a native text-annotation dictionary for the PDF toolkit, exposing type queries and two
 * factory overloads that create the dictionary inside a given PDF document. Each call passes the
 * derived native pointer held in swigCPtr through the P/Invoke layer, then rethrows any exception
 * the native code left pending. The constructor hands an upcast pointer to the markup-annotation
 * base, and Dispose deletes the native object only while this wrapper owns it before letting the
 * base release its part.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using QUALENIX.Kernel.TD_RootIntegrated;

/// <summary>
/// Managed representation of the TD_PDF_PDFTextAnnotationDictionary C++ class.
/// </summary>
public class TD_PDF_PDFTextAnnotationDictionary : TD_PDF_PDFMarkupAnnotationDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFTextAnnotationDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTextAnnotationDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    // This is kept apart from the base's upcast pointer because the native calls made by this
    // class are given the derived pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFTextAnnotationDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking on the wrapper serializes concurrent Dispose calls, and clearing swigCMemOwn before
    // the delete means only the first owning call deletes the native object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFTextAnnotationDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is sent as its underlying int, and the native answer is returned unchanged unless
    // an exception is pending.
    bool r = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTextAnnotationDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return r;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTextAnnotationDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFTextAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mgrTransaction = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // isIndirect is forwarded unchanged to the native factory; the overload below calls a separate
    // native entry point that takes no such flag.
    IntPtr _ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFTextAnnotationDictionary ret = null;
    if (mgrTransaction != null) {
      // With a transaction open, the transaction receives an owning wrapper that deletes the
      // native dictionary when it is disposed. The caller gets a non-owning wrapper over the same
      // pointer, so disposing it early leaves the dictionary alive. With no transaction, the
      // returned wrapper owns the object itself.
      mgrTransaction.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFTextAnnotationDictionary>(typeof(TD_PDF_PDFTextAnnotationDictionary), (IntPtr)_ret, true)); // To manage wrapper objects for incoming SWIG::DIRECTOR classes
      ret = (TD_PDF_PDFTextAnnotationDictionary)Helpers.odCreateObjectInternal<TD_PDF_PDFTextAnnotationDictionary>(typeof(TD_PDF_PDFTextAnnotationDictionary), (IntPtr)_ret, false);
    } else
      ret = (TD_PDF_PDFTextAnnotationDictionary)Helpers.odCreateObjectInternal<TD_PDF_PDFTextAnnotationDictionary>(typeof(TD_PDF_PDFTextAnnotationDictionary), (IntPtr)_ret, true); // For special cases (management of DIRECTOR classes and objects presented as null value).
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static new TD_PDF_PDFTextAnnotationDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mgrTransaction = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr _ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFTextAnnotationDictionary ret = null;
    if (mgrTransaction != null) {
      mgrTransaction.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFTextAnnotationDictionary>(typeof(TD_PDF_PDFTextAnnotationDictionary), (IntPtr)_ret, true)); // To manage wrapper objects for incoming SWIG::DIRECTOR classes
      ret = (TD_PDF_PDFTextAnnotationDictionary)Helpers.odCreateObjectInternal<TD_PDF_PDFTextAnnotationDictionary>(typeof(TD_PDF_PDFTextAnnotationDictionary), (IntPtr)_ret, false);
    } else
      ret = (TD_PDF_PDFTextAnnotationDictionary)Helpers.odCreateObjectInternal<TD_PDF_PDFTextAnnotationDictionary>(typeof(TD_PDF_PDFTextAnnotationDictionary), (IntPtr)_ret, true); // For special cases (management of DIRECTOR classes and objects presented as null value).
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static new string getRealClassName(IntPtr ptr) {
    // This is static and takes a raw pointer, so the native class name can be read before any
    // wrapper exists; new hides the base version of the same name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTextAnnotationDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
