/*
 * Wraps a native collection dictionary in a managed class, so the PDF toolkit can create it, check
 * its type and release it through P/Invoke calls into TD_PDFToolkit_GlobalsPINVOKE. New objects
 * come from the two createObject overloads. Each asks the native side for a pointer and wraps it,
 * and whether a memory transaction is open decides who owns it. isKindOf and type pass swigCPtr to
 * native code, then check SWIGPendingException so that native errors become managed exceptions.
 * Dispose frees the native object at most once per owning wrapper and zeroes the handle.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {
public class TD_PDF_PDFCollectionDictionary : TD_PDF_PDFDictionary {
  /// <summary>
  /// Holds the native pointer as received, before any upcast. HandleRef keeps this wrapper
  /// reachable while a native call that receives it is still running.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFCollectionDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFCollectionDictionary obj) {
    // A null wrapper maps to a HandleRef with a zero pointer, so native code receives a null
    // pointer instead of the caller failing on a member access.
    if (obj != null) {
      return obj.swigCPtr;
    } else {
      return new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }




  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // The flag is cleared before the delete call, so a repeated Dispose finds it false and
        // does not delete the same native object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCollectionDictionary(swigCPtr);
        }
        // With the handle zeroed, later Dispose calls skip this block, but base.Dispose below
        // still runs every time.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionDictionary_isKindOf(swigCPtr, (int)objType);
    // Native failures are recorded as pending rather than thrown across the boundary. This line
    // rethrows one in managed code before the result is returned.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    // The native int is cast straight to the enum, with no check that it is a defined member.
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFCollectionDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      // Whether this returns null decides, below, which wrapper owns the native object.
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);

      TD_PDF_PDFCollectionDictionary ret = null;
      if(mtr != null)
      {
          // With a transaction open, two wrappers share one pointer. The one given to AddObject
          // owns it (true) and the returned one does not (false), so disposing the returned
          // wrapper skips delete_TD_PDF_PDFCollectionDictionary.
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionDictionary>(typeof(TD_PDF_PDFCollectionDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionDictionary>(typeof(TD_PDF_PDFCollectionDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionDictionary>(typeof(TD_PDF_PDFCollectionDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  public static TD_PDF_PDFCollectionDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mtr = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      // Follows the same wrapping and ownership steps as the overload above, but calls the native
      // variant that takes no isIndirect argument.
      global::System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));

      TD_PDF_PDFCollectionDictionary ret = null;
      if(mtr != null)
      {
          mtr.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionDictionary>(typeof(TD_PDF_PDFCollectionDictionary), cPtr, true));
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionDictionary>(typeof(TD_PDF_PDFCollectionDictionary), cPtr, false);
      }
      else
          ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFCollectionDictionary>(typeof(TD_PDF_PDFCollectionDictionary), cPtr, true);

      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
}

  protected static string getRealClassName(global::System.IntPtr ptr) {
    // Takes a raw IntPtr instead of a wrapper, so no instance of this class is needed to ask the
    // native side for its class name.
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCollectionDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
