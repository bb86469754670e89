// Glue between the QUALENIX.Drawings.TD_Dwf7Import wrappers and the native library: the native entry points (imported from
// the stand-in libqualenix_native.so, see stubs/qualenix-native), the pending-exception holder the
// wrappers check after each call, and the upcasts. Generated from shared/gaps/006-009-pinvoke-signatures.tsv.
namespace QUALENIX.Drawings.TD_Dwf7Import {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

public class TD_Dwf7Import_GlobalsPINVOKE {
  /// <summary>Holds the exception a native call raised until the wrapper rethrows it.</summary>
  public class SWIGPendingException : QUALENIX.Kernel.TD_RootIntegrated.SWIGPendingException {
  }

  static TD_Dwf7Import_GlobalsPINVOKE() {
    QUALENIX.Kernel.TD_RootIntegrated.SWIGExceptionHelper.Register();
  }

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_HANDLEFORMAT_get")]
  public static extern string HANDLEFORMAT_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_ODCHAR_IS_INT16LE_get")]
  public static extern int ODCHAR_IS_INT16LE_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_OD_SIZEOF_INT_get")]
  public static extern int OD_SIZEOF_INT_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_OD_SIZEOF_LONG_get")]
  public static extern int OD_SIZEOF_LONG_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_OD_SIZEOF_PTR_get")]
  public static extern int OD_SIZEOF_PTR_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_PERCENT18LONG_get")]
  public static extern string PERCENT18LONG_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_PRIX64_get")]
  public static extern string PRIX64_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_PRId64_get")]
  public static extern string PRId64_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_PRIu64_get")]
  public static extern string PRIu64_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_PRIx64_get")]
  public static extern string PRIx64_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_UINT_MAX_get")]
  public static extern uint UINT_MAX_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_ULONG_MAX_get")]
  public static extern uint ULONG_MAX_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import__MSC_VER_get")]
  public static extern int _MSC_VER_get();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_createDwfImporter")]
  public static extern IntPtr createDwfImporter();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_throw_native_OdError__SWIG_0")]
  public static extern void throw_native_OdError__SWIG_0(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_throw_native_OdError__SWIG_1")]
  public static extern void throw_native_OdError__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_throw_native_OdError__SWIG_2")]
  public static extern void throw_native_OdError__SWIG_2(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_throw_native_exception_string")]
  public static extern void throw_native_exception_string(string jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_delete_TD_DWF_IMPORT_OdDwfImport")]
  public static extern void delete_TD_DWF_IMPORT_OdDwfImport(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_Dwf7Import_TD_DWF_IMPORT_OdDwfImport_getRealClassName")]
  public static extern string TD_DWF_IMPORT_OdDwfImport_getRealClassName(IntPtr jarg1);
}

}
