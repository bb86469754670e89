// Example for the QUALENIX wrappers (006-009) over the native stand-in: PDF objects of each
// primitive kind bound to a document inside a memory transaction, the tm records of 007 and 008,
// and the DWF import globals.
using System;
using System.Text;
using QUALENIX.Drawings.TD_Dwf7Import;
using QUALENIX.Kernel.TD_PDFToolkit;
using QUALENIX.Kernel.TD_RootIntegrated;

static class Program {
  static string Text(TD_PDF_PDFObject obj) {
    TD_PDF_PDFMemoryStream stream = TD_PDF_PDFMemoryStream.createObject();
    obj.Export(stream, null);
    byte[] bytes = new byte[stream.tell()];
    stream.seek(0);
    stream.getBytes(bytes, (uint)bytes.Length);
    return Encoding.UTF8.GetString(bytes);
  }

  static void Main() {
    MemoryManager manager = MemoryManager.GetMemoryManager();
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      MemoryTransaction transaction = manager.StartTransaction();
      TD_PDF_PDFBoolean flag = TD_PDF_PDFBoolean.createObject(doc, true, false);
      TD_PDF_PDFInteger count = TD_PDF_PDFInteger.createObject(doc, 42);
      TD_PDF_PDFNumber width = TD_PDF_PDFNumber.createObject(doc, 3.5);
      TD_PDF_PDFName name = TD_PDF_PDFName.createObject(doc, "Name");
      TD_PDF_PDFLiteralString text = TD_PDF_PDFLiteralString.createObject(doc, "string");
      TD_PDF_PDFArray list = TD_PDF_PDFArray.createObject(doc);
      list.push_int(1); list.push_int(2); list.push_int(3);
      TD_PDF_PDFNullObject nothing = TD_PDF_PDFNullObject.createObject(doc);
      TD_PDF_PDFDate date = TD_PDF_PDFDate.createObject(doc);
      using (OdTimeStamp stamp = new OdTimeStamp()) {
        stamp.setDate(3, 5, 2024);
        stamp.setTime(14, 7, 9, 0);
        date.set(stamp, 2, 30);
      }
      foreach (TD_PDF_PDFObject obj in new TD_PDF_PDFObject[] { flag, count, width, name, text, list, nothing, date })
        Console.WriteLine("{0,-12} {1}", obj.type(), Text(obj));
      Console.WriteLine("values: {0} {1} {2} {3} {4} {5}", flag.getBool(), count.getInt32(), width.getDouble(), name.str(), text.str(), date.toString());
      manager.StopTransaction(transaction);
      try {
        count.getInt32();
      } catch (ArgumentNullException e) {
        Console.WriteLine("after the transaction: {0}", e.Message);
      }
    }

    using (QUALENIX.PointCloud.RcsFileServices.BrokenDownTime scan = new QUALENIX.PointCloud.RcsFileServices.BrokenDownTime())
    using (QUALENIX.Kernel.TD_BrepBuilderFiller.BrokenDownTime fill = new QUALENIX.Kernel.TD_BrepBuilderFiller.BrokenDownTime()) {
      scan.tm_year = 124; scan.Month = 2; scan.tm_mday = 5;
      fill.tm_year = scan.tm_year; fill.MonthIndex = scan.Month; fill.tm_mday = scan.tm_mday;
      Console.WriteLine("tm 007: {0}-{1}-{2}, tm 008: {3}-{4}-{5}", 1900 + scan.tm_year, scan.Month + 1, scan.tm_mday, 1900 + fill.tm_year, fill.MonthIndex + 1, fill.tm_mday);
    }

    Console.WriteLine("DWF: sizeof int {0}, long {1}, pointer {2}, UINT_MAX {3}, PRId64 \"{4}\"", TD_Dwf7Import_Globals.OD_SIZEOF_INT,
      TD_Dwf7Import_Globals.OD_SIZEOF_LONG, TD_Dwf7Import_Globals.OD_SIZEOF_PTR, TD_Dwf7Import_Globals.UINT_MAX, TD_Dwf7Import_Globals.PRId64);
    using (TD_DWF_IMPORT_OdDwfImport importer = TD_Dwf7Import_Globals.createDwfImporter())
      Console.WriteLine("DWF importer: {0}", importer != null);
    try {
      TD_Dwf7Import_Globals.throw_native_exception_string("raised on the native side");
    } catch (ApplicationException e) {
      Console.WriteLine("DWF native exception: {0}", e.Message);
    }
  }
}
