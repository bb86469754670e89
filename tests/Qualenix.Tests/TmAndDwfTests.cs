using System;
using QUALENIX.Drawings.TD_Dwf7Import;
using QUALENIX.Kernel.TD_RootIntegrated;
using Xunit;

namespace Qualenix.Tests {

public class TmAndDwfTests {
  [Fact]
  public void EachTmRecordKeepsItsOwnFields() {
    using (QUALENIX.PointCloud.RcsFileServices.BrokenDownTime scan = new QUALENIX.PointCloud.RcsFileServices.BrokenDownTime())
    using (QUALENIX.Kernel.TD_BrepBuilderFiller.BrokenDownTime fill = new QUALENIX.Kernel.TD_BrepBuilderFiller.BrokenDownTime()) {
      scan.tm_year = 124; scan.Month = 11; scan.DayOfYear = 365; scan.tm_isdst = -1;
      fill.tm_year = 99; fill.MonthIndex = 0; fill.DayOfYear = 0;
      Assert.Equal(new[] { 124, 11, 365, -1 }, new[] { scan.tm_year, scan.Month, scan.DayOfYear, scan.tm_isdst });
      Assert.Equal(new[] { 99, 0, 0, 0 }, new[] { fill.tm_year, fill.MonthIndex, fill.DayOfYear, fill.tm_isdst });
      scan.Dispose();
      Assert.Throws<ArgumentNullException>(() => scan.tm_year);
    }
  }

  [Fact]
  public void DwfGlobalsGiveConstantsImporterAndNativeExceptions() {
    Assert.Equal(uint.MaxValue, TD_Dwf7Import_Globals.UINT_MAX);
    Assert.Equal(IntPtr.Size, TD_Dwf7Import_Globals.OD_SIZEOF_PTR);
    Assert.Equal(sizeof(int), TD_Dwf7Import_Globals.OD_SIZEOF_INT);
    Assert.Equal("%" + TD_Dwf7Import_Globals.PRIX64, TD_Dwf7Import_Globals.HANDLEFORMAT);
    using (TD_DWF_IMPORT_OdDwfImport importer = TD_Dwf7Import_Globals.createDwfImporter())
      Assert.NotNull(importer);
    Assert.Equal("bad file", Assert.Throws<ApplicationException>(() => TD_Dwf7Import_Globals.throw_native_exception_string("bad file")).Message);
    using (OdEdOtherInput other = new OdEdOtherInput("Yes"))
      Assert.Equal("Yes", Assert.Throws<ApplicationException>(() => TD_Dwf7Import_Globals.throw_native_OdError(other)).Message);
    Assert.Throws<ArgumentNullException>(() => TD_Dwf7Import_Globals.throw_native_OdError((OdError)null));
  }
}

}
