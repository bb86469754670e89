namespace QUALENIX.Kernel.TD_PDFToolkit {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The main OdTD_PDF class that represents a Type 0 font.
/// </summary>
public class TD_PDF_PDFType0Font : TD_PDF_PDFFont {
  /// <summary>
  /// Pointer to the native Type 0 font before SWIGUpcast; the base font wrapper holds the converted
  /// pointer, so every call in this class passes this field.
  /// </summary>
  private HandleRef swigCPtr;

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public TD_PDF_PDFType0Font(IntPtr cPtr, bool cMemoryOwn) : base(TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  private object locker = new object();

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static HandleRef getCPtr(TD_PDF_PDFType0Font obj) {
    // Null gives a zero handle, which native code sees as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means the object was already released or never owned; base.Dispose still
      // runs so the base wrapper clears its own state.
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes; clearing the flag before the delete keeps a second
        // Dispose from freeing the font again.
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TD_PDFToolkit_GlobalsPINVOKE.delete_TD_PDF_PDFType0Font(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

/// <summary>
/// Checks whether an object is a kind of a class with an identifier corresponding to the specified type identifier.
/// Corresponding C++ method: bool OdTD_PDF_PDFType0Font::isKindOf(OdTD_PDF_PDFTypeId objType);
/// </summary>
/// <param name="objType">a PDF object type identifier</param>
/// <returns>
/// true, if the type of the class corresponds to the specified type;
/// false, otherwise.
/// </returns>
/// <seelaso>
/// TD_PDF_PDFObject
/// </seelaso>
  public override bool isKindOf(TD_PDF_PDFTypeId objType) {
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_isKindOf(swigCPtr, (int)objType);
    // Native exceptions are held as pending and rethrown here; skipping this check would return a
    // meaningless result.
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TD_PDF_PDFTypeId type() {
    int ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_type(swigCPtr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return (TD_PDF_PDFTypeId)ret;
  }

  public static TD_PDF_PDFType0Font createObject(TD_PDF_PDFDocument pDoc, bool isIndirect) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_createObject__SWIG_0(TD_PDF_PDFDocument.getCPtr(pDoc), isIndirect);
    TD_PDF_PDFType0Font ret = null;
    // Two wrappers share one native pointer here: the owning one is registered with the
    // transaction, the returned one is not owning, so the font is deleted exactly once.
    if(memTrans != null) {
      memTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType0Font>(typeof(TD_PDF_PDFType0Font), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType0Font>(typeof(TD_PDF_PDFType0Font), cPtr, false);
    }
    else ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType0Font>(typeof(TD_PDF_PDFType0Font), cPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TD_PDF_PDFType0Font createObject(TD_PDF_PDFDocument pDoc) {
    QUALENIX.Kernel.TD_RootIntegrated.MemoryTransaction memTrans = QUALENIX.Kernel.TD_RootIntegrated.MemoryManager.GetMemoryManager().GetCurrentTransaction();
    IntPtr cPtr = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_createObject__SWIG_1(TD_PDF_PDFDocument.getCPtr(pDoc));
    TD_PDF_PDFType0Font ret = null;
    if(memTrans != null) {
      memTrans.AddObject(QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType0Font>(typeof(TD_PDF_PDFType0Font), cPtr, true));
      ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType0Font>(typeof(TD_PDF_PDFType0Font), cPtr, false);
    }
    else ret = QUALENIX.Kernel.TD_RootIntegrated.Helpers.odCreateObjectInternal<TD_PDF_PDFType0Font>(typeof(TD_PDF_PDFType0Font), cPtr, true);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// Truncates font width array.
/// Corresponding C++ method: bool OdTD_PDF_PDFType0Font::truncateFont(OdUInt16 nFirstChar, OdUInt16 nLastChar);
/// </summary>
/// <param name="nFirstChar">first character for which information is provided by Widths entry</param>
/// <param name="nLastChar">last character for which information is provided by Widths entry</param>
/// <returns>
/// boolean value indicating whether the procedure execution is successful or not
/// </returns>
/// <remarks>
/// The font program is not truncated.
/// </remarks>
  public override bool truncateFont(ushort nFirstChar, ushort nLastChar) {
    // nFirstChar and nLastChar are 16-bit, so only character codes 0 to 65535 can bound the Widths
    // entries; the values reach native code unchanged.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_truncateFont__SWIG_0(swigCPtr, nFirstChar, nLastChar);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// Truncates font width array and font program.
/// Corresponding C++ method: bool OdTD_PDF_PDFType0Font::truncateFont(OdUInt16 nFirstChar, OdUInt16 nLastChar, OdUInt16Array & fontUsedUnicodeChars, bool bEmbedded);
/// </summary>
/// <param name="nFirstChar">first character for which information is provided by Widths entry</param>
/// <param name="nLastChar">last character for which information is provided by Widths entry</param>
/// <param name="fontUsedUnicodeChars">an array containing Unicode values of all characters used from this font</param>
/// <param name="bEmbedded">boolean flag indicating whether this font should be embedded or not</param>
/// <returns>
/// boolean value indicating whether the procedure execution is successful or not
/// </returns>
/// <remarks>
/// TrueType (TTF), Compact Font Format (CFF) and Compact Font Format for CID-Keyed Fonts (CIDFontType0C) font programs are supported.
/// </remarks>
  public override bool truncateFont(ushort nFirstChar, ushort nLastChar, QUALENIX.Kernel.TD_RootIntegrated.OdUInt16Array fontUsedUnicodeChars, bool bEmbedded) {
    // The array crosses as the raw pointer from its handle; its Unicode values list the characters
    // used from this font, and bEmbedded is passed straight through.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_truncateFont__SWIG_1(swigCPtr, nFirstChar, nLastChar, QUALENIX.Kernel.TD_RootIntegrated.OdUInt16Array.getCPtr(fontUsedUnicodeChars).Handle, bEmbedded);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// Truncates font width array and font program.
/// Corresponding C++ method: bool OdTD_PDF_PDFType0Font::truncateFont(OdUInt16 nFirstChar, OdUInt16 nLastChar, OdUInt16Array & fontUsedUnicodeChars);
/// </summary>
/// <param name="nFirstChar">first character for which information is provided by Widths entry</param>
/// <param name="nLastChar">last character for which information is provided by Widths entry</param>
/// <param name="fontUsedUnicodeChars">an array containing Unicode values of all characters from this font</param>
/// <returns>
/// boolean value indicating whether the procedure execution is successful or not
/// </returns>
/// <remarks>
/// TrueType (TTF), Compact Font Format (CFF) and Compact Font Format for CID-Keyed Fonts (CIDFontType0C) font programs are supported.
/// </remarks>
  public override bool truncateFont(ushort nFirstChar, ushort nLastChar, QUALENIX.Kernel.TD_RootIntegrated.OdUInt16Array fontUsedUnicodeChars) {
    // Calls a separate native overload that takes no bEmbedded flag, so no embedding choice is
    // passed from here.
    bool ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_truncateFont__SWIG_2(swigCPtr, nFirstChar, nLastChar, QUALENIX.Kernel.TD_RootIntegrated.OdUInt16Array.getCPtr(fontUsedUnicodeChars).Handle);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and given a raw pointer, so it needs no wrapper instance; a pending native exception is
  /// still rethrown before the name is returned.
  /// </summary>
  protected static string getRealClassName(IntPtr ptr) {
    string ret = TD_PDFToolkit_GlobalsPINVOKE.TD_PDF_PDFType0Font_getRealClassName(ptr);
    if (TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Pending) throw TD_PDFToolkit_GlobalsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
