// Stand-in for the native SDK's managed root module: the native date and time that PDF dates are
// set from and read into.
namespace QUALENIX.Kernel.TD_RootIntegrated {
using System;
using System.Runtime.InteropServices;

public class OdTimeStamp : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public OdTimeStamp(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public OdTimeStamp() : this(TD_RootIntegrated_GlobalsPINVOKE.new_OdTimeStamp(), true) {
  }

  public static HandleRef getCPtr(OdTimeStamp obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OdTimeStamp() {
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
          TD_RootIntegrated_GlobalsPINVOKE.delete_OdTimeStamp(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void setDate(short month, short day, short year) {
    TD_RootIntegrated_GlobalsPINVOKE.OdTimeStamp_setDate(swigCPtr, month, day, year);
    if (TD_RootIntegrated_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_RootIntegrated_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void getDate(out short month, out short day, out short year) {
    TD_RootIntegrated_GlobalsPINVOKE.OdTimeStamp_getDate(swigCPtr, out month, out day, out year);
    if (TD_RootIntegrated_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_RootIntegrated_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setTime(short hour, short minute, short second, short millisecond) {
    TD_RootIntegrated_GlobalsPINVOKE.OdTimeStamp_setTime(swigCPtr, hour, minute, second, millisecond);
    if (TD_RootIntegrated_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_RootIntegrated_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
