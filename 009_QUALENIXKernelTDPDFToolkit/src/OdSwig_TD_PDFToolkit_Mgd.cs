/*
 * Wraps three native PDF objects as managed classes: a field dictionary, a field-flags integer and
 * a list-box field dictionary. Each call is forwarded through P/Invoke to a native function. Each
 * wrapper keeps its own HandleRef to the native pointer and gives its base class constructor an
 * upcast copy of that pointer. Disposal deletes the native object only when the wrapper owns it,
 * then always continues to the base. After each native call, an exception recorded on the native
 * side is rethrown in managed code. The flags class adds factories that check the current memory
 * transaction to decide which wrapper is created with the ownership flag set.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;
/// <summary>
/// Managed view of a native field dictionary, reusing the dictionary behaviour of its base for
/// everything it does not override.
/// </summary>
public class TD_PDF_PDFFieldDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Pointer typed for this class; the base holds its own upcast pointer, so the two can differ and
  /// must not be swapped.
  /// </summary>
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// Builds a wrapper around an existing native pointer; cMemoryOwn decides whether Dispose deletes
  /// the native object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFieldDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native functions receive a null pointer instead of a
  /// managed exception being thrown here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFieldDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs for every class level, most derived first, each clearing its own pointer before calling
  /// down to the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so a second Dispose cannot delete the same
          // native object twice.
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFieldDictionary(swigCPtr);
        }
        // The handle is zeroed even for a non-owned object, so later calls skip this block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Reached on every path, so the base always gets to release its own state even when this
      // level had nothing to free.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The enum is passed as its integer value, and the answer comes from the native object, not
    // from the managed class hierarchy.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native integer is cast back without a range check, so a value with no named enum member
    // still comes through.
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Hides the base version of the same name and works on a raw pointer rather than an instance.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
/// <summary>
/// Integer-valued PDF object whose individual bits are read and written through the field-flags
/// enum.
/// </summary>
public class TD_PDF_PDFFieldFlags : TD_PDF_PDFInteger {
  private HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// The constructor receives the derived pointer and passes its upcast form to the integer base.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFieldFlags(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFieldFlags obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFieldFlags(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Creates a new native object inside pDoc; isIndirect is passed through to the native creation
  /// function unchanged.
  /// </summary>
  public static TD_PDF_PDFFieldFlags createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction currTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFFieldFlags ret = null;
    // When a transaction is active, two wrappers share one pointer: the transaction receives the
    // one created with the ownership flag true, and the caller gets one with it false. Disposing
    // the returned object then does not delete the native object.
    if (null != currTrans) {
      currTrans.AddObject((global::System.IDisposable)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFieldFlags>(typeof(TD_PDF_PDFFieldFlags), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFieldFlags>(typeof(TD_PDF_PDFFieldFlags), cPtr, false);
    } else {
      // When no transaction is active, the caller's wrapper is created with the ownership flag
      // true, so disposing it deletes the native object.
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFieldFlags>(typeof(TD_PDF_PDFFieldFlags), cPtr, true);
    }
    // This check comes after the wrappers are built, so an exception from creation surfaces only
    // once cPtr has been wrapped.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same flow as the overload above, using the native creation function that takes only the
  /// document.
  /// </summary>
  public static TD_PDF_PDFFieldFlags createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction currTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFFieldFlags ret = null;
    if (null != currTrans) {
      currTrans.AddObject((global::System.IDisposable)QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFieldFlags>(typeof(TD_PDF_PDFFieldFlags), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFieldFlags>(typeof(TD_PDF_PDFFieldFlags), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFFieldFlags>(typeof(TD_PDF_PDFFieldFlags), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The enum member is cast to an integer bit number and passed to the native side with the value
  /// to store.
  /// </summary>
  public virtual void setBit(TD_PDF_PDFFieldFlags_PDFFieldFlagsEnum bitNum, bool bVal) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_setBit(swigCPtr, (int)bitNum, bVal);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads one bit chosen by the enum member, with the same integer conversion as setBit.
  /// </summary>
  public virtual bool getBit(TD_PDF_PDFFieldFlags_PDFFieldFlagsEnum bitNum) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_getBit(swigCPtr, (int)bitNum);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldFlags_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
/// <summary>
/// List-box variant of a choice field dictionary. It overrides only the type queries and class-name
/// lookup, and inherits all other behaviour from its base.
/// </summary>
public class TD_PDF_PDFFieldListBoxDictionary : TD_PDF_PDFFieldChoiceDictionary {
  private HandleRef swigCPtr;
  private object locker = new object();

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFFieldListBoxDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldListBoxDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFFieldListBoxDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFFieldListBoxDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The query is answered natively, so a kind answered true by the base should also be answered
  /// true here.
  /// </summary>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldListBoxDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldListBoxDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// Static lookup on a raw pointer, hiding the choice-dictionary version.
  /// </summary>
  protected static new string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFFieldListBoxDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
