/*
 * Wraps a native tiling-pattern content stream for .NET. Every public method forwards to a
 * matching entry point in TD_PDFToolkit_GlobalsPINVOKE through the handle in swigCPtr, then checks
 * SWIGPendingException and rethrows any error the native call recorded. The factory methods and
 * dictionary() wrap the returned pointer through the current MemoryTransaction when one exists.
 * Dispose deletes the native object only if this wrapper owns it.
 */
using global::System;
using global::System.Runtime.InteropServices;
using global::QUALENIX.Kernel.TD_RootIntegrated;

namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFTilingPattern : TD_PDF_PDFContentStream {
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The base class receives the pointer after TD_PDF_PDFTilingPattern_SWIGUpcast converts it,
  /// while swigCPtr keeps the unconverted pointer for the calls specific to this class.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFTilingPattern(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so callers can pass null on to native code without a
  /// separate check.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFTilingPattern obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking on the instance keeps concurrent Dispose calls from racing to the native delete, and
    // a zero handle marks a wrapper that is already released.
    lock(this) {      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated Dispose cannot free the same
          // native object twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFTilingPattern(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so the base wrapper always gets to release its
      // own state.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_isKindOf(swigCPtr, (int)objType);
    // Native errors are not thrown across the interop boundary; they are stored as pending and
    // raised here once the call has returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFTilingPattern createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr dataPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFTilingPattern ret = null;
    // With a transaction open, the owning wrapper goes to the transaction and the caller gets a
    // second, non-owning wrapper over the same pointer, whose Dispose skips the delete; with no
    // transaction, the caller's wrapper owns the object.
    if(mt != null)
    {
	    mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPattern>(typeof(TD_PDF_PDFTilingPattern), dataPtr, true));
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPattern>(typeof(TD_PDF_PDFTilingPattern), dataPtr, false);
    }
    else
    {
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPattern>(typeof(TD_PDF_PDFTilingPattern), dataPtr, true);
    }

    // This check comes after wrapping, so a failed native call may already have left a wrapper
    // registered with the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFTilingPattern createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // Uses the same ownership handling as the overload above; only the native entry point differs,
    // and it takes no isIndirect argument.
    IntPtr dataPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFTilingPattern ret = null;
    if(mt != null)
    {
	    mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPattern>(typeof(TD_PDF_PDFTilingPattern), dataPtr, true));
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPattern>(typeof(TD_PDF_PDFTilingPattern), dataPtr, false);
    }
    else
    {
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPattern>(typeof(TD_PDF_PDFTilingPattern), dataPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TD_PDF_PDFTilingPatternDictionary dictionary() {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    // The dictionary gets its own wrapper under the same transaction-based ownership rules as
    // createObject.
    IntPtr dataPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_dictionary(swigCPtr);
    TD_PDF_PDFTilingPatternDictionary ret = null;
    if(mt != null)
    {
	    mt.AddObject(Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, true));
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, false);
    }
    else
    {
	    ret = Helpers.odCreateObjectInternal<TD_PDF_PDFTilingPatternDictionary>(typeof(TD_PDF_PDFTilingPatternDictionary), dataPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void w(double lw) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_w(swigCPtr, lw);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public double getMaxLw() {
    double ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_getMaxLw(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void expandMaxLw(double lw) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_expandMaxLw(swigCPtr, lw);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setTraits(double lw, uint rgb_s, uint rgb_ns, ushort ci_s, ushort ci_ns, TD_PDF_PDFLineCap capStyle, TD_PDF_PDFLineJoin joinStyle) {
    // The cap and join enums are passed as their int values, so their numbering must match the
    // native side.
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_setTraits(swigCPtr, lw, rgb_s, rgb_ns, ci_s, ci_ns, (int)capStyle, (int)joinStyle);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static and taking a raw pointer, so the native class name can be read before any wrapper
  /// exists for that pointer.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFTilingPattern_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
