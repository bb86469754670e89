// Stand-in for the native SDK's managed root module: the helpers the wrappers call to wrap a
// native pointer and to pass arrays.
namespace QUALENIX.Kernel.TD_RootIntegrated {
using System;
using System.Reflection;
using System.Runtime.InteropServices;

public static class Helpers {
  /// <summary>
  /// Wraps cPtr in the most derived wrapper class the native side names for it (through the
  /// wrapper's protected static getRealClassName), as long as that class is a kind of type.
  /// A null pointer gives null. Without bOwn the wrapper does not own the object.
  /// </summary>
  public static T odCreateObjectInternal<T>(Type type, IntPtr cPtr, bool bOwn = false) where T : class {
    return (T)odrxCreateObjectInternalUniversal(type, cPtr, bOwn);
  }

  public static object odrxCreateObjectInternalUniversal(Type type, IntPtr cPtr, bool bOwn) {
    if (cPtr == IntPtr.Zero) return null;
    Type real = type;
    MethodInfo getName = type.GetMethod("getRealClassName", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, null, new[] { typeof(IntPtr) }, null);
    if (getName != null) {
      Type named = type.Assembly.GetType(type.Namespace + "." + (string)getName.Invoke(null, new object[] { cPtr }));
      if (named != null && type.IsAssignableFrom(named)) real = named;
    }
    return Activator.CreateInstance(real, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { cPtr, bOwn }, null);
  }

  /// <summary>Copies the array to unmanaged memory that the native call reads.</summary>
  public static IntPtr MarshalbyteFixedArray(byte[] values) {
    IntPtr p = Marshal.AllocHGlobal(values.Length);
    Marshal.Copy(values, 0, p, values.Length);
    return p;
  }

  public static IntPtr MarshaldoubleFixedArray(double[] values) {
    IntPtr p = Marshal.AllocHGlobal(values.Length * sizeof(double));
    Marshal.Copy(values, 0, p, values.Length);
    return p;
  }
}

}
