/*
 * Wraps a native dictionary of character procedures that managed code fills one character at a
 * time with addChar. Instances come from createObject inside a PDF document. While a memory
 * transaction is current, the transaction holds the owning wrapper and the caller gets a
 * non-owning one. Otherwise the caller's wrapper owns the object. All calls cross into
 * TD_PDFToolkit_GlobalsPINVOKE with this class's pointer and rethrow a pending native exception
 * afterwards. Dispose deletes the native dictionary at most once before the base wrapper runs its
 * own Dispose.
 */
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using QUALENIX.Kernel.TD_RootIntegrated;

public class TD_PDF_PDFCharProcDictionary : TD_PDF_PDFDictionary {
  private HandleRef swigCPtr;
  /// <summary>
  /// The upcast pointer goes to the dictionary base, while this class keeps the original in
  /// swigCPtr for its own native calls.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public TD_PDF_PDFCharProcDictionary(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFCharProcDictionary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private object locker = new object();
  protected override void  Dispose(bool disposing)
{
    lock(this)
    {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes; a non-owning one, such as one returned while a
        // transaction was active, just forgets its pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFCharProcDictionary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }
public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    // The type id crosses the boundary as an int.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_isKindOf(swigCPtr, (int)objType);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    TD_PDF_PDFTypeId ret = (TD_PDF_PDFTypeId)TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// isIndirect is forwarded unchanged to the native create; the other overload omits it.
  /// </summary>
  public static TD_PDF_PDFCharProcDictionary createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // Read before creation so the ownership split below follows the transaction current at this
    // call.
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFCharProcDictionary retObj = null;
    if (mt != null) {
        // The owning wrapper is handed to the transaction and the non-owning one is returned, both
        // over the same native pointer, so the caller's Dispose does not free the dictionary.
        mt.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFCharProcDictionary>(typeof(TD_PDF_PDFCharProcDictionary), ret, true));
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCharProcDictionary>(typeof(TD_PDF_PDFCharProcDictionary), ret, false);
    }
    else {
        // With no transaction, the returned wrapper owns the native dictionary and deletes it on
        // Dispose.
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCharProcDictionary>(typeof(TD_PDF_PDFCharProcDictionary), ret, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  public static TD_PDF_PDFCharProcDictionary createObject(TD_PDF_PDFDocument pDoc) {
    MemoryTransaction mt = MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFCharProcDictionary retObj = null;
    if (mt != null) {
        mt.AddObject((System.IDisposable)Helpers.odCreateObjectInternal<TD_PDF_PDFCharProcDictionary>(typeof(TD_PDF_PDFCharProcDictionary), ret, true));
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCharProcDictionary>(typeof(TD_PDF_PDFCharProcDictionary), ret, false);
    }
    else {
        retObj = Helpers.odCreateObjectInternal<TD_PDF_PDFCharProcDictionary>(typeof(TD_PDF_PDFCharProcDictionary), ret, true);
    }
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return retObj;
  }

  /// <summary>
  /// Registers the geometry stream for one 16-bit code (0 to 65535) and returns the string the
  /// native side produces for that entry.
  /// </summary>
  public virtual string addChar(ushort nUnicode, TD_PDF_PDFContentStream4Type3 pCharGeometry) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_addChar(swigCPtr, nUnicode, TD_PDF_PDFContentStream4Type3.getCPtr(pCharGeometry));
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Works from a raw pointer without any wrapper and returns the class name the native side
  /// reports.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFCharProcDictionary_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
