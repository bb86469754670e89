/*
 * Wraps a natively allocated time record and exposes each of its integer fields as a property
 * whose getter and setter call a matching entry point in TD_BrepBuilderFiller_GlobalsPINVOKE. The
 * public constructor allocates a new record and owns it, while the internal constructor adopts an
 * existing pointer with the ownership flag it is given. After every native call, the code checks
 * SWIGPendingException, so an error reported by the native side is thrown as a managed exception
 * from that property or constructor. Dispose or the finalizer frees the record only when this
 * wrapper owns it, and then clears the handle.
 */
namespace QUALENIX.Kernel.TD_BrepBuilderFiller {

using System;
using System.Runtime.InteropServices;

public class BrokenDownTime : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while its pointer is inside a native call, so the
  /// finalizer cannot free the record during that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag: true only when this wrapper must delete the native record itself.
  /// </summary>
  protected bool swigCMemOwn;

  internal BrokenDownTime(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass "no record" to native code without
  /// dereferencing null.
  /// </summary>
  internal static HandleRef getCPtr(BrokenDownTime obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Passes false because this path runs on the finalizer thread, where other managed objects may
  /// already be finalized.
  /// </summary>
  ~BrokenDownTime() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once the record has been released, the finalizer has nothing left to do, so it is skipped.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking serializes an explicit Dispose against a concurrent call, so the ownership check and
    // the delete happen together.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before delete_tm, so a repeated Dispose cannot free the same
          // record twice.
          swigCMemOwn = false;
          TD_BrepBuilderFiller_GlobalsPINVOKE.delete_tm(swigCPtr);
        }
        // The handle is zeroed for both owned and borrowed records, and the non-zero check above
        // then makes later Dispose calls no-ops.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int tm_sec {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_sec_set(swigCPtr, value);
      // The pending-exception check runs after the native write, so a failure surfaces here rather
      // than on a later, unrelated call.
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The value is read first and returned only if no native error is pending.
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_sec_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_min {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_min_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_min_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_hour {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_hour_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_hour_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_mday {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_mday_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_mday_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// This property reads and writes the native field through the tm_tm_mon_set and tm_tm_mon_get
  /// entry points.
  /// </summary>
  public int MonthIndex {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_mon_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_mon_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_year {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_year_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_year_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_wday {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_wday_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_wday_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// This property reads and writes the native field through the tm_tm_yday_set and tm_tm_yday_get
  /// entry points.
  /// </summary>
  public int DayOfYear {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_yday_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_yday_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int tm_isdst {
    set {
      TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_isdst_set(swigCPtr, value);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = TD_BrepBuilderFiller_GlobalsPINVOKE.tm_tm_isdst_get(swigCPtr);
      if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// new_tm runs before the body, and the chained constructor records ownership as true. If the
  /// exception check then throws, this wrapper already owns the pointer, so its finalizer still
  /// passes it to delete_tm.
  /// </summary>
  public BrokenDownTime() : this(TD_BrepBuilderFiller_GlobalsPINVOKE.new_tm(), true) {
    if (TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_BrepBuilderFiller_GlobalsPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
