using ComBusinessLayer.IBaseBusiness;
using Models;
using Models.DBModels;
using Models.DtoModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace ComBusinessLayer.BaseBusiness
{
    public class BookingBusiness:IBookingBusiness
    {
        IMemberBusiness memberBusiness = new MemberBusiness();
        IPayBusiness payBusiness = new PayBusiness();
        #region 新增
        /// <summary>
        /// 预定单据头信息
        /// </summary>        
        public t_sale_due_master_Model NewMaster()
        {
            t_sale_due_master_Model masterInfo = new t_sale_due_master_Model();
            masterInfo.spid = CommBusiness.GetSPID();
            masterInfo.sid = CommBusiness.GetSID();
            masterInfo.saleid = CommBusiness.GetVarcharPrimaryID();
            masterInfo.billdate = CommBusiness.GetDateTimeNow();
            DateTime deliveryDateTime = DateTime.Now;
            deliveryDateTime = deliveryDateTime.AddHours(2);
            // Round-trips through a string to drop sub-second precision, e.g. 10:15:30.482 becomes
            // 10:15:30 two hours later.
            masterInfo.predeliverytime = DateTime.Parse(deliveryDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            masterInfo.createtime = CommBusiness.GetDateTimeNow();
            masterInfo.updatetime = CommBusiness.GetDateTimeNow();
            masterInfo.status = 0;
            masterInfo.amt = 0;
            // userid may be null, so an empty string is stored rather than failing on ToString.
            masterInfo.cashid = (CommBusiness.systemParam.SysUserModel.userid==null?"": CommBusiness.systemParam.SysUserModel.userid.ToString());
            masterInfo.cashname = CommBusiness.systemParam.SysUserModel.name;
            masterInfo.machno = CommBusiness.GetMachNo();
            masterInfo.deliverytype = 1;
            return masterInfo;
        }

        /// <summary>
        /// 预定付款方式信息
        /// </summary>
        /// <returns></returns>
        public t_sale_due_payway_Model NewPaywayInfo(PaywayinfoModel model, string saleid, decimal Payamt, decimal changeamt)
        {
            t_sale_due_payway_Model paywayModel = new t_sale_due_payway_Model();
            paywayModel.saleid = saleid;
            paywayModel.payid = string.IsNullOrWhiteSpace(model.payid) ? "" : model.payid.ToString();
            paywayModel.payname = model.name;
            paywayModel.opendrawer = model.opendrawer;
            paywayModel.payamt = Payamt;
            paywayModel.rate = model.rate;
            // Amount actually received in base currency: e.g. paid 100, change 20, rate 1 gives
            // 80.
            paywayModel.rramt = (Payamt - changeamt) * model.rate;
            paywayModel.changeamt = changeamt;
            paywayModel.vipid = model.vipid;
            paywayModel.vipno = model.vipno;
            paywayModel.vipname = model.vipname;
            paywayModel.vipnowmoney = model.vipnowmoney;
            paywayModel.voucher = model.voucher;
            // A zero face amount falls back to the received amount computed above.
            paywayModel.faceamt = model.faceamt == 0 ? paywayModel.rramt : model.faceamt;
            paywayModel.wxtrade = model.wxtrade;
            paywayModel.wxrefund = model.wxrefund;
            paywayModel.wxclientid = model.wxclientid;           
            paywayModel.spid = CommBusiness.GetSPID();
            paywayModel.sid = CommBusiness.GetSID();          
            return paywayModel;
        }

        /// <summary>
        /// 新增预定
        /// </summary>
        /// <param name="master">预定单据</param>
        /// <param name="payway">付款</param>
        /// <returns></returns>
        public BusunessResult NewBooking(t_sale_due_master_Model master,PaywayinfoModel payway)
        {
            bool success = false;
            string message = "";
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("data", JsonConvert.SerializeObject(master));
                // The trailing 0 is passed unchanged to every server request in this class.
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/sale/bakingReserSaleflow.do", parms, "新增预定中，请耐心等待......", 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        // The member balance record is written only after the server accepts the
                        // booking, so a rejected booking leaves member money untouched.
                        memberBusiness.InsertVipMoney(null, payway, 11, master.dueamt, 0, null, master.saleid);
                    }
                    else
                    {
                        message = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message);
        } 

        #endregion

        /// <summary>
        /// 修改预定
        /// </summary>
        /// <param name="master">预定单据</param>
        /// <returns></returns>
        public BusunessResult EditBooking(t_sale_due_master_Model master)
        {
            bool success = false;
            string message = "";
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("data", JsonConvert.SerializeObject(master));
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/sale/editBakingReserSaleInfo.do", parms, "修改预定中，请耐心等待......", 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                    }
                    else
                    {
                        message = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message);
        }

        /// <summary>
        /// 取消预定
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BusunessResult CancelBooking(t_sale_due_master_Model master)
        {
            bool success = false;
            string message = "";
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("saleid", master.saleid);
                // Unlike add and edit, cancellation sends only the sale id, not the full master.
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/sale/delBakingReserSaleInfo", parms, "取消预定中，请耐心等待......", 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        // paywayList must be non-null here; a null list throws and is reported as
                        // the error message even though the server already cancelled.
                        if (master.paywayList.Count() > 0)
                        {
                            // Status is reset only when the booking had payments recorded.
                            memberBusiness.UpdateVipMoneyStatus(master.saleid, 0);
                        }
                    }
                    else
                    {
                        message = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success,message);
        }

        /// <summary>
        /// 获取预定单查询列表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="CashierID">收银员工号</param>
        /// <param name="vipmobile">vip手机号</param>
        /// <param name="Status">预定单状态(1已结账，0未结账)</param>
        /// <param name="InputCode">输入编号</param>
        /// <returns></returns>
        public BusunessResult GetBookingList(int dataType, DateTime startTime, DateTime endTime, string CashierID, string vipmobile, string Status, string InputCode, int pageSize, int page)
        {
            bool success = false;
            string message = "";
            ObservableCollection<t_sale_due_master_Model> lstMaster = null;
            int totalNo = 0;
            int totalPageSize = 0;
            SumModel sumModel = null;
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("datetype", dataType.ToString());
                // Dates are widened to whole days, so only the date parts of the arguments matter.
                parms.Add("startdate", startTime.ToString("yyyy-MM-dd 00:00:00"));
                parms.Add("enddate", endTime.ToString("yyyy-MM-dd 23:59:59"));
                parms.Add("cashid", CashierID);
                parms.Add("vipmobile", vipmobile);
                // "-1" means all statuses and is sent as an empty filter.
                parms.Add("status", Status == "-1" ? "" : Status);
                parms.Add("billno", InputCode);
                parms.Add("page", page.ToString());
                parms.Add("pagesize", pageSize.ToString());
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/getBakingReserSaleList", parms, 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        // Each optional part of data is checked separately; any absent part stays
                        // null or 0 in the result while success remains true.
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            if (jObject["data"]["list"] != null && !string.IsNullOrWhiteSpace(jObject["data"]["list"].ToString()))
                            {
                                lstMaster = JsonConvert.DeserializeObject<ObservableCollection<t_sale_due_master_Model>>(jObject["data"]["list"].ToString());
                            }
                            if (jObject["data"]["total"] != null && !string.IsNullOrWhiteSpace(jObject["data"]["total"].ToString()))
                            {
                                totalNo = Convert.ToInt32(jObject["data"]["total"]);
                            }
                            if (jObject["data"]["pages"] != null && !string.IsNullOrWhiteSpace(jObject["data"]["pages"].ToString()))
                            {
                                totalPageSize = Convert.ToInt32(jObject["data"]["pages"]);
                            }
                            if (jObject["data"]["sumdata"] != null && !string.IsNullOrWhiteSpace(jObject["data"]["sumdata"].ToString()))
                            {
                                sumModel = JsonConvert.DeserializeObject<SumModel>(jObject["data"]["sumdata"].ToString());
                            }
                        }
                    }
                    else
                    {
                        message = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message, totalNo, totalPageSize, sumModel, lstMaster);
        }

        /// <summary>
        /// 获取预定单明细列表
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BusunessResult GetBookingDetailList(t_sale_due_master_Model master)
        {
            bool success = false;
            string message = "";
            ObservableCollection<t_sale_due_detail_Model> lstDetail = null;
            ObservableCollection<t_sale_due_payway_Model> lstPayway = null;
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("saleid", master.saleid);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sale/getBakingReserSaleInfo", parms, 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            if (jObject["data"]["detaillist"] != null && !string.IsNullOrWhiteSpace(jObject["data"]["detaillist"].ToString()))
                            {
                                lstDetail = JsonConvert.DeserializeObject<ObservableCollection<t_sale_due_detail_Model>>(jObject["data"]["detaillist"].ToString());
                            }
                            if (jObject["data"]["paywaylist"] != null && !string.IsNullOrWhiteSpace(jObject["data"]["paywaylist"].ToString()))
                            {
                                lstPayway = JsonConvert.DeserializeObject<ObservableCollection<t_sale_due_payway_Model>>(jObject["data"]["paywaylist"].ToString());
                            }
                        }
                    }
                    else
                    {
                        message = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message, lstDetail, lstPayway);
        }

        #region 支付
        /// <summary>
        /// 预定单支付
        /// </summary>
        /// <param name="dueSaleID">预定单ID</param>
        /// <param name="saleMaster">支付单据信息</param>
        /// <param name="salePaywayList">支付方式</param>
        /// <returns></returns>
        public BusunessResult PayBooking(string dueSaleID, t_sale_master_Model saleMaster, List<t_sale_payway_Model> salePaywayList)
        {
            bool success = false;
            string message = "";
            try
            {
                string endPaywayString = "";
                // Only payways not already tied to a booking are forwarded, so deposits paid at
                // booking time are not sent twice.
                List<t_sale_due_payway_Model> endPaywayList = NewEndPaywayList(dueSaleID, salePaywayList);
                if (endPaywayList.Count()>0)
                {
                    // With no new payways an empty string is sent instead of "[]".
                    endPaywayString = JsonConvert.SerializeObject(endPaywayList);
                }
                Dictionary<string, string> parms = new Dictionary<string, string>();
                // The booking id goes in "saleid" and the new sale's id in "duesaleid"; the server
                // reads them under these names.
                parms.Add("saleid", dueSaleID);
                parms.Add("duesaleid", saleMaster.saleid);
                parms.Add("duepayway", endPaywayString);
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/sale/checkBakingReser", parms, "预定结账中，请耐心等待......", 0);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        success = true;
                        // Member money linked to the booking is reset once the booking is settled.
                        memberBusiness.UpdateVipMoneyStatus(dueSaleID, 0);
                    }
                    else
                    {
                        message = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message);
        }

        /// <summary>
        /// 生成预定支付方式
        /// </summary>
        /// <param name="dueSaleID"></param>
        /// <param name="salePaywayList"></param>
        /// <returns></returns>
        public List<t_sale_due_payway_Model> NewEndPaywayList(string dueSaleID,List<t_sale_payway_Model> salePaywayList)
        {
            List<t_sale_due_payway_Model> endPaywayList = new List<t_sale_due_payway_Model>();
            foreach (t_sale_payway_Model payway in salePaywayList)
            {
                if (string.IsNullOrWhiteSpace(payway.duesaleid))
                {
                    t_sale_due_payway_Model endPayway = SeviceLayer.InterfaceService.DtoMapper.Convert<t_sale_payway_Model, t_sale_due_payway_Model>(payway);
                    endPayway.saleid = dueSaleID;
                    // 2 marks the payway as carried over when the booking becomes a sale.
                    endPayway.paytype = 2;//预转正
                    endPaywayList.Add(endPayway);
                }
            }
            return endPaywayList;
        }
        #endregion
    }
}
