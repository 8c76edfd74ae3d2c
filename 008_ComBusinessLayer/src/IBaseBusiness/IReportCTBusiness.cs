using System.Data;
using Models.DBModels;
using System;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Report contract for sales, pay totals and member count cards.
    /// </summary>
    public interface IReportCTBusiness
    {
       
        /// <summary>
        /// 销售查询列表
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="billno"></param>
        /// <param name="vipCondition"></param>
        /// <param name="cashid"></param>
        /// <param name="salesid"></param>
        /// <param name="presentflag"></param>
        /// <param name="counttype"></param>
        /// <param name="typeid"></param>
        /// <param name="prodbarcode"></param>
        /// <param name="prodcode"></param>
        /// <param name="prodname"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        string GetRPSalesQueryDT(DateTime starttime, DateTime endtime, string billno, string vipCondition, string cashid, string salesid,
                                    int presentflag, int counttype, string typeid, string prodbarcode, string prodcode, string prodname, string sid);

        /// <summary>
        /// 得到支付统计报表
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="cashid"></param>
        /// <param name="payid"></param>
        /// <returns></returns>
        DataTable GetPayStatisticsDT(DateTime starttime, DateTime endtime, string cashid, string payid);

        /// <summary>
        /// 查询会员充次表
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="opertype"></param>
        /// <param name="CTvipCondition"></param>
        /// <param name="storeid"></param>
        /// <param name="saleid"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        string GetCardTradedetailjson(DateTime starttime, DateTime endtime, int opertype, string CTvipCondition,int storeid, string saleid, string operid);

        /// <summary>
        /// 充次表数量
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="storeid"></param>
        /// <param name="opertype"></param>
        /// <param name="saleid"></param>
        /// <param name="viptypeid"></param>
        /// <param name="vipno"></param>
        /// <param name="billno"></param>
        /// <param name="typeid"></param>
        /// <param name="payid"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        BusunessResult GetMemberCardNumDetailList(DateTime starttime, DateTime endtime, int storeid, int opertype, string saleid, string viptypeid, string vipno, string billno, string typeid, string payid, int page, int pagesize, string operid);
    }
}
