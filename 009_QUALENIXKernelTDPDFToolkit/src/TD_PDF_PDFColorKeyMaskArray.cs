/*
 * Wraps a native color key mask array, a TD_PDF_PDFArray subtype, and adds four methods that
 * append masks given as 8-bit values. Every call passes swigCPtr to TD_PDFToolkit_GlobalsPINVOKE
 * and then rethrows any exception the native side left in SWIGPendingException. createObject
 * builds the native array for a document and checks whether a MemoryTransaction is current. If one
 * is, it hands the owning wrapper to the transaction and returns a non-owning one; if not, it
 * returns the owning wrapper. Dispose deletes the native array only when this wrapper owns it,
 * then defers to the base class.
 */
using QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

public class TD_PDF_PDFColorKeyMaskArray : TD_PDF_PDFArray {
  /// <summary>
  /// Native pointer at this class's level. The base receives the pointer converted by
  /// TD_PDF_PDFColorKeyMaskArray_SWIGUpcast, so the two handles can differ.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// cMemoryOwn goes to the base as swigCMemOwn and decides whether this wrapper deletes the native
  /// array.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFColorKeyMaskArray(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFColorKeyMaskArray obj) {
    // Null maps to a zero handle, so native calls receive a null pointer rather than a null
    // reference error here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // The ownership flag is cleared before the delete call, so disposing twice cannot delete
      // twice. The handle is zeroed whether or not this wrapper owned the array.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFColorKeyMaskArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    // The native type id comes back as an int and is cast to TD_PDF_PDFTypeId only after the
    // pending-exception check.
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFColorKeyMaskArray createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // A current MemoryTransaction decides which wrapper owns the new native array.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _QUALENIXTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFColorKeyMaskArray ret = null;
    if(((object)_QUALENIXTransaction) != null)
    {
      // The transaction gets an owning wrapper over cPtr. The caller gets a second wrapper over
      // the same pointer with ownership false, so disposing the returned one does not delete the
      // array.
      _QUALENIXTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorKeyMaskArray>(typeof(TD_PDF_PDFColorKeyMaskArray), cPtr, true ));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorKeyMaskArray>(typeof(TD_PDF_PDFColorKeyMaskArray), cPtr, false );
    }
    else
    {
      // No transaction: the returned wrapper owns the array, and its Dispose deletes it.
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorKeyMaskArray>(typeof(TD_PDF_PDFColorKeyMaskArray), cPtr, true );
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFColorKeyMaskArray createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _QUALENIXTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Same ownership flow as the overload above, but through the native entry point without
    // isIndirect.
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFColorKeyMaskArray ret = null;
    if(((object)_QUALENIXTransaction) != null)
    {
      _QUALENIXTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorKeyMaskArray>(typeof(TD_PDF_PDFColorKeyMaskArray), cPtr, true ));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorKeyMaskArray>(typeof(TD_PDF_PDFColorKeyMaskArray), cPtr, false );
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFColorKeyMaskArray>(typeof(TD_PDF_PDFColorKeyMaskArray), cPtr, true );
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each component is a byte, so 0 to 255. The three values are forwarded unchanged; for example
  /// (255, 0, 255) names one color.
  /// </summary>
  public virtual void AddSingleColorMask(byte r, byte g, byte b) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_AddSingleColorMask(swigCPtr, r, g, b);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// r1, g1, b1 and r2, g2, b2 are the two ends of the range. This wrapper does not compare them
  /// before forwarding, so it does not check that r1 is at most r2.
  /// </summary>
  public virtual void AddColorRangeMask(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_AddColorRangeMask(swigCPtr, r1, g1, b1, r2, g2, b2);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Index form of the single mask: one byte, 0 to 255, forwarded as is.
  /// </summary>
  public virtual void AddSingleColorIndexMask(byte i) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_AddSingleColorIndexMask(swigCPtr, i);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Index form of the range mask; i1 and i2 are forwarded without any comparison between them.
  /// </summary>
  public virtual void AddColorIndexRangeMask(byte i1, byte i2) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_AddColorIndexRangeMask(swigCPtr, i1, i2);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  protected static string getRealClassName(IntPtr ptr) {
    // Works on a raw pointer, so no wrapper instance is needed to ask for the native class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFColorKeyMaskArray_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
