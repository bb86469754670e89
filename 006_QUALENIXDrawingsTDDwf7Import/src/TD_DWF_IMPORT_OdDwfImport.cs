namespace QUALENIX.Drawings.TD_Dwf7Import {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wrapper for the native DWF importer that createDwfImporter returns.
/// </summary>
public class TD_DWF_IMPORT_OdDwfImport : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public TD_DWF_IMPORT_OdDwfImport(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(TD_DWF_IMPORT_OdDwfImport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TD_DWF_IMPORT_OdDwfImport() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TD_Dwf7Import_GlobalsPINVOKE.delete_TD_DWF_IMPORT_OdDwfImport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_Dwf7Import_GlobalsPINVOKE.TD_DWF_IMPORT_OdDwfImport_getRealClassName(ptr);
    if (TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_Dwf7Import_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
