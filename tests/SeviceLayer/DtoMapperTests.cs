using global::Microsoft.WinControls.Designers.CacheDao.Label;
using global::Microsoft.WinControls.Designers.Common;
using global::Models.LabelModel;
using global::SeviceLayer.InterfaceService;
using Xunit;

namespace Enterprise.Tests.SeviceLayer
{
    public class DtoMapperTests : System.IDisposable
    {
        public DtoMapperTests()
        {
            // the static Mapper takes one Initialize per process: each test starts the program's mapper anew
            global::AutoMapper.Mapper.Reset();
        }

        public void Dispose()
        {
            global::AutoMapper.Mapper.Reset();
        }

        [Fact]
        public void LabelRow_ToLabelData_AndBack_KeepsPaper()
        {
            MapperProfile.InitMapperConfig();
            var label = new LabelData { LabelId = 7, LabelName = "价签60x40", PaperData = new PaperData { PageMarginLeft = 3, Printer = "PDF", Rotating = 90 } };

            t_label_print_label_Model row = DtoMapper.Convert<LabelData, t_label_print_label_Model>(label);
            Assert.Equal(7, row.LabelId);
            Assert.Equal("价签60x40", row.LabelName);
            Assert.Contains("\"Printer\":\"PDF\"", row.Content);

            LabelData back = DtoMapper.Convert<t_label_print_label_Model, LabelData>(row);
            Assert.Equal("价签60x40", back.LabelName);
            Assert.Equal(3, back.PaperData.PageMarginLeft);
            Assert.Equal(90, back.PaperData.Rotating);
        }
    }
}
