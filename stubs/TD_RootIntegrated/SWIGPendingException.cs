// Stand-in for the native SDK's managed root module: the pending-exception holder the glue classes
// check after every native call, and the callbacks through which the native side sets it.
namespace QUALENIX.Kernel.TD_RootIntegrated {
using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

/// <summary>
/// Holds, per thread, the exception a native call raised; the wrappers test Pending right after the
/// call and throw what Retrieve returns.
/// </summary>
public class SWIGPendingException {
  [ThreadStatic]
  private static Exception pendingException = null;
  private static int numExceptionsPending = 0;
  private static object exceptionsLock = new object();

  public static bool Pending {
    get { return numExceptionsPending > 0 && pendingException != null; }
  }

  public static void Set(Exception e) {
    if (pendingException == null)
      lock (exceptionsLock) { numExceptionsPending++; }
    pendingException = e;
  }

  public static Exception Retrieve() {
    Exception e = null;
    if (numExceptionsPending > 0 && pendingException != null) {
      e = pendingException;
      pendingException = null;
      lock (exceptionsLock) { numExceptionsPending--; }
    }
    return e;
  }
}

/// <summary>
/// Registers, once, the delegates the native side calls to raise a managed exception.
/// </summary>
public static class SWIGExceptionHelper {
  public delegate void ExceptionDelegate(string message);

  static ExceptionDelegate applicationDelegate = message => SWIGPendingException.Set(new ApplicationException(message));
  static ExceptionDelegate argumentNullDelegate = message => SWIGPendingException.Set(new ArgumentNullException(null, message));
  static ExceptionDelegate argumentOutOfRangeDelegate = message => SWIGPendingException.Set(new ArgumentOutOfRangeException(null, message));

  [DllImport(NativeLibrary.Name, EntryPoint = "SWIGRegisterExceptionCallbacks_qualenix")]
  static extern void SWIGRegisterExceptionCallbacks(ExceptionDelegate applicationDelegate, ExceptionDelegate argumentNullDelegate, ExceptionDelegate argumentOutOfRangeDelegate);

  static SWIGExceptionHelper() {
    SWIGRegisterExceptionCallbacks(applicationDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
  }

  /// <summary>Called from each glue class's static constructor; the registration runs once.</summary>
  public static void Register() { }
}

}
