/*
 * Wraps a native PDF appearance-characteristics dictionary for .NET: each instance holds a
 * HandleRef to the native object and forwards type queries and creation to functions in
 * TD_PDFToolkit_GlobalsPINVOKE. New instances come from createObject, which allocates the native
 * object for a document and wraps the returned pointer, handing an extra wrapper to the current
 * memory transaction when one exists. A native error is left pending and is rethrown as a .NET
 * exception after each call. Dispose deletes the native object only while this wrapper owns it,
 * then clears the handle and runs the base dictionary's disposal.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALENIX.Kernel.TD_PDFToolkit {

  public class TD_PDF_PDFAppearanceCharacteristicsDictionary : TD_PDF_PDFDictionary {
    /// <summary>
    /// The base class receives the pointer as converted by the upcast call, while swigCPtr keeps
    /// the pointer as passed in, and this class's own native calls use that one.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public TD_PDF_PDFAppearanceCharacteristicsDictionary(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceCharacteristicsDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a HandleRef holding IntPtr.Zero, so null can be passed on to a native
    /// call without a NullReferenceException here.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static global::System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFAppearanceCharacteristicsDictionary obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    private object locker = new object();

    /// <summary>
    /// Locks on the instance so two concurrent Dispose calls cannot both delete the native object.
    /// swigCMemOwn is cleared before the delete and the handle is zeroed after it, so a second call
    /// skips both steps, while base.Dispose still runs every time.
    /// </summary>
    protected override void Dispose(bool disposing) {
      lock (this) {
        if(swigCPtr.Handle != global::System.IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFAppearanceCharacteristicsDictionary(swigCPtr);
          }
          swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The enum goes across as its int value, and any pending native exception is rethrown before
    /// the result is returned.
    /// </summary>
    public override bool isKindOf(TD_PDF_PDFTypeId objType) {
      bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceCharacteristicsDictionary_isKindOf(swigCPtr, (int)objType);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The native int is cast back to TD_PDF_PDFTypeId; the cast succeeds even for a value the enum
    /// does not name.
    /// </summary>
    public override TD_PDF_PDFTypeId type() {
      TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceCharacteristicsDictionary_type(swigCPtr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The current transaction is read before the native create. With a transaction, the same
    /// pointer is wrapped twice: the wrapper passed to trans.AddObject is built with the flag true
    /// and the returned one with false. Without a transaction, the single returned wrapper gets
    /// true. A null pDoc reaches the native side as a zero pointer.
    /// </summary>
    public static TD_PDF_PDFAppearanceCharacteristicsDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
      TD_PDF_PDFAppearanceCharacteristicsDictionary ret = null;
      if( null != trans ) {
        trans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceCharacteristicsDictionary>(typeof(TD_PDF_PDFAppearanceCharacteristicsDictionary), result, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceCharacteristicsDictionary>(typeof(TD_PDF_PDFAppearanceCharacteristicsDictionary), result, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceCharacteristicsDictionary>(typeof(TD_PDF_PDFAppearanceCharacteristicsDictionary), result, true);
      }
      // This check comes only after wrapping, so a native failure still throws here instead of
      // returning ret.
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Follows the same transaction and wrapping steps as the overload above, calling the native
    /// overload that takes no isIndirect argument.
    /// </summary>
    public static TD_PDF_PDFAppearanceCharacteristicsDictionary createObject(TD_PDF_PDFDocument pDoc) {
      QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction trans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
      IntPtr result = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
      TD_PDF_PDFAppearanceCharacteristicsDictionary ret = null;
      if( null != trans ) {
        trans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceCharacteristicsDictionary>(typeof(TD_PDF_PDFAppearanceCharacteristicsDictionary), result, true));
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceCharacteristicsDictionary>(typeof(TD_PDF_PDFAppearanceCharacteristicsDictionary), result, false);
      } else {
        ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFAppearanceCharacteristicsDictionary>(typeof(TD_PDF_PDFAppearanceCharacteristicsDictionary), result, true);
      }
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Works on a raw pointer rather than a wrapper; the name comes from the native side, and a
    /// pending native exception is rethrown first.
    /// </summary>
    protected static string getRealClassName(IntPtr ptr) {
      string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFAppearanceCharacteristicsDictionary_getRealClassName(ptr);
      if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
