/*
 * Wraps a native JPEG (DCT) decode-parameters dictionary in a managed class. The constructor
 * passes an upcast pointer to the base class and keeps the original pointer for this class's own
 * native calls. Type queries and the class-name lookup forward to native functions and rethrow any
 * exception the native side left pending. The two createObject factories build the native object
 * for a document and wrap it, letting the current memory transaction own it when one is active.
 * Dispose frees the native object only while this wrapper owns it, then chains to the base.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;
/// <summary>
/// <para>Implements parameters container class to hold JPEG compression specific parameters in PDF (H.4.2) Table 1 of PDF
/// reference specification).
/// 
/// Corresponding C++ library object: <link OdTDPDF_PDFDCTDecodeParameters_Class, OdTDPDF_PDFDCTDecodeParameters></para>
/// 
/// <para>See also C++ description at <link OdTDPDF_PDFDCTDecodeParameters_Class, OdTDPDF_PDFDCTDecodeParameters></para>
/// 
/// </summary>
public class TD_PDF_PDFDCTDecodeParameters : TD_PDF_PDFDecodeParametersDictionary {
  /// <summary>
  /// Hides the base handle: this one holds the pointer typed for this class, while the base keeps
  /// the upcast pointer.
  /// </summary>
  new private HandleRef swigCPtr;
  new private object locker = new object();
  
  /// <summary>
  /// <para>For internal use only</para>
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFDCTDecodeParameters(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDCTDecodeParameters_SWIGUpcast(cPtr), cMemoryOwn) {
    // The base received the upcast pointer, so this class stores the unconverted one for its own
    // native calls.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// <para>For internal use only</para>
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFDCTDecodeParameters obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of throwing
    // in managed code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// <para> For internal use only</para>
  /// <para>C++ comment: Deletes unmanaged object, indirectly called by explicit call and during garbage collection</para>
  /// <para><param>disposing True if called explicitly, false by garbage collector</param></para>
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      // The ownership flag is cleared before the delete call, so a later Dispose, explicit or from
      // the finalizer, cannot delete the native object a second time.
      if (swigCMemOwn) {
        swigCMemOwn = false;
        TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFDCTDecodeParameters(swigCPtr);
      }
      // Zeroing the handle makes any repeat of this block a no-op.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // The base releases its own handle even when this level's handle was already zero.
    base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDCTDecodeParameters_isKindOf(swigCPtr, (int)objType);
    // A native failure is recorded rather than thrown, so it is checked and rethrown here before
    // the result is used.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDCTDecodeParameters_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native side returns the type id as an int, which is cast back to the enum.
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// <para>See: <link OdTDPDF_PDFDCTDecodeParameters_createObject_TD_PDF_PDFDocument__Boolean, createObject(TD_PDF_PDFDocument, Boolean)></para>
  /// </summary>
  public static TD_PDF_PDFDCTDecodeParameters createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    
      // An active memory transaction changes which wrapper owns the new native object.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr t = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
      TD_PDF_PDFDCTDecodeParameters r = null;
      if (mt != null) {
        // Two wrappers share the pointer: the one handed to the transaction owns the object, and
        // the returned one does not delete it when disposed.
        mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFDCTDecodeParameters>(typeof (TD_PDF_PDFDCTDecodeParameters), t, true));
        r = Helpers.odCreateObjectInternal<TD_PDF_PDFDCTDecodeParameters>(typeof (TD_PDF_PDFDCTDecodeParameters), t, false);
      } else {
      // Tracking
      r = Helpers.odCreateObjectInternal<TD_PDF_PDFDCTDecodeParameters>(typeof (TD_PDF_PDFDCTDecodeParameters), t, true);
      }
      
    // This check runs after wrapping, so any wrappers are already built when a pending exception
    // is rethrown.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return r;
  }

  /// <summary>
  /// <para>See: <link OdTDPDF_PDFDCTDecodeParameters_createObject_TD_PDF_PDFDocument, createObject(TD_PDF_PDFDocument)></para>
  /// </summary>
  public static TD_PDF_PDFDCTDecodeParameters createObject(TD_PDF_PDFDocument pDoc) {
    
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mt = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Same as the overload above, but without the isIndirect argument, which is left to the
      // native call.
      IntPtr t = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
      TD_PDF_PDFDCTDecodeParameters r = null;
      if (mt != null) {
        mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFDCTDecodeParameters>(typeof (TD_PDF_PDFDCTDecodeParameters), t, true));
        r = Helpers.odCreateObjectInternal<TD_PDF_PDFDCTDecodeParameters>(typeof (TD_PDF_PDFDCTDecodeParameters), t, false);
      } else {
      // Tracking
      r = Helpers.odCreateObjectInternal<TD_PDF_PDFDCTDecodeParameters>(typeof (TD_PDF_PDFDCTDecodeParameters), t, true);
      }
      
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return r;
  }

  /// <summary>
  /// Looks up the class name of the object behind a raw pointer, with no managed instance needed.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDCTDecodeParameters_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
