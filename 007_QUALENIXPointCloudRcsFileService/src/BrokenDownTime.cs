/*
 * Wraps a natively allocated broken-down time record behind a disposable .NET object, with one int
 * property for each native field, read and written through the RcsFileServices_GlobalsPINVOKE
 * accessors. Each wrapper holds a handle to the native object and a flag saying whether it owns
 * that memory. Dispose or the finalizer frees owned memory exactly once and zeroes the handle.
 * Every native call is followed by a check of SWIGPendingException, so an error raised on the
 * native side surfaces as a .NET exception on the calling thread.
 */
namespace QUALENIX.PointCloud.RcsFileServices {
using System;
using System.Runtime.InteropServices;

public class BrokenDownTime : global::System.IDisposable {
  /// <summary>
  /// Native pointer wrapped in a HandleRef so this object stays reachable while a native call uses
  /// the pointer; it becomes IntPtr.Zero after Dispose.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must free the native object; a wrapper built over memory owned
  /// elsewhere leaves it false and never deletes.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer without copying it; the caller chooses ownership through cMemoryOwn.
  /// </summary>
  internal BrokenDownTime(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than the
  /// C# side throwing NullReferenceException.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BrokenDownTime obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Safety net for wrappers that were never disposed; it runs the same release path with disposing
  /// set to false.
  /// </summary>
  ~BrokenDownTime() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native memory is already released, so the finalizer would have nothing left to do.
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock keeps an explicit Dispose and the finalizer from releasing at the same time; the
  /// disposing argument is not consulted, so both paths act identically.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before delete_tm so a repeated Dispose cannot free the same memory twice.
          swigCMemOwn = false;
          RcsFileServices_GlobalsPINVOKE.delete_tm(swigCPtr);
        }
        // The handle is zeroed even for non-owning wrappers, so later calls pass a null pointer
        // instead of a stale one.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each accessor makes the native call, then rethrows any exception the native side queued during
  /// it, before returning or completing the set.
  /// </summary>
  public int tm_sec {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_sec_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_sec_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_min {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_min_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_min_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_hour {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_hour_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_hour_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_mday {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_mday_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_mday_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Reads and writes the native mon field; the value passes through unchanged, with no offset
  /// added or removed.
  /// </summary>
  public int Month {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_mon_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_mon_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_year {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_year_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_year_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_wday {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_wday_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_wday_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Maps to the native yday field, passed through unchanged like the other properties.
  /// </summary>
  public int DayOfYear {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_yday_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_yday_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_isdst {
    set {
      RcsFileServices_GlobalsPINVOKE.tm_tm_isdst_set(swigCPtr, value);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = RcsFileServices_GlobalsPINVOKE.tm_tm_isdst_get(swigCPtr);
      if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native object and takes ownership of it, so Dispose will delete it; the
  /// pending-exception check catches a failure raised during allocation.
  /// </summary>
  public BrokenDownTime() : this(RcsFileServices_GlobalsPINVOKE.new_tm(), true) {
    if (RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Pending) throw RcsFileServices_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
