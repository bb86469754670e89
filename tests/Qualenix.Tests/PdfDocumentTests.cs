using QUALENIX.Kernel.TD_PDFToolkit;
using Xunit;

namespace Qualenix.Tests {

public class PdfDocumentTests {
  [Fact]
  public void PageTreeCountsTheLeavesUnderEachNode() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFPageNodeDictionary root = TD_PDF_PDFPageNodeDictionary.createObject(doc, true);
      TD_PDF_PDFPageDictionary page1 = TD_PDF_PDFPageDictionary.createObject(doc, true);
      TD_PDF_PDFPageDictionary page2 = TD_PDF_PDFPageDictionary.createObject(doc, true);
      TD_PDF_PDFPageNodeDictionary node = TD_PDF_PDFPageNodeDictionary.createObject(doc, true);
      node.AddKids(page2);
      root.AddKids(page1);
      root.AddKids(node);
      Assert.Equal("<< /Kids [2 0 R 4 0 R] /Count 2 >>", Pdf.Text(root));
      Assert.Equal("<< /Kids [3 0 R] /Count 1 /Parent 1 0 R >>", Pdf.Text(node));
      Assert.IsType<TD_PDF_PDFPageNodeDictionary>(page2.getParent());
    }
  }

  [Fact]
  public void OutlineItemsAreLinkedInOrder() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFOutlineDictionary outline = TD_PDF_PDFOutlineDictionary.createObject(doc, true);
      TD_PDF_PDFOutlineItemDictionary first = TD_PDF_PDFOutlineItemDictionary.createObject(doc, true);
      TD_PDF_PDFOutlineItemDictionary second = TD_PDF_PDFOutlineItemDictionary.createObject(doc, true);
      outline.AddOutlineItem(first);
      outline.AddOutlineItem(second);
      Assert.Equal("<< /First 2 0 R /Last 3 0 R /Count 2 >>", Pdf.Text(outline));
      Assert.Equal("<< /Parent 1 0 R /Next 3 0 R >>", Pdf.Text(first));
      Assert.Equal("<< /Prev 2 0 R /Parent 1 0 R >>", Pdf.Text(second));
    }
  }

  [Fact]
  public void FontAndGraphicsDictionariesKeepTheirSettings() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDFType3Font font = TD_PDF_PDFType3Font.createObject(doc);
      font.setScale(0.001);
      Assert.Equal(0.001, font.getScale());
      TD_PDF_PDFFontMatrix matrix = TD_PDF_PDFFontMatrix.createObject(doc);
      matrix.set(0.001, 0, 0, 0.001, 0, 0);
      Assert.Equal("[0.001 0 0 0.001 0 0]", Pdf.Text(matrix));
      TD_PDF_PDFFontWidthsArray widths = TD_PDF_PDFFontWidthsArray.createObject(doc);
      widths.FillWidthsArray(new double[] { 500, 250, 600 }, 3);
      Assert.Equal("[500 250 600]", Pdf.Text(widths));
      TD_PDF_PDFType0Font type0 = TD_PDF_PDFType0Font.createObject(doc);
      Assert.False(type0.truncateFont(126, 32));
      Assert.True(type0.truncateFont(32, 126));
      Assert.Equal("<< /FirstChar 32 /LastChar 126 >>", Pdf.Text(type0));

      TD_PDF_PDFXObjectForm form = TD_PDF_PDFXObjectForm.createObject(doc);
      form.setTraits(2, 0xFF0000, 0x0000FF, 0, 0, TD_PDF_PDFLineCap.kRoundCap, TD_PDF_PDFLineJoin.kBevelJoin);
      form.w(0.5);
      Assert.Equal(2, form.getMaxLw());
      Assert.Contains("1 J\n2 j\n1 0 0 RG\n0 0 1 rg\n0.5 w", Pdf.Text(form));
      TD_PDF_PDFExtGStateSubDictionary states = TD_PDF_PDFExtGStateSubDictionary.createObject(doc);
      TD_PDF_PdfExtGState state = TD_PDF_PdfExtGState.createObject(doc);
      Assert.Equal("GS1", states.AddUniqueProperty(states.getDefBase(), state).str());
      Assert.Equal("GS2", states.AddUniqueProperty("GS", TD_PDF_PdfExtGState.createObject(doc)).str());
      Assert.Equal("GS1", states.FindByValue(state).str());
    }
  }

  [Fact]
  public void ThreeDAnnotationActionFieldAndAttachmentDictionaries() {
    using (TD_PDF_PDFDocument doc = new TD_PDF_PDFDocument()) {
      TD_PDF_PDF3dRenderModeDictionary render = TD_PDF_PDF3dRenderModeDictionary.createObject(doc);
      render.setSubtype(TD_PDF_RenderingMode.kTransparentWireframe);
      Assert.Equal(TD_PDF_RenderingMode.kTransparentWireframe, render.getSubtype());
      Assert.Equal("<< /Subtype /TransparentWireframe >>", Pdf.Text(render));
      TD_PDF_PDF3dViewDictionary view = TD_PDF_PDF3dViewDictionary.createObject(doc);
      view.setIN(TD_PDF_PDFTextString.createObject(doc, "Front"));
      Assert.Equal("Front", view.getIN().str());

      Assert.True(TD_PDF_PDFTextAnnotationDictionary.createObject(doc).isKindOf(TD_PDF_PDFTypeId.kPDFAnnotationDictionary));
      Assert.True(TD_PDF_PDFURIActionDictionary.createObject(doc).isKindOf(TD_PDF_PDFTypeId.kPDFActionDictionary));
      // Field dictionaries have no factory of their own; the form's dictionary has.
      Assert.Equal(TD_PDF_PDFTypeId.kPDFInteractiveFormDictionary, TD_PDF_PDFInteractiveFormDictionary.createObject(doc).type());

      TD_PDF_PDFEmbeddedFileStream file = TD_PDF_PDFEmbeddedFileStream.createObject(doc);
      file.putData("hello", 5);
      Assert.Equal(TD_PDF_PDFTypeId.kPDFEmbeddedFileStreamDictionary, file.getDictionary().type());
      Assert.Equal("<< /Length 5 >>\nstream\nhello\nendstream", Pdf.Text(file));
    }
  }
}

}
