using System.Collections.Generic;
using global::ComBusinessLayer.BaseBusiness;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// Members as the local mirror (t_vip_info / t_vip_type) keeps them; the cloud is pointed at a closed
    /// loopback port, so every server call fails at once and the local parts are what is left.
    /// </summary>
    public class MemberTests : ComBusinessDb
    {
        public MemberTests()
        {
            SetParam(0, Constants.LastDomainName, "http://127.0.0.1:1", "");
            ClientSynBusiness.SwitchDomainName();
            Exec("insert into t_vip_type (spid, sid, typeid, code, name, prefetype, discount, birthdiscount, vipdaydiscount, status) values (@spid, @sid, 'V1', '01', '金卡', 1, 90, 0, 0, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_type (spid, sid, typeid, code, name, prefetype, discount, status) values (@spid, @sid, 'V2', '02', '会员价卡', 2, 100, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_info (spid, sid, issuesid, vipid, vipno, vipname, mobile, typeid, nowmoney, nowpoint, status) values (@spid, @sid, @sid, 'M1', '8001', '王五', '13900000001', 'V1', 100, 50, 1)", P("@spid", Spid), P("@sid", Sid));
            Exec("insert into t_vip_info (spid, sid, issuesid, vipid, vipno, vipname, mobile, typeid, nowmoney, nowpoint, status) values (@spid, @sid, @sid, 'M2', '8002', '赵六', '13900000002', 'V2', 0, 0, 1)", P("@spid", Spid), P("@sid", Sid));
            AddProduct("P3", "200002", "6901234567908", "面包", 20m);
            Exec("update t_bi_product set mprice1 = 17 where productid = 'P3'");
            LoginAndLoadSettings();
        }

        public override void Dispose()
        {
            SetParam(0, Constants.LastDomainName, "", "");
            ClientSynBusiness.SwitchDomainName();
            base.Dispose();
        }

        [Fact]
        public void LookUp_ByCardMobileOrName_AndTheDetailFallsBackToTheMirror()
        {
            MemberBusiness members = new MemberBusiness();
            MemberInfoModel byMobile = Assert.Single(members.QueryVIPByCode<MemberInfoModel>("139000000"), m => m.vipid == "M1");
            Assert.Equal("金卡", byMobile.typename);
            Assert.Equal(2, members.QueryVIPByCode<MemberInfoModel>("1390000000").Count);

            BusunessResult detail = members.GetMemberInfo("M1");
            Assert.True(detail.Success);
            Assert.Equal(100m, ((MemberInfoModel)detail.Data).nowmoney);
            BusunessResult list = members.GetMemberList("8002", "1", "50", true, true, "", false);
            Assert.Equal("M2", Assert.Single((List<MemberInfoModel>)list.Data).vipid);
        }

        [Fact]
        public void UnknownMember_IsReported()
        {
            MemberBusiness members = new MemberBusiness();
            Assert.Empty(members.QueryVIPByCode<MemberInfoModel>("nobody"));
            BusunessResult detail = members.GetMemberInfo("M9");
            Assert.False(detail.Success);
            Assert.Equal(Constants.MemberInvalidWarning, detail.Message);
        }

        [Fact]
        public void MemberPrice_ByTypeDiscountOrMemberPriceLevel()
        {
            MemberBusiness members = new MemberBusiness();
            t_bi_product_Model bread = DBBusiness.ProductBusiness.QueryProduct("P3");
            t_sale_detail_Model line = new DetailBusiness().ProductModelChangeDetail(bread);

            object[] gold = members.GetMemberPrice(members.QueryVIP<MemberInfoModel>("M1"), bread, line, 20m);
            Assert.Equal(18m, (decimal)gold[0]);
            Assert.Equal(90m, (decimal)gold[1]);
            object[] level = members.GetMemberPrice(members.QueryVIP<MemberInfoModel>("M2"), bread, line, 20m);
            Assert.Equal(17m, (decimal)level[0]);
        }

        [Fact]
        public void StoredValueAndPoints_AreKeptByTheMirror_AndNewMembersAreChecked()
        {
            MemberBusiness members = new MemberBusiness();
            MemberInfoModel m1 = members.QueryVIP<MemberInfoModel>("M1");
            m1.nowmoney = 88.5m;
            m1.nowpoint = 61m;
            members.UpdateVipInfo(m1);                       // what a confirmed card payment writes back
            MemberInfoModel again = members.QueryVIP<MemberInfoModel>("M1");
            Assert.Equal(88.5m, again.nowmoney);
            Assert.Equal(61m, again.nowpoint);

            Assert.False(members.MemberAddCheck(new MemberInfoModel { vipname = "新会员", mobile = "13900000001" }).Success);
            Assert.False(members.MemberAddCheck(new MemberInfoModel { vipname = "", mobile = "13900000009" }).Success);
            Assert.True(members.MemberAddCheck(new MemberInfoModel { vipname = "新会员", mobile = "13900000009" }).Success);
        }

        [Fact]
        public void PointsInWholeBlocks_CoverNoMoreThanTheLines()
        {
            SetParam(Sid, "VipPointCashFullSet", "1", Constants.SYS_PARAMETER);
            LoginAndLoadSettings();
            List<t_sale_detail_Model> lines = new List<t_sale_detail_Model>
            {
                new t_sale_detail_Model { productid = "P3", rramt = 5m, usepointratio = 100m, usepoints = 100m, usepointtomoney = 1m }
            };
            BusunessResult used = new MemberBusiness().GetUsePointAmtByPoint(null, 10000m, lines, 0m);
            Assert.Equal(5m, (decimal)used.Data);       // 5 blocks of 100 points for 1.00 each
            Assert.Equal(500m, (decimal)used.Data2);
        }
    }
}
