/*
 * Wraps a native page node dictionary that links to a parent dictionary. It accepts both page
 * dictionaries and other page node dictionaries as kids, which lets callers build nested
 * hierarchies. Apart from Dispose, each method that calls TD_PDFToolkit_GlobalsPINVOKE checks
 * SWIGPendingException afterwards and rethrows any queued native error. Factory methods and
 * getParent build wrappers whose ownership is split with the current MemoryTransaction when one
 * exists, and Dispose deletes the native object only while this wrapper owns it.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFPageNodeDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Unconverted pointer for this class's own native calls; Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base stores the result of the native upcast while this class keeps cPtr as given, so the
  /// two levels may hold different pointer values for the same object.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFPageNodeDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFPageNodeDictionary obj) {
    // Null gives a zero handle, which is how AddKids or setParent pass a null argument to native
    // code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private object locker = new object();

  /// <summary>
  /// Ownership is dropped before the native delete and the handle cleared after it, so Dispose can
  /// run twice without deleting twice. base.Dispose always runs last.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFPageNodeDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // Any int from native code is cast without checking that the enum names it.
    return (TD_PDF_PDFTypeId)ret;
  }

  /// <summary>
  /// isIndirect goes straight to the native factory; the next overload calls the variant without
  /// it.
  /// </summary>
  public static TD_PDF_PDFPageNodeDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFPageNodeDictionary ret = null;

    // With a transaction, the wrapper built with ownership true is registered there, and a second,
    // non-owning wrapper over the same pointer is returned. Otherwise the returned wrapper owns
    // the object.
    if (memoryTransaction != null)
    {
      memoryTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPageNodeDictionary>(typeof(TD_PDF_PDFPageNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPageNodeDictionary>(typeof(TD_PDF_PDFPageNodeDictionary), cPtr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPageNodeDictionary>(typeof(TD_PDF_PDFPageNodeDictionary), cPtr, true);
    }

    // This is checked after wrapping, so a native failure surfaces only after any transaction
    // registration.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFPageNodeDictionary createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFPageNodeDictionary ret = null;

    if (memoryTransaction != null)
    {
      memoryTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPageNodeDictionary>(typeof(TD_PDF_PDFPageNodeDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPageNodeDictionary>(typeof(TD_PDF_PDFPageNodeDictionary), cPtr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFPageNodeDictionary>(typeof(TD_PDF_PDFPageNodeDictionary), cPtr, true);
    }

    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native export receives the stream and version handles; a null for either arrives as a null
  /// pointer.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the handle is passed, and this wrapper keeps no managed reference to pVal.
  /// </summary>
  public void setParent(TD_PDF_PDFDictionary pVal) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_setParent(swigCPtr, TD_PDF_PDFDictionary.getCPtr(pVal));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The transaction is read before the native call, and the parent comes back typed only as
  /// TD_PDF_PDFDictionary whatever its native type.
  /// </summary>
  public TD_PDF_PDFDictionary getParent() {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memoryTransaction = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_getParent(swigCPtr);
    TD_PDF_PDFDictionary ret = null;
    
    if (memoryTransaction != null)
    {
      memoryTransaction.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDictionary>(typeof(TD_PDF_PDFDictionary), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDictionary>(typeof(TD_PDF_PDFDictionary), cPtr, false);
    }
    else
    {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDictionary>(typeof(TD_PDF_PDFDictionary), cPtr, true);
    }
    
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The two overloads take sibling types, neither deriving from the other. C# therefore picks one
  /// by the argument's static type, and AddKids(null) without a cast does not compile.
  /// </summary>
  public void AddKids(TD_PDF_PDFPageDictionary pPage) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_0(swigCPtr, TD_PDF_PDFPageDictionary.getCPtr(pPage));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Nodes go through a separate native entry point from pages, which lets a node take another node
  /// as a kid.
  /// </summary>
  public void AddKids(TD_PDF_PDFPageNodeDictionary pPage) {
    TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_1(swigCPtr, TD_PDF_PDFPageNodeDictionary.getCPtr(pPage));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads the native class name from a raw pointer, so no wrapper needs to exist first.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFPageNodeDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
