// Glue between the QUALENIX.Kernel.TD_PDFToolkit wrappers and the native library: the native entry points (imported from
// the stand-in libqualenix_native.so, see stubs/qualenix-native), the pending-exception holder the
// wrappers check after each call, and the upcasts. Generated from shared/gaps/006-009-pinvoke-signatures.tsv.
namespace QUALENIX.Kernel.TD_PDFToolkit {

using System;
using System.Runtime.InteropServices;
using QUALENIX.Kernel.Interop.Services;

public class TD_PDFToolkit_GlobalsPINVOKE {
  /// <summary>Holds the exception a native call raised until the wrapper rethrows it.</summary>
  public class SWIGPendingException : QUALENIX.Kernel.TD_RootIntegrated.SWIGPendingException {
  }

  static TD_PDFToolkit_GlobalsPINVOKE() {
    QUALENIX.Kernel.TD_RootIntegrated.SWIGExceptionHelper.Register();
  }

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dActivationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dActivationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dActivationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dActivationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dActivationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_type")]
  public static extern int TD_PDF_PDF3dActivationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dAnimationStyleDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dAnimationStyleDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dAnimationStyleDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_type")]
  public static extern int TD_PDF_PDF3dAnimationStyleDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_type")]
  public static extern int TD_PDF_PDF3dAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dBackgroundDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dBackgroundDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dBackgroundDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dBackgroundDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dBackgroundDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_type")]
  public static extern int TD_PDF_PDF3dBackgroundDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_Export")]
  public static extern bool TD_PDF_PDF3dLightingSchemeDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dLightingSchemeDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dLightingSchemeDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_getSubtype")]
  public static extern int TD_PDF_PDF3dLightingSchemeDictionary_getSubtype(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dLightingSchemeDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_setSubtype")]
  public static extern void TD_PDF_PDF3dLightingSchemeDictionary_setSubtype(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_type")]
  public static extern int TD_PDF_PDF3dLightingSchemeDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dNodeDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dNodeDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dNodeDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dNodeDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dNodeDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_type")]
  public static extern int TD_PDF_PDF3dNodeDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_Export")]
  public static extern bool TD_PDF_PDF3dRenderModeDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dRenderModeDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dRenderModeDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_getSubtype")]
  public static extern int TD_PDF_PDF3dRenderModeDictionary_getSubtype(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dRenderModeDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_setSubtype")]
  public static extern void TD_PDF_PDF3dRenderModeDictionary_setSubtype(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_type")]
  public static extern int TD_PDF_PDF3dRenderModeDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dStreamDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dStreamDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dStreamDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dStreamDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dStreamDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_type")]
  public static extern int TD_PDF_PDF3dStreamDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dStream_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dStream_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_getData")]
  public static extern void TD_PDF_PDF3dStream_getData(HandleRef jarg1, string jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_getDictionary")]
  public static extern IntPtr TD_PDF_PDF3dStream_getDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_getRealClassName")]
  public static extern string TD_PDF_PDF3dStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_isKindOf")]
  public static extern bool TD_PDF_PDF3dStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_putData")]
  public static extern void TD_PDF_PDF3dStream_putData(HandleRef jarg1, string jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_type")]
  public static extern int TD_PDF_PDF3dStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_Export")]
  public static extern bool TD_PDF_PDF3dViewDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDF3dViewDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDF3dViewDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDF3dViewDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_getIN")]
  public static extern IntPtr TD_PDF_PDF3dViewDictionary_getIN(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_getRealClassName")]
  public static extern string TD_PDF_PDF3dViewDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_isKindOf")]
  public static extern bool TD_PDF_PDF3dViewDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_setIN")]
  public static extern void TD_PDF_PDF3dViewDictionary_setIN(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_type")]
  public static extern int TD_PDF_PDF3dViewDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFActionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFActionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFActionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFActionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFActionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_type")]
  public static extern int TD_PDF_PDFActionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFAnnotationFlags_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFAnnotationFlags_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFAnnotationFlags_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_getBit")]
  public static extern bool TD_PDF_PDFAnnotationFlags_getBit(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_getRealClassName")]
  public static extern string TD_PDF_PDFAnnotationFlags_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_isKindOf")]
  public static extern bool TD_PDF_PDFAnnotationFlags_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_setBit")]
  public static extern void TD_PDF_PDFAnnotationFlags_setBit(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_type")]
  public static extern int TD_PDF_PDFAnnotationFlags_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFAppearanceCharacteristicsDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFAppearanceCharacteristicsDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFAppearanceCharacteristicsDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_type")]
  public static extern int TD_PDF_PDFAppearanceCharacteristicsDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFAppearanceDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFAppearanceDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFAppearanceDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFAppearanceDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFAppearanceDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_type")]
  public static extern int TD_PDF_PDFAppearanceDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_Export")]
  public static extern bool TD_PDF_PDFArray_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFArray_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFArray_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFArray_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_getRealClassName")]
  public static extern string TD_PDF_PDFArray_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_isKindOf")]
  public static extern bool TD_PDF_PDFArray_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_push_bool")]
  public static extern void TD_PDF_PDFArray_push_bool(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_push_int")]
  public static extern void TD_PDF_PDFArray_push_int(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_push_number")]
  public static extern void TD_PDF_PDFArray_push_number(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFArray_type")]
  public static extern int TD_PDF_PDFArray_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseObject_isKindOf")]
  public static extern bool TD_PDF_PDFBaseObject_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseObject_type")]
  public static extern int TD_PDF_PDFBaseObject_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_Assign")]
  public static extern IntPtr TD_PDF_PDFBaseString_Assign(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_Export")]
  public static extern bool TD_PDF_PDFBaseString_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFBaseString_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_getRealClassName")]
  public static extern string TD_PDF_PDFBaseString_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_isKindOf")]
  public static extern bool TD_PDF_PDFBaseString_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_str__SWIG_0")]
  public static extern string TD_PDF_PDFBaseString_str__SWIG_0(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_type")]
  public static extern int TD_PDF_PDFBaseString_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_Export")]
  public static extern bool TD_PDF_PDFBoolean_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFBoolean_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFBoolean_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFBoolean_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_createObject__SWIG_2")]
  public static extern IntPtr TD_PDF_PDFBoolean_createObject__SWIG_2(HandleRef jarg1, bool jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_getBool")]
  public static extern bool TD_PDF_PDFBoolean_getBool(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_getRealClassName")]
  public static extern string TD_PDF_PDFBoolean_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_isKindOf")]
  public static extern bool TD_PDF_PDFBoolean_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_setBool")]
  public static extern void TD_PDF_PDFBoolean_setBool(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_type")]
  public static extern int TD_PDF_PDFBoolean_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFBorderStyleDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFBorderStyleDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFBorderStyleDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_type")]
  public static extern int TD_PDF_PDFBorderStyleDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCCITTFaxDecodeParameters_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCCITTFaxDecodeParameters_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCCITTFaxDecodeParameters_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_getRealClassName")]
  public static extern string TD_PDF_PDFCCITTFaxDecodeParameters_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_isKindOf")]
  public static extern bool TD_PDF_PDFCCITTFaxDecodeParameters_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_type")]
  public static extern int TD_PDF_PDFCCITTFaxDecodeParameters_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCIDFont0_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCIDFont0_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCIDFont0_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_getRealClassName")]
  public static extern string TD_PDF_PDFCIDFont0_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_isKindOf")]
  public static extern bool TD_PDF_PDFCIDFont0_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_truncateFont__SWIG_0")]
  public static extern bool TD_PDF_PDFCIDFont0_truncateFont__SWIG_0(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_truncateFont__SWIG_1")]
  public static extern bool TD_PDF_PDFCIDFont0_truncateFont__SWIG_1(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_type")]
  public static extern int TD_PDF_PDFCIDFont0_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCIDFont2_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCIDFont2_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCIDFont2_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_getRealClassName")]
  public static extern string TD_PDF_PDFCIDFont2_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_isKindOf")]
  public static extern bool TD_PDF_PDFCIDFont2_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_truncateFont__SWIG_0")]
  public static extern bool TD_PDF_PDFCIDFont2_truncateFont__SWIG_0(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_truncateFont__SWIG_1")]
  public static extern bool TD_PDF_PDFCIDFont2_truncateFont__SWIG_1(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4, bool jarg5);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_truncateFont__SWIG_2")]
  public static extern bool TD_PDF_PDFCIDFont2_truncateFont__SWIG_2(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_type")]
  public static extern int TD_PDF_PDFCIDFont2_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_FillWidthsArray")]
  public static extern void TD_PDF_PDFCIDFontWidthsArray_FillWidthsArray(HandleRef jarg1, IntPtr jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCIDFontWidthsArray_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_getRealClassName")]
  public static extern string TD_PDF_PDFCIDFontWidthsArray_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_isKindOf")]
  public static extern bool TD_PDF_PDFCIDFontWidthsArray_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_0")]
  public static extern bool TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_0(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_1")]
  public static extern bool TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_1(HandleRef jarg1, IntPtr jarg2, out uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_type")]
  public static extern int TD_PDF_PDFCIDFontWidthsArray_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCIDFont_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_getRealClassName")]
  public static extern string TD_PDF_PDFCIDFont_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_isKindOf")]
  public static extern bool TD_PDF_PDFCIDFont_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_truncateFont")]
  public static extern bool TD_PDF_PDFCIDFont_truncateFont(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_type")]
  public static extern int TD_PDF_PDFCIDFont_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCIDSystemInfo_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCIDSystemInfo_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCIDSystemInfo_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_getRealClassName")]
  public static extern string TD_PDF_PDFCIDSystemInfo_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_isKindOf")]
  public static extern bool TD_PDF_PDFCIDSystemInfo_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_type")]
  public static extern int TD_PDF_PDFCIDSystemInfo_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCMapDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCMapDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCMapDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCMapDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCMapDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_type")]
  public static extern int TD_PDF_PDFCMapDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCMap_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCMap_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCMap_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_getRealClassName")]
  public static extern string TD_PDF_PDFCMap_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_isKindOf")]
  public static extern bool TD_PDF_PDFCMap_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_type")]
  public static extern int TD_PDF_PDFCMap_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCatalogDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCatalogDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCatalogDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCatalogDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCatalogDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_type")]
  public static extern int TD_PDF_PDFCatalogDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCharProcDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_addChar")]
  public static extern string TD_PDF_PDFCharProcDictionary_addChar(HandleRef jarg1, ushort jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCharProcDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCharProcDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCharProcDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCharProcDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_type")]
  public static extern int TD_PDF_PDFCharProcDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionColorsDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionColorsDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionColorsDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_type")]
  public static extern int TD_PDF_PDFCollectionColorsDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_type")]
  public static extern int TD_PDF_PDFCollectionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionFieldDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionFieldDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionFieldDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_type")]
  public static extern int TD_PDF_PDFCollectionFieldDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionFoldersDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionFoldersDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionFoldersDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_type")]
  public static extern int TD_PDF_PDFCollectionFoldersDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionSchemaDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_getDefBase")]
  public static extern string TD_PDF_PDFCollectionSchemaDictionary_getDefBase(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionSchemaDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionSchemaDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_type")]
  public static extern int TD_PDF_PDFCollectionSchemaDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionSortDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionSortDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionSortDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_type")]
  public static extern int TD_PDF_PDFCollectionSortDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFCollectionSplitDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFCollectionSplitDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFCollectionSplitDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_type")]
  public static extern int TD_PDF_PDFCollectionSplitDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddColorIndexRangeMask")]
  public static extern void TD_PDF_PDFColorKeyMaskArray_AddColorIndexRangeMask(HandleRef jarg1, byte jarg2, byte jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddColorRangeMask")]
  public static extern void TD_PDF_PDFColorKeyMaskArray_AddColorRangeMask(HandleRef jarg1, byte jarg2, byte jarg3, byte jarg4, byte jarg5, byte jarg6, byte jarg7);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddSingleColorIndexMask")]
  public static extern void TD_PDF_PDFColorKeyMaskArray_AddSingleColorIndexMask(HandleRef jarg1, byte jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddSingleColorMask")]
  public static extern void TD_PDF_PDFColorKeyMaskArray_AddSingleColorMask(HandleRef jarg1, byte jarg2, byte jarg3, byte jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFColorKeyMaskArray_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_getRealClassName")]
  public static extern string TD_PDF_PDFColorKeyMaskArray_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_isKindOf")]
  public static extern bool TD_PDF_PDFColorKeyMaskArray_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_type")]
  public static extern int TD_PDF_PDFColorKeyMaskArray_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFColorSpaceSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_getDefBase")]
  public static extern string TD_PDF_PDFColorSpaceSubDictionary_getDefBase(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFColorSpaceSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFColorSpaceSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_type")]
  public static extern int TD_PDF_PDFColorSpaceSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDCTDecodeParameters_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_getRealClassName")]
  public static extern string TD_PDF_PDFDCTDecodeParameters_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_isKindOf")]
  public static extern bool TD_PDF_PDFDCTDecodeParameters_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_type")]
  public static extern int TD_PDF_PDFDCTDecodeParameters_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_Export")]
  public static extern bool TD_PDF_PDFDate_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDate_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFDate_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFDate_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_get")]
  public static extern void TD_PDF_PDFDate_get(HandleRef jarg1, HandleRef jarg2, out sbyte jarg3, out sbyte jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_getRealClassName")]
  public static extern string TD_PDF_PDFDate_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_isKindOf")]
  public static extern bool TD_PDF_PDFDate_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_isOffset2LocalDateValid")]
  public static extern bool TD_PDF_PDFDate_isOffset2LocalDateValid(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_setOffset2Unknown")]
  public static extern void TD_PDF_PDFDate_setOffset2Unknown(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_set__SWIG_0")]
  public static extern bool TD_PDF_PDFDate_set__SWIG_0(HandleRef jarg1, HandleRef jarg2, sbyte jarg3, sbyte jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_set__SWIG_1")]
  public static extern bool TD_PDF_PDFDate_set__SWIG_1(HandleRef jarg1, HandleRef jarg2, sbyte jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_set__SWIG_2")]
  public static extern bool TD_PDF_PDFDate_set__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_toString__SWIG_0")]
  public static extern string TD_PDF_PDFDate_toString__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_toString__SWIG_1")]
  public static extern string TD_PDF_PDFDate_toString__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDate_type")]
  public static extern int TD_PDF_PDFDate_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDecodeParametersDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFDecodeParametersDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFDecodeParametersDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_type")]
  public static extern int TD_PDF_PDFDecodeParametersDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_Export")]
  public static extern bool TD_PDF_PDFDeviceGrayColorSpace_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDeviceGrayColorSpace_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_getRealClassName")]
  public static extern string TD_PDF_PDFDeviceGrayColorSpace_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_isKindOf")]
  public static extern bool TD_PDF_PDFDeviceGrayColorSpace_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_type")]
  public static extern int TD_PDF_PDFDeviceGrayColorSpace_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDifferencesArray_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_add")]
  public static extern bool TD_PDF_PDFDifferencesArray_add(HandleRef jarg1, ushort jarg2, string jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFDifferencesArray_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFDifferencesArray_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_getRealClassName")]
  public static extern string TD_PDF_PDFDifferencesArray_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_isKindOf")]
  public static extern bool TD_PDF_PDFDifferencesArray_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_type")]
  public static extern int TD_PDF_PDFDifferencesArray_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDocumentInformation_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFDocumentInformation_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFDocumentInformation_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_getRealClassName")]
  public static extern string TD_PDF_PDFDocumentInformation_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_isKindOf")]
  public static extern bool TD_PDF_PDFDocumentInformation_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_type")]
  public static extern int TD_PDF_PDFDocumentInformation_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileParamsDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileParamsDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileParamsDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFEmbeddedFileParamsDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFEmbeddedFileParamsDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_type")]
  public static extern int TD_PDF_PDFEmbeddedFileParamsDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStreamDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStreamDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStreamDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFEmbeddedFileStreamDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFEmbeddedFileStreamDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_type")]
  public static extern int TD_PDF_PDFEmbeddedFileStreamDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_Export")]
  public static extern bool TD_PDF_PDFEmbeddedFileStream_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStream_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStream_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_getData")]
  public static extern void TD_PDF_PDFEmbeddedFileStream_getData(HandleRef jarg1, string jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_getDictionary")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFileStream_getDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_getRealClassName")]
  public static extern string TD_PDF_PDFEmbeddedFileStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_isKindOf")]
  public static extern bool TD_PDF_PDFEmbeddedFileStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_putData")]
  public static extern void TD_PDF_PDFEmbeddedFileStream_putData(HandleRef jarg1, string jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_type")]
  public static extern int TD_PDF_PDFEmbeddedFileStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFontStreamDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFontStreamDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFEmbeddedFontStreamDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFEmbeddedFontStreamDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFEmbeddedFontStreamDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_type")]
  public static extern int TD_PDF_PDFEmbeddedFontStreamDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFEncodingDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFEncodingDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFEncodingDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFEncodingDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFEncodingDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_type")]
  public static extern int TD_PDF_PDFEncodingDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFExtGStateSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_getDefBase")]
  public static extern string TD_PDF_PDFExtGStateSubDictionary_getDefBase(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFExtGStateSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFExtGStateSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_type")]
  public static extern int TD_PDF_PDFExtGStateSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldBtnDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldBtnDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldBtnDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_type")]
  public static extern int TD_PDF_PDFFieldBtnDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldCheckBoxDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldCheckBoxDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldCheckBoxDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_type")]
  public static extern int TD_PDF_PDFFieldCheckBoxDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldChoiceDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldChoiceDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldChoiceDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_type")]
  public static extern int TD_PDF_PDFFieldChoiceDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldComboBoxDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldComboBoxDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldComboBoxDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_type")]
  public static extern int TD_PDF_PDFFieldComboBoxDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_type")]
  public static extern int TD_PDF_PDFFieldDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldFlags_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFieldFlags_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFieldFlags_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_getBit")]
  public static extern bool TD_PDF_PDFFieldFlags_getBit(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_getRealClassName")]
  public static extern string TD_PDF_PDFFieldFlags_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_isKindOf")]
  public static extern bool TD_PDF_PDFFieldFlags_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_setBit")]
  public static extern void TD_PDF_PDFFieldFlags_setBit(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_type")]
  public static extern int TD_PDF_PDFFieldFlags_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldListBoxDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldListBoxDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldListBoxDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_type")]
  public static extern int TD_PDF_PDFFieldListBoxDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldRadioBtnDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldRadioBtnDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldRadioBtnDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_type")]
  public static extern int TD_PDF_PDFFieldRadioBtnDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldSignDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldSignDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldSignDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_type")]
  public static extern int TD_PDF_PDFFieldSignDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFieldTextDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFieldTextDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFieldTextDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_type")]
  public static extern int TD_PDF_PDFFieldTextDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFileSpecificationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFileSpecificationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFileSpecificationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_type")]
  public static extern int TD_PDF_PDFFileSpecificationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFixedPrintDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFixedPrintDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFixedPrintDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_type")]
  public static extern int TD_PDF_PDFFixedPrintDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFlateDecodeParameters_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_getRealClassName")]
  public static extern string TD_PDF_PDFFlateDecodeParameters_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_isKindOf")]
  public static extern bool TD_PDF_PDFFlateDecodeParameters_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_type")]
  public static extern int TD_PDF_PDFFlateDecodeParameters_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontDescriptor4CIDFont_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_getRealClassName")]
  public static extern string TD_PDF_PDFFontDescriptor4CIDFont_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_isKindOf")]
  public static extern bool TD_PDF_PDFFontDescriptor4CIDFont_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_truncateFont")]
  public static extern bool TD_PDF_PDFFontDescriptor4CIDFont_truncateFont(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_type")]
  public static extern int TD_PDF_PDFFontDescriptor4CIDFont_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontDescriptorFlags_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_getBit")]
  public static extern bool TD_PDF_PDFFontDescriptorFlags_getBit(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_getRealClassName")]
  public static extern string TD_PDF_PDFFontDescriptorFlags_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_isKindOf")]
  public static extern bool TD_PDF_PDFFontDescriptorFlags_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_setBit")]
  public static extern void TD_PDF_PDFFontDescriptorFlags_setBit(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_type")]
  public static extern int TD_PDF_PDFFontDescriptorFlags_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontDescriptor_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontDescriptor_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontDescriptor_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_getRealClassName")]
  public static extern string TD_PDF_PDFFontDescriptor_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_isKindOf")]
  public static extern bool TD_PDF_PDFFontDescriptor_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_type")]
  public static extern int TD_PDF_PDFFontDescriptor_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontFileStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontFileStream_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontFileStream_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_getData")]
  public static extern void TD_PDF_PDFFontFileStream_getData(HandleRef jarg1, string jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_getFontFileName")]
  public static extern string TD_PDF_PDFFontFileStream_getFontFileName(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_getRealClassName")]
  public static extern string TD_PDF_PDFFontFileStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_isKindOf")]
  public static extern bool TD_PDF_PDFFontFileStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_putData")]
  public static extern void TD_PDF_PDFFontFileStream_putData(HandleRef jarg1, string jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_setFontFileName")]
  public static extern void TD_PDF_PDFFontFileStream_setFontFileName(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_type")]
  public static extern int TD_PDF_PDFFontFileStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontMatrix_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontMatrix_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontMatrix_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_get")]
  public static extern void TD_PDF_PDFFontMatrix_get(HandleRef jarg1, out double jarg2, out double jarg3, out double jarg4, out double jarg5, out double jarg6, out double jarg7);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_getRealClassName")]
  public static extern string TD_PDF_PDFFontMatrix_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_isKindOf")]
  public static extern bool TD_PDF_PDFFontMatrix_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_set")]
  public static extern void TD_PDF_PDFFontMatrix_set(HandleRef jarg1, double jarg2, double jarg3, double jarg4, double jarg5, double jarg6, double jarg7);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_type")]
  public static extern int TD_PDF_PDFFontMatrix_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFFontSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_hasFont")]
  public static extern IntPtr TD_PDF_PDFFontSubDictionary_hasFont(HandleRef jarg1, string jarg2, HandleRef jarg3, string jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFFontSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_type")]
  public static extern int TD_PDF_PDFFontSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_0")]
  public static extern void TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_0(HandleRef jarg1, IntPtr jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_1")]
  public static extern void TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_1(HandleRef jarg1, int jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFontWidthsArray_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFFontWidthsArray_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFFontWidthsArray_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_getRealClassName")]
  public static extern string TD_PDF_PDFFontWidthsArray_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_isKindOf")]
  public static extern bool TD_PDF_PDFFontWidthsArray_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_type")]
  public static extern int TD_PDF_PDFFontWidthsArray_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFGoTo3DViewActionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFGoTo3DViewActionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFGoTo3DViewActionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_type")]
  public static extern int TD_PDF_PDFGoTo3DViewActionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFGoToActionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFGoToActionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFGoToActionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFGoToActionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFGoToActionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_type")]
  public static extern int TD_PDF_PDFGoToActionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFICCBasedStreamDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFICCBasedStreamDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFICCBasedStreamDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_type")]
  public static extern int TD_PDF_PDFICCBasedStreamDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_Export")]
  public static extern bool TD_PDF_PDFICCBasedStream_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFICCBasedStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFICCBasedStream_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFICCBasedStream_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_getDictionary")]
  public static extern IntPtr TD_PDF_PDFICCBasedStream_getDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_getRealClassName")]
  public static extern string TD_PDF_PDFICCBasedStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_isKindOf")]
  public static extern bool TD_PDF_PDFICCBasedStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_type")]
  public static extern int TD_PDF_PDFICCBasedStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFImageDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFImageDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFImageDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFImageDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFImageDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_type")]
  public static extern int TD_PDF_PDFImageDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFIndexedRGBColorSpace_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_getRealClassName")]
  public static extern string TD_PDF_PDFIndexedRGBColorSpace_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_isKindOf")]
  public static extern bool TD_PDF_PDFIndexedRGBColorSpace_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_type")]
  public static extern int TD_PDF_PDFIndexedRGBColorSpace_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_Export")]
  public static extern bool TD_PDF_PDFInteger_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFInteger_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFInteger_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFInteger_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_2")]
  public static extern IntPtr TD_PDF_PDFInteger_createObject__SWIG_2(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_3")]
  public static extern IntPtr TD_PDF_PDFInteger_createObject__SWIG_3(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_getInt32")]
  public static extern int TD_PDF_PDFInteger_getInt32(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_getRealClassName")]
  public static extern string TD_PDF_PDFInteger_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_isKindOf")]
  public static extern bool TD_PDF_PDFInteger_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_setInt32")]
  public static extern void TD_PDF_PDFInteger_setInt32(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_type")]
  public static extern int TD_PDF_PDFInteger_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFInteractiveFormDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFInteractiveFormDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFInteractiveFormDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_type")]
  public static extern int TD_PDF_PDFInteractiveFormDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFJavaScriptActionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFJavaScriptActionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFJavaScriptActionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_type")]
  public static extern int TD_PDF_PDFJavaScriptActionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFLinkAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFLinkAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFLinkAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFLinkAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_Export")]
  public static extern bool TD_PDF_PDFLiteralString_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFLiteralString_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFLiteralString_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFLiteralString_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_2")]
  public static extern IntPtr TD_PDF_PDFLiteralString_createObject__SWIG_2(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_3")]
  public static extern IntPtr TD_PDF_PDFLiteralString_createObject__SWIG_3(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_getRealClassName")]
  public static extern string TD_PDF_PDFLiteralString_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_isKindOf")]
  public static extern bool TD_PDF_PDFLiteralString_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_type")]
  public static extern int TD_PDF_PDFLiteralString_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFMarkupAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFMarkupAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFMarkupAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFMarkupAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFMeasureDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFMeasureDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFMeasureDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFMeasureDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFMeasureDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_type")]
  public static extern int TD_PDF_PDFMeasureDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFMemoryStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_createObject")]
  public static extern IntPtr TD_PDF_PDFMemoryStream_createObject();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_getRealClassName")]
  public static extern string TD_PDF_PDFMemoryStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_isKindOf")]
  public static extern bool TD_PDF_PDFMemoryStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_type")]
  public static extern int TD_PDF_PDFMemoryStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFMetadataStreamDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFMetadataStreamDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFMetadataStreamDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_type")]
  public static extern int TD_PDF_PDFMetadataStreamDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFNameTreeNodeDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFNameTreeNodeDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_type")]
  public static extern int TD_PDF_PDFNameTreeNodeDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_Export")]
  public static extern bool TD_PDF_PDFNameTreeNodeNamesElement_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_2")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_2(HandleRef jarg1, string jarg2, HandleRef jarg3, bool jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_3")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_3(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_getObject")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_getObject(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_getRealClassName")]
  public static extern string TD_PDF_PDFNameTreeNodeNamesElement_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_isKindOf")]
  public static extern bool TD_PDF_PDFNameTreeNodeNamesElement_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_name__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNameTreeNodeNamesElement_name__SWIG_0(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_type")]
  public static extern int TD_PDF_PDFNameTreeNodeNamesElement_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_Assign")]
  public static extern IntPtr TD_PDF_PDFName_Assign(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_Export")]
  public static extern bool TD_PDF_PDFName_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFName_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFName_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFName_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_2")]
  public static extern IntPtr TD_PDF_PDFName_createObject__SWIG_2(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_3")]
  public static extern IntPtr TD_PDF_PDFName_createObject__SWIG_3(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_getRealClassName")]
  public static extern string TD_PDF_PDFName_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_isKindOf")]
  public static extern bool TD_PDF_PDFName_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_setAsUnicodeString")]
  public static extern void TD_PDF_PDFName_setAsUnicodeString(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFName_type")]
  public static extern int TD_PDF_PDFName_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNamesDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNamesDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNamesDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFNamesDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFNamesDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_type")]
  public static extern int TD_PDF_PDFNamesDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_Export")]
  public static extern bool TD_PDF_PDFNullObject_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNullObject_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNullObject_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNullObject_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_getRealClassName")]
  public static extern string TD_PDF_PDFNullObject_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_isKindOf")]
  public static extern bool TD_PDF_PDFNullObject_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_type")]
  public static extern int TD_PDF_PDFNullObject_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNumberFormatDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFNumberFormatDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFNumberFormatDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_type")]
  public static extern int TD_PDF_PDFNumberFormatDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNumberTreeNodeDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFNumberTreeNodeDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFNumberTreeNodeDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_type")]
  public static extern int TD_PDF_PDFNumberTreeNodeDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_Export")]
  public static extern bool TD_PDF_PDFNumber_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFNumber_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFNumber_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFNumber_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_2")]
  public static extern IntPtr TD_PDF_PDFNumber_createObject__SWIG_2(HandleRef jarg1, double jarg2, bool jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_3")]
  public static extern IntPtr TD_PDF_PDFNumber_createObject__SWIG_3(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_getDouble")]
  public static extern double TD_PDF_PDFNumber_getDouble(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_getRealClassName")]
  public static extern string TD_PDF_PDFNumber_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_isKindOf")]
  public static extern bool TD_PDF_PDFNumber_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_setDouble")]
  public static extern void TD_PDF_PDFNumber_setDouble(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_type")]
  public static extern int TD_PDF_PDFNumber_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFOCGroupDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFOCGroupDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFOCGroupDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFOCGroupDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFOCGroupDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_type")]
  public static extern int TD_PDF_PDFOCGroupDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFOCPropertiesDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFOCPropertiesDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFOCPropertiesDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_type")]
  public static extern int TD_PDF_PDFOCPropertiesDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFOutlineDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFOutlineDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFOutlineDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFOutlineDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFOutlineDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_type")]
  public static extern int TD_PDF_PDFOutlineDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_AddOutlineItem")]
  public static extern void TD_PDF_PDFOutlineItemDictionary_AddOutlineItem(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_Export")]
  public static extern bool TD_PDF_PDFOutlineItemDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFOutlineItemDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFOutlineItemDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFOutlineItemDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_type")]
  public static extern int TD_PDF_PDFOutlineItemDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_Export")]
  public static extern bool TD_PDF_PDFOutputIntentsDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFOutputIntentsDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFOutputIntentsDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFOutputIntentsDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_type")]
  public static extern int TD_PDF_PDFOutputIntentsDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_Export")]
  public static extern bool TD_PDF_PDFPageDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFPageDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFPageDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFPageDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_getParent")]
  public static extern IntPtr TD_PDF_PDFPageDictionary_getParent(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFPageDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFPageDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_setParent")]
  public static extern void TD_PDF_PDFPageDictionary_setParent(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_type")]
  public static extern int TD_PDF_PDFPageDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFPageLabelDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFPageLabelDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFPageLabelDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFPageLabelDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFPageLabelDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_type")]
  public static extern int TD_PDF_PDFPageLabelDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_0")]
  public static extern void TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_1")]
  public static extern void TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_Export")]
  public static extern bool TD_PDF_PDFPageNodeDictionary_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFPageNodeDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFPageNodeDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFPageNodeDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_getParent")]
  public static extern IntPtr TD_PDF_PDFPageNodeDictionary_getParent(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFPageNodeDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFPageNodeDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_setParent")]
  public static extern void TD_PDF_PDFPageNodeDictionary_setParent(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_type")]
  public static extern int TD_PDF_PDFPageNodeDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFPopupAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFPopupAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFPopupAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFPopupAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFProjectionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFProjectionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFProjectionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFProjectionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFProjectionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_type")]
  public static extern int TD_PDF_PDFProjectionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFPropertiesSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_getDefBase")]
  public static extern string TD_PDF_PDFPropertiesSubDictionary_getDefBase(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFPropertiesSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFPropertiesSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_type")]
  public static extern int TD_PDF_PDFPropertiesSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFRGBStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_addRGB__SWIG_0")]
  public static extern void TD_PDF_PDFRGBStream_addRGB__SWIG_0(HandleRef jarg1, IntPtr jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_addRGB__SWIG_1")]
  public static extern void TD_PDF_PDFRGBStream_addRGB__SWIG_1(HandleRef jarg1, byte jarg2, byte jarg3, byte jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFRGBStream_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFRGBStream_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_getRealClassName")]
  public static extern string TD_PDF_PDFRGBStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_isKindOf")]
  public static extern bool TD_PDF_PDFRGBStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_type")]
  public static extern int TD_PDF_PDFRGBStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFResourceDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFResourceDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFResourceDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFResourceDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFResourceDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_type")]
  public static extern int TD_PDF_PDFResourceDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFShadingDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFShadingDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFShadingDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_type")]
  public static extern int TD_PDF_PDFShadingDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFShadingPattern_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFShadingPattern_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFShadingPattern_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_getRealClassName")]
  public static extern string TD_PDF_PDFShadingPattern_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_isKindOf")]
  public static extern bool TD_PDF_PDFShadingPattern_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_type")]
  public static extern int TD_PDF_PDFShadingPattern_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFShadingSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFShadingSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFShadingSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_getDefBase")]
  public static extern string TD_PDF_PDFShadingSubDictionary_getDefBase(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFShadingSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFShadingSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_type")]
  public static extern int TD_PDF_PDFShadingSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFSquareAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFSquareAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFSquareAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFSquareAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFStateAppearanceSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFStateAppearanceSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFStateAppearanceSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_type")]
  public static extern int TD_PDF_PDFStateAppearanceSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_AddItem")]
  public static extern bool TD_PDF_PDFSubDictionary_AddItem(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_AddUniqueProperty")]
  public static extern IntPtr TD_PDF_PDFSubDictionary_AddUniqueProperty(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_FindByValue")]
  public static extern IntPtr TD_PDF_PDFSubDictionary_FindByValue(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFSubDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_addItem")]
  public static extern bool TD_PDF_PDFSubDictionary_addItem(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFSubDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFSubDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_getDefBase")]
  public static extern string TD_PDF_PDFSubDictionary_getDefBase(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFSubDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFSubDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_type")]
  public static extern int TD_PDF_PDFSubDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFTempFileStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_createObject")]
  public static extern IntPtr TD_PDF_PDFTempFileStream_createObject(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_getRealClassName")]
  public static extern string TD_PDF_PDFTempFileStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_isKindOf")]
  public static extern bool TD_PDF_PDFTempFileStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_putByte")]
  public static extern void TD_PDF_PDFTempFileStream_putByte(HandleRef jarg1, byte jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_putBytes")]
  public static extern void TD_PDF_PDFTempFileStream_putBytes(HandleRef jarg1, IntPtr jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_type")]
  public static extern int TD_PDF_PDFTempFileStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFTextAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFTextAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFTextAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFTextAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFTilingPatternDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFTilingPatternDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFTilingPatternDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_type")]
  public static extern int TD_PDF_PDFTilingPatternDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFTilingPattern_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFTilingPattern_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFTilingPattern_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_dictionary")]
  public static extern IntPtr TD_PDF_PDFTilingPattern_dictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_expandMaxLw")]
  public static extern void TD_PDF_PDFTilingPattern_expandMaxLw(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_getMaxLw")]
  public static extern double TD_PDF_PDFTilingPattern_getMaxLw(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_getRealClassName")]
  public static extern string TD_PDF_PDFTilingPattern_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_isKindOf")]
  public static extern bool TD_PDF_PDFTilingPattern_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_setTraits")]
  public static extern void TD_PDF_PDFTilingPattern_setTraits(HandleRef jarg1, double jarg2, uint jarg3, uint jarg4, ushort jarg5, ushort jarg6, int jarg7, int jarg8);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_type")]
  public static extern int TD_PDF_PDFTilingPattern_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_w")]
  public static extern void TD_PDF_PDFTilingPattern_w(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFToUnicodeCMap_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFToUnicodeCMap_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFToUnicodeCMap_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_fillStream")]
  public static extern int TD_PDF_PDFToUnicodeCMap_fillStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_getRealClassName")]
  public static extern string TD_PDF_PDFToUnicodeCMap_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_isKindOf")]
  public static extern bool TD_PDF_PDFToUnicodeCMap_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_type")]
  public static extern int TD_PDF_PDFToUnicodeCMap_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFTriggerEventsDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFTriggerEventsDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFTriggerEventsDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_type")]
  public static extern int TD_PDF_PDFTriggerEventsDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFType0Font_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFType0Font_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFType0Font_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_getRealClassName")]
  public static extern string TD_PDF_PDFType0Font_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_isKindOf")]
  public static extern bool TD_PDF_PDFType0Font_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_truncateFont__SWIG_0")]
  public static extern bool TD_PDF_PDFType0Font_truncateFont__SWIG_0(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_truncateFont__SWIG_1")]
  public static extern bool TD_PDF_PDFType0Font_truncateFont__SWIG_1(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4, bool jarg5);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_truncateFont__SWIG_2")]
  public static extern bool TD_PDF_PDFType0Font_truncateFont__SWIG_2(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_type")]
  public static extern int TD_PDF_PDFType0Font_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFType3Font_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFType3Font_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFType3Font_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_getLineWeigth")]
  public static extern double TD_PDF_PDFType3Font_getLineWeigth(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_getRealClassName")]
  public static extern string TD_PDF_PDFType3Font_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_getScale")]
  public static extern double TD_PDF_PDFType3Font_getScale(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_isKindOf")]
  public static extern bool TD_PDF_PDFType3Font_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_setLineWeigth")]
  public static extern void TD_PDF_PDFType3Font_setLineWeigth(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_setScale")]
  public static extern void TD_PDF_PDFType3Font_setScale(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_type")]
  public static extern int TD_PDF_PDFType3Font_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFURIActionDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFURIActionDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFURIActionDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFURIActionDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFURIActionDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_type")]
  public static extern int TD_PDF_PDFURIActionDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFUnicodeTextStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_addString")]
  public static extern void TD_PDF_PDFUnicodeTextStream_addString(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFUnicodeTextStream_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFUnicodeTextStream_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_getRealClassName")]
  public static extern string TD_PDF_PDFUnicodeTextStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_isKindOf")]
  public static extern bool TD_PDF_PDFUnicodeTextStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_type")]
  public static extern int TD_PDF_PDFUnicodeTextStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFViewportDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFViewportDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFViewportDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFViewportDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFViewportDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_type")]
  public static extern int TD_PDF_PDFViewportDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFWatermarkAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFWatermarkAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFWatermarkAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFWatermarkAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFWidgetAnnotationDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFWidgetAnnotationDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFWidgetAnnotationDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_type")]
  public static extern int TD_PDF_PDFWidgetAnnotationDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFXObjectDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFXObjectDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFXObjectDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_type")]
  public static extern int TD_PDF_PDFXObjectDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFXObjectFormDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFXObjectFormDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFXObjectFormDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_type")]
  public static extern int TD_PDF_PDFXObjectFormDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFXObjectForm_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PDFXObjectForm_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PDFXObjectForm_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_dictionary")]
  public static extern IntPtr TD_PDF_PDFXObjectForm_dictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_expandMaxLw")]
  public static extern void TD_PDF_PDFXObjectForm_expandMaxLw(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_getMaxLw")]
  public static extern double TD_PDF_PDFXObjectForm_getMaxLw(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_getRealClassName")]
  public static extern string TD_PDF_PDFXObjectForm_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_isKindOf")]
  public static extern bool TD_PDF_PDFXObjectForm_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_setTraits")]
  public static extern void TD_PDF_PDFXObjectForm_setTraits(HandleRef jarg1, double jarg2, uint jarg3, uint jarg4, ushort jarg5, ushort jarg6, int jarg7, int jarg8);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_type")]
  public static extern int TD_PDF_PDFXObjectForm_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_w")]
  public static extern void TD_PDF_PDFXObjectForm_w(HandleRef jarg1, double jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFXObject_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_getRealClassName")]
  public static extern string TD_PDF_PDFXObject_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_isKindOf")]
  public static extern bool TD_PDF_PDFXObject_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_type")]
  public static extern int TD_PDF_PDFXObject_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PdfExtGState_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_createObject__SWIG_0")]
  public static extern IntPtr TD_PDF_PdfExtGState_createObject__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_createObject__SWIG_1")]
  public static extern IntPtr TD_PDF_PdfExtGState_createObject__SWIG_1(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_getRealClassName")]
  public static extern string TD_PDF_PdfExtGState_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_isKindOf")]
  public static extern bool TD_PDF_PdfExtGState_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_type")]
  public static extern int TD_PDF_PdfExtGState_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dActivationDictionary")]
  public static extern void delete_TD_PDF_PDF3dActivationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dAnimationStyleDictionary")]
  public static extern void delete_TD_PDF_PDF3dAnimationStyleDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDF3dAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dBackgroundDictionary")]
  public static extern void delete_TD_PDF_PDF3dBackgroundDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dLightingSchemeDictionary")]
  public static extern void delete_TD_PDF_PDF3dLightingSchemeDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dNodeDictionary")]
  public static extern void delete_TD_PDF_PDF3dNodeDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dRenderModeDictionary")]
  public static extern void delete_TD_PDF_PDF3dRenderModeDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dStream")]
  public static extern void delete_TD_PDF_PDF3dStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dStreamDictionary")]
  public static extern void delete_TD_PDF_PDF3dStreamDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dViewDictionary")]
  public static extern void delete_TD_PDF_PDF3dViewDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFActionDictionary")]
  public static extern void delete_TD_PDF_PDFActionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAnnotationFlags")]
  public static extern void delete_TD_PDF_PDFAnnotationFlags(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAppearanceCharacteristicsDictionary")]
  public static extern void delete_TD_PDF_PDFAppearanceCharacteristicsDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAppearanceDictionary")]
  public static extern void delete_TD_PDF_PDFAppearanceDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFArray")]
  public static extern void delete_TD_PDF_PDFArray(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBaseObject")]
  public static extern void delete_TD_PDF_PDFBaseObject(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBaseString")]
  public static extern void delete_TD_PDF_PDFBaseString(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBoolean")]
  public static extern void delete_TD_PDF_PDFBoolean(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBorderStyleDictionary")]
  public static extern void delete_TD_PDF_PDFBorderStyleDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCCITTFaxDecodeParameters")]
  public static extern void delete_TD_PDF_PDFCCITTFaxDecodeParameters(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFont")]
  public static extern void delete_TD_PDF_PDFCIDFont(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFont0")]
  public static extern void delete_TD_PDF_PDFCIDFont0(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFont2")]
  public static extern void delete_TD_PDF_PDFCIDFont2(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFontWidthsArray")]
  public static extern void delete_TD_PDF_PDFCIDFontWidthsArray(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDSystemInfo")]
  public static extern void delete_TD_PDF_PDFCIDSystemInfo(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCMap")]
  public static extern void delete_TD_PDF_PDFCMap(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCMapDictionary")]
  public static extern void delete_TD_PDF_PDFCMapDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCatalogDictionary")]
  public static extern void delete_TD_PDF_PDFCatalogDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCharProcDictionary")]
  public static extern void delete_TD_PDF_PDFCharProcDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionColorsDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionColorsDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionFieldDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionFieldDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionFoldersDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionFoldersDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionSchemaDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionSchemaDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionSortDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionSortDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionSplitDictionary")]
  public static extern void delete_TD_PDF_PDFCollectionSplitDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFColorKeyMaskArray")]
  public static extern void delete_TD_PDF_PDFColorKeyMaskArray(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFColorSpaceSubDictionary")]
  public static extern void delete_TD_PDF_PDFColorSpaceSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDCTDecodeParameters")]
  public static extern void delete_TD_PDF_PDFDCTDecodeParameters(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDate")]
  public static extern void delete_TD_PDF_PDFDate(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDecodeParametersDictionary")]
  public static extern void delete_TD_PDF_PDFDecodeParametersDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDeviceGrayColorSpace")]
  public static extern void delete_TD_PDF_PDFDeviceGrayColorSpace(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDifferencesArray")]
  public static extern void delete_TD_PDF_PDFDifferencesArray(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDocumentInformation")]
  public static extern void delete_TD_PDF_PDFDocumentInformation(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFileParamsDictionary")]
  public static extern void delete_TD_PDF_PDFEmbeddedFileParamsDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFileStream")]
  public static extern void delete_TD_PDF_PDFEmbeddedFileStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFileStreamDictionary")]
  public static extern void delete_TD_PDF_PDFEmbeddedFileStreamDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFontStreamDictionary")]
  public static extern void delete_TD_PDF_PDFEmbeddedFontStreamDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEncodingDictionary")]
  public static extern void delete_TD_PDF_PDFEncodingDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFExtGStateSubDictionary")]
  public static extern void delete_TD_PDF_PDFExtGStateSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldBtnDictionary")]
  public static extern void delete_TD_PDF_PDFFieldBtnDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldCheckBoxDictionary")]
  public static extern void delete_TD_PDF_PDFFieldCheckBoxDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldChoiceDictionary")]
  public static extern void delete_TD_PDF_PDFFieldChoiceDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldComboBoxDictionary")]
  public static extern void delete_TD_PDF_PDFFieldComboBoxDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldDictionary")]
  public static extern void delete_TD_PDF_PDFFieldDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldFlags")]
  public static extern void delete_TD_PDF_PDFFieldFlags(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldListBoxDictionary")]
  public static extern void delete_TD_PDF_PDFFieldListBoxDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldRadioBtnDictionary")]
  public static extern void delete_TD_PDF_PDFFieldRadioBtnDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldSignDictionary")]
  public static extern void delete_TD_PDF_PDFFieldSignDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldTextDictionary")]
  public static extern void delete_TD_PDF_PDFFieldTextDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFileSpecificationDictionary")]
  public static extern void delete_TD_PDF_PDFFileSpecificationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFixedPrintDictionary")]
  public static extern void delete_TD_PDF_PDFFixedPrintDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFlateDecodeParameters")]
  public static extern void delete_TD_PDF_PDFFlateDecodeParameters(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontDescriptor")]
  public static extern void delete_TD_PDF_PDFFontDescriptor(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontDescriptor4CIDFont")]
  public static extern void delete_TD_PDF_PDFFontDescriptor4CIDFont(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontDescriptorFlags")]
  public static extern void delete_TD_PDF_PDFFontDescriptorFlags(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontFileStream")]
  public static extern void delete_TD_PDF_PDFFontFileStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontMatrix")]
  public static extern void delete_TD_PDF_PDFFontMatrix(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontSubDictionary")]
  public static extern void delete_TD_PDF_PDFFontSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontWidthsArray")]
  public static extern void delete_TD_PDF_PDFFontWidthsArray(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFGoTo3DViewActionDictionary")]
  public static extern void delete_TD_PDF_PDFGoTo3DViewActionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFGoToActionDictionary")]
  public static extern void delete_TD_PDF_PDFGoToActionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFICCBasedStream")]
  public static extern void delete_TD_PDF_PDFICCBasedStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFICCBasedStreamDictionary")]
  public static extern void delete_TD_PDF_PDFICCBasedStreamDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFImageDictionary")]
  public static extern void delete_TD_PDF_PDFImageDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFIndexedRGBColorSpace")]
  public static extern void delete_TD_PDF_PDFIndexedRGBColorSpace(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFInteger")]
  public static extern void delete_TD_PDF_PDFInteger(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFInteractiveFormDictionary")]
  public static extern void delete_TD_PDF_PDFInteractiveFormDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFJavaScriptActionDictionary")]
  public static extern void delete_TD_PDF_PDFJavaScriptActionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFLinkAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFLinkAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFLiteralString")]
  public static extern void delete_TD_PDF_PDFLiteralString(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMarkupAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFMarkupAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMeasureDictionary")]
  public static extern void delete_TD_PDF_PDFMeasureDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMemoryStream")]
  public static extern void delete_TD_PDF_PDFMemoryStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMetadataStreamDictionary")]
  public static extern void delete_TD_PDF_PDFMetadataStreamDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFName")]
  public static extern void delete_TD_PDF_PDFName(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNameTreeNodeDictionary")]
  public static extern void delete_TD_PDF_PDFNameTreeNodeDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNameTreeNodeNamesElement")]
  public static extern void delete_TD_PDF_PDFNameTreeNodeNamesElement(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNamesDictionary")]
  public static extern void delete_TD_PDF_PDFNamesDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNullObject")]
  public static extern void delete_TD_PDF_PDFNullObject(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNumber")]
  public static extern void delete_TD_PDF_PDFNumber(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNumberFormatDictionary")]
  public static extern void delete_TD_PDF_PDFNumberFormatDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNumberTreeNodeDictionary")]
  public static extern void delete_TD_PDF_PDFNumberTreeNodeDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOCGroupDictionary")]
  public static extern void delete_TD_PDF_PDFOCGroupDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOCPropertiesDictionary")]
  public static extern void delete_TD_PDF_PDFOCPropertiesDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOutlineDictionary")]
  public static extern void delete_TD_PDF_PDFOutlineDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOutlineItemDictionary")]
  public static extern void delete_TD_PDF_PDFOutlineItemDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOutputIntentsDictionary")]
  public static extern void delete_TD_PDF_PDFOutputIntentsDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPageDictionary")]
  public static extern void delete_TD_PDF_PDFPageDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPageLabelDictionary")]
  public static extern void delete_TD_PDF_PDFPageLabelDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPageNodeDictionary")]
  public static extern void delete_TD_PDF_PDFPageNodeDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPopupAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFPopupAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFProjectionDictionary")]
  public static extern void delete_TD_PDF_PDFProjectionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPropertiesSubDictionary")]
  public static extern void delete_TD_PDF_PDFPropertiesSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFRGBStream")]
  public static extern void delete_TD_PDF_PDFRGBStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFResourceDictionary")]
  public static extern void delete_TD_PDF_PDFResourceDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFShadingDictionary")]
  public static extern void delete_TD_PDF_PDFShadingDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFShadingPattern")]
  public static extern void delete_TD_PDF_PDFShadingPattern(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFShadingSubDictionary")]
  public static extern void delete_TD_PDF_PDFShadingSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFSquareAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFSquareAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFStateAppearanceSubDictionary")]
  public static extern void delete_TD_PDF_PDFStateAppearanceSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFSubDictionary")]
  public static extern void delete_TD_PDF_PDFSubDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTempFileStream")]
  public static extern void delete_TD_PDF_PDFTempFileStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTextAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFTextAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTilingPattern")]
  public static extern void delete_TD_PDF_PDFTilingPattern(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTilingPatternDictionary")]
  public static extern void delete_TD_PDF_PDFTilingPatternDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFToUnicodeCMap")]
  public static extern void delete_TD_PDF_PDFToUnicodeCMap(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTriggerEventsDictionary")]
  public static extern void delete_TD_PDF_PDFTriggerEventsDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFType0Font")]
  public static extern void delete_TD_PDF_PDFType0Font(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFType3Font")]
  public static extern void delete_TD_PDF_PDFType3Font(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFURIActionDictionary")]
  public static extern void delete_TD_PDF_PDFURIActionDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFUnicodeTextStream")]
  public static extern void delete_TD_PDF_PDFUnicodeTextStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFViewportDictionary")]
  public static extern void delete_TD_PDF_PDFViewportDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFWatermarkAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFWatermarkAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFWidgetAnnotationDictionary")]
  public static extern void delete_TD_PDF_PDFWidgetAnnotationDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObject")]
  public static extern void delete_TD_PDF_PDFXObject(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObjectDictionary")]
  public static extern void delete_TD_PDF_PDFXObjectDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObjectForm")]
  public static extern void delete_TD_PDF_PDFXObjectForm(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObjectFormDictionary")]
  public static extern void delete_TD_PDF_PDFXObjectFormDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PdfExtGState")]
  public static extern void delete_TD_PDF_PdfExtGState(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFObject")]
  public static extern void delete_TD_PDF_PDFObject(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFObject_isKindOf")]
  public static extern bool TD_PDF_PDFObject_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFObject_type")]
  public static extern int TD_PDF_PDFObject_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFObject_getRealClassName")]
  public static extern string TD_PDF_PDFObject_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFObject_Export")]
  public static extern bool TD_PDF_PDFObject_Export(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDictionary")]
  public static extern void delete_TD_PDF_PDFDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_type")]
  public static extern int TD_PDF_PDFDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFStreamDictionary")]
  public static extern void delete_TD_PDF_PDFStreamDictionary(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_isKindOf")]
  public static extern bool TD_PDF_PDFStreamDictionary_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_type")]
  public static extern int TD_PDF_PDFStreamDictionary_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_getRealClassName")]
  public static extern string TD_PDF_PDFStreamDictionary_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFStreamDictionary_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFStream")]
  public static extern void delete_TD_PDF_PDFStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStream_isKindOf")]
  public static extern bool TD_PDF_PDFStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStream_type")]
  public static extern int TD_PDF_PDFStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStream_getRealClassName")]
  public static extern string TD_PDF_PDFStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFContentStream")]
  public static extern void delete_TD_PDF_PDFContentStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_isKindOf")]
  public static extern bool TD_PDF_PDFContentStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_type")]
  public static extern int TD_PDF_PDFContentStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_getRealClassName")]
  public static extern string TD_PDF_PDFContentStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFContentStream_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFContentStream4Type3")]
  public static extern void delete_TD_PDF_PDFContentStream4Type3(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_isKindOf")]
  public static extern bool TD_PDF_PDFContentStream4Type3_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_type")]
  public static extern int TD_PDF_PDFContentStream4Type3_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_getRealClassName")]
  public static extern string TD_PDF_PDFContentStream4Type3_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFContentStream4Type3_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFont")]
  public static extern void delete_TD_PDF_PDFFont(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_isKindOf")]
  public static extern bool TD_PDF_PDFFont_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_type")]
  public static extern int TD_PDF_PDFFont_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_getRealClassName")]
  public static extern string TD_PDF_PDFFont_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFFont_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_truncateFont__SWIG_0")]
  public static extern bool TD_PDF_PDFFont_truncateFont__SWIG_0(HandleRef jarg1, ushort jarg2, ushort jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_truncateFont__SWIG_1")]
  public static extern bool TD_PDF_PDFFont_truncateFont__SWIG_1(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4, bool jarg5);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFFont_truncateFont__SWIG_2")]
  public static extern bool TD_PDF_PDFFont_truncateFont__SWIG_2(HandleRef jarg1, ushort jarg2, ushort jarg3, IntPtr jarg4);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFIndexedColorSpace")]
  public static extern void delete_TD_PDF_PDFIndexedColorSpace(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_isKindOf")]
  public static extern bool TD_PDF_PDFIndexedColorSpace_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_type")]
  public static extern int TD_PDF_PDFIndexedColorSpace_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_getRealClassName")]
  public static extern string TD_PDF_PDFIndexedColorSpace_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFIndexedColorSpace_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTextString")]
  public static extern void delete_TD_PDF_PDFTextString(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_isKindOf")]
  public static extern bool TD_PDF_PDFTextString_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_type")]
  public static extern int TD_PDF_PDFTextString_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_getRealClassName")]
  public static extern string TD_PDF_PDFTextString_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_SWIGUpcast")]
  public static extern IntPtr TD_PDF_PDFTextString_SWIGUpcast(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_createObject__SWIG_3")]
  public static extern IntPtr TD_PDF_PDFTextString_createObject__SWIG_3(HandleRef jarg1, string jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFIStream")]
  public static extern void delete_TD_PDF_PDFIStream(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_isKindOf")]
  public static extern bool TD_PDF_PDFIStream_isKindOf(HandleRef jarg1, int jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_type")]
  public static extern int TD_PDF_PDFIStream_type(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_getRealClassName")]
  public static extern string TD_PDF_PDFIStream_getRealClassName(IntPtr jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_putBytes")]
  public static extern void TD_PDF_PDFIStream_putBytes(HandleRef jarg1, IntPtr jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_putByte")]
  public static extern void TD_PDF_PDFIStream_putByte(HandleRef jarg1, byte jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_tell")]
  public static extern long TD_PDF_PDFIStream_tell(HandleRef jarg1);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_seek")]
  public static extern void TD_PDF_PDFIStream_seek(HandleRef jarg1, long jarg2);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_getBytes")]
  public static extern void TD_PDF_PDFIStream_getBytes(HandleRef jarg1, [Out] byte[] jarg2, uint jarg3);

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_new_TD_PDF_PDFDocument")]
  public static extern IntPtr new_TD_PDF_PDFDocument();

  [DllImport(NativeLibrary.Name, EntryPoint="CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDocument")]
  public static extern void delete_TD_PDF_PDFDocument(HandleRef jarg1);
}

}
