// Stand-in for the native SDK's managed root module. Glue between the QUALENIX.Kernel.TD_RootIntegrated wrappers and the native library: the native entry points (imported from
// the stand-in libqualenix_native.so, see stubs/qualenix-native), the pending-exception holder the
// wrappers check after each call, and the upcasts. Generated together with the glue classes of 006-009.
namespace QUALENIX.Kernel.TD_RootIntegrated {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

internal class TD_RootIntegrated_GlobalsPINVOKE {
  /// <summary>Holds the exception a native call raised until the wrapper rethrows it.</summary>
  public class SWIGPendingException : QUALENIX.Kernel.TD_RootIntegrated.SWIGPendingException {
  }

  static TD_RootIntegrated_GlobalsPINVOKE() {
    QUALENIX.Kernel.TD_RootIntegrated.SWIGExceptionHelper.Register();
  }

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_delete_OdError")]
  public static extern void delete_OdError(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_delete_OdEdEmptyInput")]
  public static extern void delete_OdEdEmptyInput(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_OdEdEmptyInput_SWIGUpcast")]
  public static extern IntPtr OdEdEmptyInput_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_new_OdEdOtherInput")]
  public static extern IntPtr new_OdEdOtherInput(string jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_delete_OdEdOtherInput")]
  public static extern void delete_OdEdOtherInput(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_OdEdOtherInput_SWIGUpcast")]
  public static extern IntPtr OdEdOtherInput_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_new_OdTimeStamp")]
  public static extern IntPtr new_OdTimeStamp();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_delete_OdTimeStamp")]
  public static extern void delete_OdTimeStamp(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_OdTimeStamp_setDate")]
  public static extern void OdTimeStamp_setDate(HandleRef jarg1, short jarg2, short jarg3, short jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_OdTimeStamp_getDate")]
  public static extern void OdTimeStamp_getDate(HandleRef jarg1, out short jarg2, out short jarg3, out short jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_OdTimeStamp_setTime")]
  public static extern void OdTimeStamp_setTime(HandleRef jarg1, short jarg2, short jarg3, short jarg4, short jarg5);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_delete_OdUInt16Array")]
  public static extern void delete_OdUInt16Array(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_RootIntegrated_delete_OdInt16Array")]
  public static extern void delete_OdInt16Array(HandleRef jarg1);
}

}
