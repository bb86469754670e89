using System;
using System.Text;
using QUALENIX.Kernel.TD_PDFToolkit;
using QUALENIX.Kernel.TD_RootIntegrated;
using Xunit;

// The memory manager's transactions and the native object table are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Qualenix.Tests {

static class Pdf {
  /// <summary>What Export writes for obj, read back from a memory stream.</summary>
  public static string Text(TD_PDF_PDFObject obj) {
    using (TD_PDF_PDFMemoryStream stream = TD_PDF_PDFMemoryStream.createObject()) {
      Assert.True(obj.Export(stream, null));
      byte[] bytes = new byte[stream.tell()];
      stream.seek(0);
      stream.getBytes(bytes, (uint)bytes.Length);
      return Encoding.UTF8.GetString(bytes);
    }
  }
}

public class PdfObjectTests {
  [Fact]
  public void ObjectsReportTheirTypeAndWhatTheyAreAKindOf() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFObject flags = TD_PDF_PDFFieldFlags.createObject(doc);
      Assert.Equal(TD_PDF_PDFTypeId.kPDFFieldFlags, flags.type());
      Assert.True(flags.isKindOf(TD_PDF_PDFTypeId.kPDFInteger));
      Assert.False(flags.isKindOf(TD_PDF_PDFTypeId.kPDFDictionary));
      // A value handed back as a plain object is wrapped in its own class.
      TD_PDF_PDFNameTreeNodeNamesElement entry = TD_PDF_PDFNameTreeNodeNamesElement.createObject(doc, "seven", TD_PDF_PDFInteger.createObject(doc, 7));
      Assert.Equal(7, Assert.IsType<TD_PDF_PDFInteger>(entry.getObject()).getInt32());
      Assert.Equal("seven", entry.name().str());
    }
  }

  [Fact]
  public void ValuesAreSetAndReadBack() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFBoolean flag = TD_PDF_PDFBoolean.createObject(doc, false, false);
      flag.setBool(true);
      TD_PDF_PDFInteger count = TD_PDF_PDFInteger.createObject(doc);
      count.setInt32(-17);
      TD_PDF_PDFNumber width = TD_PDF_PDFNumber.createObject(doc, 2.25);
      width.setDouble(width.getDouble() * 2);
      TD_PDF_PDFName name = TD_PDF_PDFName.createObject(doc, "Font");
      TD_PDF_PDFLiteralString text = TD_PDF_PDFLiteralString.createObject(doc, "a(b)");
      TD_PDF_PDFArray list = TD_PDF_PDFArray.createObject(doc);
      list.push_int(1); list.push_bool(true); list.push_number(2.5);
      Assert.True(flag.getBool());
      Assert.Equal(-17, count.getInt32());
      Assert.Equal(4.5, width.getDouble());
      Assert.Equal("F1", name.Assign("F1").str());
      Assert.Equal("/F1", Pdf.Text(name));
      Assert.Equal("(a\\(b\\))", Pdf.Text(text));
      Assert.Equal("[1 true 2.5]", Pdf.Text(list));
    }
  }

  [Fact]
  public void DateKeepsTheTimeStampAndTheOffsetToLocalTime() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument())
    using (OdTimeStamp stamp = new OdTimeStamp())
    using (OdTimeStamp back = new OdTimeStamp()) {
      stamp.setDate(12, 31, 2023);
      stamp.setTime(23, 59, 58, 0);
      TD_PDF_PDFDate date = TD_PDF_PDFDate.createObject(doc);
      Assert.True(date.set(stamp, -5, 30));
      Assert.Equal("D:20231231235958-05'30'", date.toString(true));
      date.get(back, out sbyte hours, out sbyte minutes);
      back.getDate(out short month, out short day, out short year);
      Assert.Equal(new[] { 12, 31, 2023, -5, 30 }, new int[] { month, day, year, hours, minutes });
      date.setOffset2Unknown();
      Assert.Equal("D:20231231235958", date.toString(true));
    }
  }

  [Fact]
  public void BitFlagsSetAndClearSingleBits() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFAnnotationFlags flags = TD_PDF_PDFAnnotationFlags.createObject(doc);
      flags.setBit(TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum.kPrint, true);
      flags.setBit(TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum.kHidden, true);
      Assert.Equal(4 + 2, flags.getInt32());
      flags.setBit(TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum.kHidden, false);
      Assert.Equal(4, flags.getInt32());
      TD_PDF_PDFFieldFlags field = TD_PDF_PDFFieldFlags.createObject(doc);
      field.setBit(TD_PDF_PDFFieldFlags_PDFFieldFlagsEnum.kMultiline, true);
      Assert.Equal(1 << 12, field.getInt32());
      Assert.False(field.getBit(TD_PDF_PDFFieldFlags_PDFFieldFlagsEnum.kPassword));
    }
  }

  [Fact]
  public void ExportWritesDictionariesWithReferencesToIndirectObjects() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFSubDictionary dict = TD_PDF_PDFSubDictionary.createObject(doc);
      TD_PDF_PDFInteger shared = TD_PDF_PDFInteger.createObject(doc, 7, true);
      Assert.True(dict.AddItem("Flag", TD_PDF_PDFBoolean.createObject(doc, true, false)));
      Assert.True(dict.AddItem("Ref", shared));
      Assert.Equal("<< /Flag true /Ref 1 0 R >>", Pdf.Text(dict));
      Assert.Equal("7", Pdf.Text(shared));
      Assert.Equal("null", Pdf.Text(TD_PDF_PDFNullObject.createObject(doc)));
    }
  }
}

}
