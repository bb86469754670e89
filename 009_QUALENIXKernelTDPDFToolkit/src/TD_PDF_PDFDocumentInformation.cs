/*
 * Wraps a native PDF document-information dictionary and passes each call through to the
 * TD_PDFToolkit_GlobalsPINVOKE entry points using the stored native pointer. After each call into
 * native code, SWIGPendingException is checked, and any error the native side queued is rethrown
 * before the result is returned. The static createObject overloads use the current
 * MemoryTransaction to decide which wrapper gets the ownership flag for the new native object.
 * Dispose deletes the native object only while this wrapper still holds ownership.
 */
using QUALENIX.Kernel.TD_RootIntegrated;
namespace QUALENIX.Kernel.TD_PDFToolkit {
 public class TD_PDF_PDFDocumentInformation : QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDictionary {
  /// <summary>
  /// Pointer to the native object as this class sees it; the base class is given the upcast pointer
  /// instead, so both are kept.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private object locker = new object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFDocumentInformation(global::System.IntPtr cPtr, bool cMemoryOwn) : base(QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDocumentInformation_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Runtime.InteropServices.HandleRef getCPtr(TD_PDF_PDFDocumentInformation obj) {
    // A null wrapper maps to a zero handle, so it can be passed to native calls as a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
   lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is dropped before the delete, so this wrapper never deletes the same native
          // object twice.
          swigCMemOwn = false;
          QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFDocumentInformation(swigCPtr);
        }
        // The handle is zeroed even for a non-owning wrapper, so a repeated Dispose skips this
        // block.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      // The base wrapper releases its own pointer state afterwards, still under the same lock.
      base.Dispose(disposing);
    }
  }

  public override bool isKindOf(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId objType) {
    // The type id enum is passed to native code as an int.
    bool rc = QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDocumentInformation_isKindOf(swigCPtr, (int)objType);
    if (QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return rc;
  }

  public override TD_PDF_PDFTypeId type() {
    int rc = QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDocumentInformation_type(swigCPtr);
    if (QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFTypeId)rc;
  }

  public static TD_PDF_PDFDocumentInformation createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc, bool isIndirect) {
    // A non-null transaction here changes which wrapper is created with the ownership flag set.
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _txt0 = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    TD_PDF_PDFDocumentInformation __ret;
    {
      System.IntPtr rc = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDocumentInformation_createObject__SWIG_0(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
      if(_txt0 != null) {
        // With a transaction, the wrapper kept by the transaction gets the flag true and the
        // returned wrapper gets false, both over the same pointer rc; without a transaction, the
        // returned wrapper gets true.
        _txt0.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDocumentInformation>(typeof(TD_PDF_PDFDocumentInformation), rc, true));
        __ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDocumentInformation>(typeof(TD_PDF_PDFDocumentInformation), rc, false);
      }else{
        __ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDocumentInformation>(typeof(TD_PDF_PDFDocumentInformation), rc, true);
      }
    
    }
    // The check comes after the wrappers are built, so a native failure still throws even though
    // wrappers over rc already exist.
    if (QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return __ret;
  }

  public static TD_PDF_PDFDocumentInformation createObject(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction _txt0 = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    TD_PDF_PDFDocumentInformation __ret;
    {
      // Same flow as the overload above, but without the isIndirect argument.
      System.IntPtr rc = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDocumentInformation_createObject__SWIG_1(QUALENIX.Kernel.TD_PDFToolkit.TD_PDF_PDFDocument.getCPtr(pDoc));
      if(_txt0 != null) {
        _txt0.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDocumentInformation>(typeof(TD_PDF_PDFDocumentInformation), rc, true));
        __ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDocumentInformation>(typeof(TD_PDF_PDFDocumentInformation), rc, false);
      }else{
        __ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFDocumentInformation>(typeof(TD_PDF_PDFDocumentInformation), rc, true);
      }
    
    }
    if (QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return __ret;
  }

  /// <summary>
  /// Declared with new rather than override, so it hides the base version and is chosen by static
  /// type; it asks native code for the class name of the object at ptr.
  /// </summary>
  protected static new string getRealClassName(System.IntPtr ptr) {
    string rc = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFDocumentInformation_getRealClassName(ptr);
    if (QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw QUALENIX.Kernel.TD_PDFToolkit.TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return rc;
  }

}}
