// Stand-in for the native SDK's managed root module: the 16-bit integer arrays the PDF font
// wrappers pass to native code.
namespace QUALENIX.Kernel.TD_RootIntegrated {
using System;
using System.Runtime.InteropServices;

/// <summary>Wraps a native array of unsigned 16-bit values; the PDF font calls read it on the native side.</summary>
public class OdUInt16Array : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public OdUInt16Array(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(OdUInt16Array obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OdUInt16Array() {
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
          TD_RootIntegrated_GlobalsPINVOKE.delete_OdUInt16Array(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

/// <summary>Wraps a native array of signed 16-bit values; the PDF font calls read it on the native side.</summary>
public class OdInt16Array : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public OdInt16Array(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(OdInt16Array obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OdInt16Array() {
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
          TD_RootIntegrated_GlobalsPINVOKE.delete_OdInt16Array(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

}
