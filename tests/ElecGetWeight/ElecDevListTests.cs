using System.Linq;
using global::ElecGetWeight.BaseGetWeight;
using global::Models.DeviceModels;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// Job 3: the scale list on t_bi_ElecDev (InsertElecDev as 008's restore calls it, GetElecDevList as the
    /// download screens read it, DeleteElecDev).
    /// </summary>
    [Collection("CGFS database")]
    public class ElecDevListTests
    {
        [Fact]
        public void InsertList_AndDelete_KeepTheScaleList()
        {
            using (new ScaleDatabase())
            {
                var unit = new ElecGetWeightUnit();
                int id1 = unit.InsertElecDev(new ElecDevItem { weigher_no = "1", weigher_name = "前台秤", ipaddress = "192.0.2.10", port = "5002", subtype = 3, subelecformat = "托特2", downhotkey = true, spid = 7, sid = 8, shopname = "一店" });
                int id2 = unit.InsertElecDev(new ElecDevItem { weigher_no = "2", ipaddress = "192.0.2.11", subelecformat = "CSV" });
                Assert.True(id2 > id1 && id1 > 0);

                var list = unit.GetElecDevList();
                Assert.Equal(new[] { id1, id2 }, list.Select(d => d.Id).ToArray());
                var first = list[0];
                Assert.Equal("前台秤", first.weigher_name);
                Assert.Equal("192.0.2.10", first.ipaddress);
                Assert.Equal(3, first.subtype);
                Assert.Equal("托特2", first.subelecformat);
                Assert.True(first.downhotkey);
                Assert.Equal(7, first.spid);
                Assert.Equal(8, first.sid);
                Assert.Equal("一店", first.shopname);

                unit.DeleteElecDev();
                Assert.Empty(unit.GetElecDevList());
            }
        }
    }
}
