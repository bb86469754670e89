// Stand-in for the native SDK's interop services: names the one native stand-in library
// (stubs/qualenix-native, built as libqualenix_native.so) that every glue class imports from.
namespace QUALENIX.Kernel.Interop.Services {
  public static class NativeLibrary {
    public const string Name = "qualenix_native";
  }
}
