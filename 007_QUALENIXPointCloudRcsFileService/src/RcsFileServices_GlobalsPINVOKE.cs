// Glue between the QUALENIX.PointCloud.RcsFileServices wrappers and the native library: the native entry points (imported from
// the stand-in libqualenix_native.so, see stubs/qualenix-native), the pending-exception holder the
// wrappers check after each call, and the upcasts. Generated from shared/gaps/006-009-pinvoke-signatures.tsv.
namespace QUALENIX.PointCloud.RcsFileServices {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

public class RcsFileServices_GlobalsPINVOKE {
  /// <summary>Holds the exception a native call raised until the wrapper rethrows it.</summary>
  public class SWIGPendingException : QUALENIX.Kernel.TD_RootIntegrated.SWIGPendingException {
  }

  static RcsFileServices_GlobalsPINVOKE() {
    QUALENIX.Kernel.TD_RootIntegrated.SWIGExceptionHelper.Register();
  }

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_delete_tm")]
  public static extern void delete_tm(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_new_tm")]
  public static extern IntPtr new_tm();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_hour_get")]
  public static extern int tm_tm_hour_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_hour_set")]
  public static extern void tm_tm_hour_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_isdst_get")]
  public static extern int tm_tm_isdst_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_isdst_set")]
  public static extern void tm_tm_isdst_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_mday_get")]
  public static extern int tm_tm_mday_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_mday_set")]
  public static extern void tm_tm_mday_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_min_get")]
  public static extern int tm_tm_min_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_min_set")]
  public static extern void tm_tm_min_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_mon_get")]
  public static extern int tm_tm_mon_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_mon_set")]
  public static extern void tm_tm_mon_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_sec_get")]
  public static extern int tm_tm_sec_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_sec_set")]
  public static extern void tm_tm_sec_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_wday_get")]
  public static extern int tm_tm_wday_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_wday_set")]
  public static extern void tm_tm_wday_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_yday_get")]
  public static extern int tm_tm_yday_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_yday_set")]
  public static extern void tm_tm_yday_set(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_year_get")]
  public static extern int tm_tm_year_get(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_RcsFileServices_tm_tm_year_set")]
  public static extern void tm_tm_year_set(HandleRef jarg1, int jarg2);
}

}
