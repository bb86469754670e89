/*
 * Wraps one native key/value entry of a name tree: a text-string name paired with any PDF object.
 * It can be created empty or from a name and an object, read back through name and getObject, and
 * written to a stream with Export. Each call goes through TD_PDFToolkit_GlobalsPINVOKE and then
 * checks SWIGPendingException, so a native error surfaces as a managed exception. Every method
 * that returns an object wraps a native pointer the same way. Inside an active MemoryTransaction
 * an owning wrapper goes to the transaction and the caller gets a non-owning one. Otherwise the
 * caller's wrapper owns the pointer.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

/** <summary>
<para>Represents specific key-value pair in name tree.</para>
</summary> */
public class TD_PDF_PDFNameTreeNodeNamesElement : TD_PDF_PDFObject {
  /// <summary>
  /// Pointer to the native element. The HandleRef names this wrapper as its holder, which keeps the
  /// wrapper alive while a P/Invoke call that takes the handle is still running.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  /// <summary>
  /// cPtr is stored as it is, while the base gets the result of the native upcast, since the base
  /// part of the object may be at another address. When cMemoryOwn is false, disposing never
  /// deletes the native element.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFNameTreeNodeNamesElement(System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives native calls a zero handle for a null element. Both createObject overloads that take
  /// pObject use this pattern, so a null object reaches native code as a null pointer.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFNameTreeNodeNamesElement obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Locks this wrapper. Clearing swigCMemOwn before the delete, and zeroing the handle after it,
  /// makes a second Dispose a no-op for the native side. A wrapper that does not own the element
  /// only forgets its pointer before base.Dispose runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFNameTreeNodeNamesElement(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// objType travels as its int value, and the answer comes entirely from the native object.
  /// </summary>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native int is cast straight back to TD_PDF_PDFTypeId. No range check is made here.
  /// </summary>
  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFNameTreeNodeNamesElement createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // The current transaction is fetched before the native create, so the ownership choice below
    // matches the transaction that was active when the element was made.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFNameTreeNodeNamesElement ret = null;
    // Two wrappers over the same cPtr: the transaction's copy owns and later releases the native
    // element, while the returned copy does not, so disposing it leaves the element in place.
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true);
    }
    // This check follows the wrapping, so a failed native call can leave an owning wrapper already
    // registered with the transaction.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same steps as the overload above, without the indirect flag. That decision is left to the
  /// native overload.
  /// </summary>
  public static TD_PDF_PDFNameTreeNodeNamesElement createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFNameTreeNodeNamesElement ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each call builds new wrappers around the pointer that the native side returns. Repeated calls
  /// therefore give distinct managed objects, and when a transaction is active each call adds one
  /// more owning wrapper to it.
  /// </summary>
  public TD_PDF_PDFTextString name() {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_name__SWIG_0(swigCPtr);
    TD_PDF_PDFTextString ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTextString>(typeof(TD_PDF_PDFTextString), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTextString>(typeof(TD_PDF_PDFTextString), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFTextString>(typeof(TD_PDF_PDFTextString), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value comes back wrapped as the base TD_PDF_PDFObject type with the same ownership split
  /// as name. Callers can use isKindOf or type to find out what it holds.
  /// </summary>
  public TD_PDF_PDFObject getObject() {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_getObject(swigCPtr);
    TD_PDF_PDFObject ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFObject>(typeof(TD_PDF_PDFObject), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFObject>(typeof(TD_PDF_PDFObject), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFObject>(typeof(TD_PDF_PDFObject), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes the element to pStream in the form set by ver. Either argument may be null, which
  /// passes a zero handle. The bool is the native result, and failures raised natively are thrown
  /// after the call.
  /// </summary>
  public override bool Export(TD_PDF_PDFIStream pStream, TD_PDF_PDFVersion ver) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_Export(swigCPtr, TD_PDF_PDFIStream.getCPtr(pStream), TD_PDF_PDFVersion.getCPtr(ver));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds an element from pStr and pObject in one native call. The string is marshalled by
  /// P/Invoke, and a null pObject becomes a zero handle through getCPtr.
  /// </summary>
  public static TD_PDF_PDFNameTreeNodeNamesElement createObject(TD_PDF_PDFDocument pDoc, string pStr, TD_PDF_PDFObject pObject, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_2(TD_PDF_PDFDocument.getCPtr(pDoc), pStr, TD_PDF_PDFObject.getCPtr(pObject), isIndirect);
    TD_PDF_PDFNameTreeNodeNamesElement ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the overload above, but without the indirect flag.
  /// </summary>
  public static TD_PDF_PDFNameTreeNodeNamesElement createObject(TD_PDF_PDFDocument pDoc, string pStr, TD_PDF_PDFObject pObject) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction mTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    System.IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_3(TD_PDF_PDFDocument.getCPtr(pDoc), pStr, TD_PDF_PDFObject.getCPtr(pObject));
    TD_PDF_PDFNameTreeNodeNamesElement ret = null;
    if (null != mTrans) {
      mTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, false);
    } else {
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFNameTreeNodeNamesElement>(typeof(TD_PDF_PDFNameTreeNodeNamesElement), cPtr, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and given a raw pointer, so it can name the native class of an object that has no
  /// wrapper yet.
  /// </summary>
  protected static string getRealClassName(System.IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFNameTreeNodeNamesElement_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
