using System;
using QUALENIX.Kernel.TD_PDFToolkit;
using QUALENIX.Kernel.TD_RootIntegrated;
using Xunit;

namespace Qualenix.Tests {

public class OwnershipTests {
  [Fact]
  public void ObjectsCreatedInATransactionDieWithIt() {
    MemoryManager manager = MemoryManager.GetMemoryManager();
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      MemoryTransaction transaction = manager.StartTransaction();
      TD_PDF_PDFInteger inside = TD_PDF_PDFInteger.createObject(doc, 5);
      Assert.Same(transaction, manager.GetCurrentTransaction());
      Assert.Equal(5, inside.getInt32());
      manager.StopTransaction(transaction);
      Assert.Null(manager.GetCurrentTransaction());
      Assert.Throws<ArgumentNullException>(() => inside.getInt32());
    }
  }

  [Fact]
  public void DisposeReleasesOnlyTheWrappersReference() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFPageDictionary page = TD_PDF_PDFPageDictionary.createObject(doc);
      TD_PDF_PDFPageNodeDictionary node = TD_PDF_PDFPageNodeDictionary.createObject(doc);
      page.setParent(node);
      node.Dispose();
      node.Dispose();
      Assert.Throws<ArgumentNullException>(() => node.type());
      // The page still holds the node.
      Assert.Equal(TD_PDF_PDFTypeId.kPDFPageNodeDictionary, page.getParent().type());
    }
  }

  [Fact]
  public void NativeErrorsSurfaceOnceAsManagedExceptions() {
    MemoryManager manager = MemoryManager.GetMemoryManager();
    MemoryTransaction transaction = manager.StartTransaction();
    Assert.Throws<ArgumentNullException>(() => TD_PDF_PDFInteger.createObject(null));
    manager.StopTransaction(transaction);
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFAnnotationFlags flags = TD_PDF_PDFAnnotationFlags.createObject(doc);
      Assert.Throws<ArgumentOutOfRangeException>(() => flags.setBit((TD_PDF_PDFAnnotationFlags_PDFAnnotationFlagsEnum)33, true));
      Assert.Equal(0, flags.getInt32());
    }
  }
}

}
