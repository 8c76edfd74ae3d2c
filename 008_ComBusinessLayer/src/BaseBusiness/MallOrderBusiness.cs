/*
 * Keeps an in-memory list of online mall orders for this store, fed by server pushes and by full
 * syncs from the server, and turns accepted orders and refunds into local sale and return bills. A
 * background worker started by Init polls every half second. On each pass it auto-accepts orders
 * waiting for confirmation: it saves a local sale bill and then posts the new status to the
 * server. On the same pass it turns queued refunds into negated return bills. OrderList and
 * ReturnOKList are shared by the push handlers, UI callers and that worker. Double processing is
 * blocked by counting local bills by mall bill number before any save, and by the per-order
 * autogenedflag and returnflag values.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    public class MallOrderBusiness : IMallOrderBusiness
    {
        /// <summary>
        /// Lock object taken around OrderList and ReturnOKList access in the worker, Update,
        /// AutoGenOrder, UpdateReturnOK, AddReturnBill and both sync methods. Every lock is held
        /// only for a single lookup, snapshot or replace, never across a server call or a database
        /// write.
        /// </summary>
        private object Locker = new object();
        /// <summary>
        /// 商城订单列表
        /// </summary>
        private List<t_mall_order_master_Model> OrderList = new List<t_mall_order_master_Model>();
        /// <summary>
        /// 接收到退款成功订单列表
        /// </summary>
        private List<t_mall_order_master_Model> ReturnOKList = new List<t_mall_order_master_Model>();
        /// <summary>
        /// 正在退单标志
        /// </summary>
        private bool isReturnning = false;
        /// <summary>
        /// 订单小票默认打印份数
        /// </summary>
        private t_bi_parameter_Model mallOrderPrnNumsParam;
        /// <summary>
        /// 自动生成单据线程
        /// </summary>
        private BackgroundWorker bwAutoGenOrder;
        /// <summary>
        /// 默认配送员
        /// </summary>
        private string DefaultPSUserid = null;
        #region 消息推送业务

        /// <summary>
        /// 初始化业务
        /// </summary>
        public void Init()
        {
            // Starts the auto-accept loop. Calling Init a second time does not start a second
            // loop, because RunWorkerGenOrder only calls RunWorkerAsync when the worker is not
            // already busy.
            RunWorkerGenOrder();
        }

        /// <summary>
        /// 推送接收处理
        /// </summary>
        /// <param name="obj">商城推送json数据</param>
        public void Update(JObject obj)
        {
            // Handles a new-order push. It reads the order from "data", plays the new-order sound
            // and deserializes the order. It then drops the order if its billid is already listed,
            // if a local sale bill already exists for its billno, or if the online status check
            // rejects it. Otherwise it puts the order at the front of OrderList, where the worker
            // will pick it up.
            if (obj != null)
                Log4NetService.NotesToFile("收到商城订单数据:" + obj.ToString());
            // The order is carried as the text of the "data" member. A missing or whitespace-only
            // value ends the handler before any sound plays or anything is parsed.
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
                data = obj["data"].ToString();
            if (string.IsNullOrWhiteSpace(data))
                return;
            // The sound plays before the duplicate checks below, so a repeated push of an order
            // that is already known still plays the new-order sound.
            PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.NewOrder);
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.billid))
            {
                t_mall_order_master_Model exist;
                // Duplicates are detected by billid only. The lookup runs under Locker and the
                // lock is released again before the later checks and the insert.
                lock (Locker) exist = OrderList.FirstOrDefault(c => c.billid == order.billid);
                if (exist == null)
                {
                    // A status outside 1 to 8 is only logged; the order still goes through the
                    // remaining checks and can still be inserted.
                    if (order.orderstatus < 1 || order.orderstatus > 8)
                        Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "]，状态异常orderstatus=" + order.orderstatus.ToString());

                    //订单已生成，不处理
                    if (getLocalBillCount(order.billno) > 0)
                    {
                        Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "]\r\n已生成本地订单,本次接收不处理");
                        return;
                    }
                    // CheckOrderStatusOnLine returns -1 only when the pushed order says WaitSure
                    // but the server copy is in some other state than WaitPay or WaitSure. A
                    // failed query returns 1, so the order is then accepted.
                    if (CheckOrderStatusOnLine(order) < 0)
                    {
                        Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "]\r\n线上状态检查异常,本次接收不处理");
                        return;
                    }

                    // Inserting at index 0 keeps the newest order first for display. The worker
                    // sorts its own snapshot by createtime, so this position does not change the
                    // order in which orders are auto-accepted.
                    lock (Locker) OrderList.Insert(0, order);
                }
                else
                {
                    Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "], billid=" + order.billid + "，已推送到本地，本次接收不处理");
                }
            }
        }

        /// <summary>
        /// DoWork loops forever and catches exceptions per order, so this handler runs only when an
        /// exception escapes outside those per-order try blocks and the BackgroundWorker ends. The
        /// handler then calls CancelAsync on the worker.
        /// </summary>
        private void bwAutoGenOrder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).CancelAsync();
        }
        /// <summary>
        /// Endless polling loop run on the worker thread. While the till is taking a payment it
        /// only sleeps. Otherwise it runs one auto-accept pass over OrderList and one return-bill
        /// pass over ReturnOKList, then sleeps 500 ms before the next pass.
        /// </summary>
        private void bwAutoGenOrder_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                // While the till is taking a payment no bills are generated, so auto-accepting
                // never runs at the same time as a till sale. The check repeats every 500 ms.
                if (CommBusiness.PosIsPaying)
                {
                    Thread.Sleep(500);
                }
                else
                {
                    #region 查找通知单生成订单

                    // Auto-accepting runs only while the store's auto-accept setting returns "1".
                    // Queued refunds below are still processed when auto-accept is off.
                    if (CommBusiness.GetMallOrderAutoFlag() == "1" && OrderList != null)
                    {
                        List<t_mall_order_master_Model> list;
                        // Takes a snapshot of the candidates under the lock: orders in WaitSure
                        // that have not been tried yet (autogenedflag 0). The foreach then walks
                        // this copy, so pushes or syncs that change OrderList during the pass do
                        // not disturb the enumeration.
                        lock (Locker) list = OrderList.FindAll(c => c.orderstatus == (int)MallOrderStatus.WaitSure && c.autogenedflag == 0);
                        if (list != null && list.Count() > 0)
                        {
                            int num = 0;
                            // Oldest first, by createtime. Example: orders created at 10:05 and
                            // 10:01 are processed 10:01 first.
                            list = list.OrderBy(c => c.createtime).ToList();
                            foreach (var order in list)
                            {
                                try
                                {
                                    Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "," + order.billno + "] 自动接单 开始");
                                    num++;
                                    // The AutoGenOrder result is 1 on success. It is -2 when a
                                    // local sale bill already exists or a refund for the order is
                                    // already queued. It is -1 for any other failure: no detail
                                    // lines, no pay records, the save failed, or the server status
                                    // update failed.
                                    int GenNum = AutoGenOrder(order);
                                    t_mall_order_master_Model orgOrder;
                                    // Looks the order up again by billid, because a Syn during
                                    // AutoGenOrder can replace the objects in OrderList. The
                                    // result is then written to whichever entry is current.
                                    lock (Locker) orgOrder = OrderList.FirstOrDefault(c => c.billid == order.billid);
                                    if (orgOrder != null)
                                    {
                                        if (GenNum > 0)
                                        {
                                            // Flag 1 takes the order out of every later candidate
                                            // snapshot. The status comes from order, into which
                                            // AutoGenOrder has copied the server's reply.
                                            orgOrder.autogenedflag = 1;
                                            orgOrder.orderstatus = order.orderstatus;
                                            Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "," + order.billno + "] 自动接单 成功");
                                        }
                                        else
                                        {
                                            // Flag -1 also stops later passes from retrying the
                                            // order. It then stays unaccepted until an operator
                                            // acts on it or a sync brings in a fresh object with
                                            // flag 0.
                                            orgOrder.autogenedflag = -1;
                                            // For -2 the order was already handled locally or has
                                            // been refunded. The server copy is fetched, and if it
                                            // has left WaitSure the local entry takes all its
                                            // values, so the list shows the real state.
                                            if (GenNum == -2)
                                            {
                                                var rs = GetOrderInfo(order.billid);
                                                if (rs.Success)
                                                {
                                                    t_mall_order_master_Model t = (t_mall_order_master_Model)rs.Data;
                                                    if (t.orderstatus != (int)MallOrderStatus.WaitSure)
                                                        orgOrder.CopyValue(t);
                                                }
                                            }
                                            Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "," + order.billno + "] 自动接单 失败");
                                        }
                                        // OrderList can hold several entries with the same billid,
                                        // for example after a sync. Each still-untried copy gets
                                        // the same flag and values. The loop always makes progress
                                        // because the flag it copies is 1 or -1 and never 0, and
                                        // it is capped at 10 copies.
                                        int i = 0;
                                        t_mall_order_master_Model orgorderlist;
                                        lock (Locker) orgorderlist = OrderList.FirstOrDefault(c => c.billid == orgOrder.billid && c.autogenedflag == 0);
                                        while (orgorderlist != null && i < 10)
                                        {
                                            orgorderlist.autogenedflag = orgOrder.autogenedflag;
                                            orgorderlist.CopyValue(orgOrder);
                                            lock (Locker) orgorderlist = OrderList.FirstOrDefault(c => c.billid == orgOrder.billid && c.autogenedflag == 0);
                                            i++;
                                        }
                                    }
                                    else
                                    {
                                        Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "," + order.billno + "] 自动接单后，this.OrderList内找不到billid=" + order.billid + "的订单");
                                    }
                                    // Waits one second between orders but not after the last one
                                    // in the snapshot. For a snapshot of 3 orders it sleeps after
                                    // the first and second only.
                                    if (num != list.Count)
                                        Thread.Sleep(1000);
                                }
                                catch (Exception ex)
                                {
                                    // An exception before the flag is set leaves autogenedflag at
                                    // 0, so the same order is tried again on the next pass, about
                                    // half a second later.
                                    Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "," + order.billno + "] 自动接单 异常\r\n" + ex.ToString());
                                }
                            }
                        }
                    }
                    #endregion

                    #region 查找退单
                    // Refund pass. Entries are queued by UpdateReturnOK and AddReturnBill and are
                    // processed once each. An entry is flagged 1 on success and -1 on skip or
                    // failure, and it is never removed from ReturnOKList.
                    if (ReturnOKList != null && ReturnOKList.Count() > 0)
                    {
                        List<t_mall_order_master_Model> list;
                        // Snapshot of the untried refunds, taken under the lock and sorted oldest
                        // first like the accept pass.
                        lock (Locker) list = ReturnOKList.FindAll(c => c.autogenedflag == 0);
                        if (list != null && list.Count() > 0)
                        {
                            int num = 0;
                            list = list.OrderBy(c => c.createtime).ToList();
                            foreach (var order in list)
                            {
                                try
                                {
                                    //退单已生成，不处理
                                    if (getReturnBillCount(order.billno) > 0)
                                    {
                                        // A return bill already exists for this billno (billflag 1
                                        // in t_sale_master), so the entry is marked done without
                                        // saving again.
                                        order.autogenedflag = -1;
                                        Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + ",已生成过本地退单，不再处理");
                                        continue;
                                    }
                                    //退单还未生成，不处理
                                    if (getLocalBillCount(order.billno) <= 0)
                                    {
                                        // With no local sale bill for the billno there is nothing
                                        // to reverse, so no return bill is made. Refunds for
                                        // orders that were never accepted locally end here.
                                        order.autogenedflag = -1;
                                        Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + ",未在本地生成销售订单，不需要生成退单");
                                        continue;
                                    }
                                    Log4NetService.NotesToFile("商城退单[" + order.flownoFormat + "," + order.billno + "] 生成本地退单 开始");
                                    num++;
                                    // SaveReturnBill negates the pay amounts of this queued object
                                    // in place, so the entry must not be saved a second time. The
                                    // flag set just below prevents that.
                                    if (SaveReturnBill(order) > 0)
                                    {
                                        order.autogenedflag = 1;
                                        Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + ",生成本地退单成功");
                                    }
                                    else
                                    {
                                        order.autogenedflag = -1;
                                        Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + ",生成本地退单失败");
                                    }
                                    // num counts only refunds that reach the save step, while
                                    // list.Count includes the skipped ones. Example: with 3 queued
                                    // refunds where the first is skipped, num ends at 2, so the
                                    // loop also sleeps after the last processed refund.
                                    if (num != list.Count)
                                        Thread.Sleep(1000);
                                }
                                catch (Exception ex)
                                {
                                    Log4NetService.NotesToFile("商城退单[" + order.flownoFormat + "," + order.billno + "] 生成本地退单 异常\r\n" + ex.ToString());
                                }
                            }
                        }
                    }
                    #endregion

                    // Pause between passes. Together with the 500 ms sleep while paying, this sets
                    // how fast new orders and refunds are picked up.
                    Thread.Sleep(500);
                }
            }
        }
        /// <summary>
        /// Creates the worker once, with cancellation support and both handlers attached. It then
        /// starts the worker only if it is not already running, so repeated calls reuse the same
        /// single loop.
        /// </summary>
        private void RunWorkerGenOrder()
        {
            if (bwAutoGenOrder == null)
            {
                Log4NetService.NotesToFile("RunWorkerGenOrder声明自动接单相关线程");
                bwAutoGenOrder = new BackgroundWorker();
                bwAutoGenOrder.WorkerSupportsCancellation = true;
                bwAutoGenOrder.DoWork += new DoWorkEventHandler(bwAutoGenOrder_DoWork);
                bwAutoGenOrder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwAutoGenOrder_RunWorkerCompleted);
            }
            if (bwAutoGenOrder != null && !bwAutoGenOrder.IsBusy)
                bwAutoGenOrder.RunWorkerAsync();
        }

        #endregion

        #region 商城订单业务
        /// <summary>
        /// 获取商城订单本地集合
        /// </summary>
        /// <returns></returns>
        public List<t_mall_order_master_Model> GetOrderList()
        {
            // Returns the live list instance, not a copy. Syn keeps this instance and refills it,
            // while SynOld assigns a new list, after which a reference obtained earlier no longer
            // sees later changes.
            return OrderList;
        }
        /// <summary>
        /// 获取某状态的商城订单数量
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public int GetStatusNums(int status)
        {
            try
            {
                // Counts the orders that have the given status. Any exception during the scan is
                // swallowed and gives 0, as does a null list or no match.
                if (OrderList != null && OrderList.Any(c => c.orderstatus == status))
                {
                    return OrderList.Where(c => c.orderstatus == status).Count();
                }
            }
            catch
            {

            }
            return 0;
        }

        /// <summary>
        /// 保存销售单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <param name="CODPayModel"></param>
        /// <returns></returns>
        public int SaveBill(t_mall_order_master_Model orderMaster, PaywayinfoModel CODPayModel = null)
        {
            // Builds and saves a local sale bill from a mall order. NewMaster creates the master
            // row, and its saleid links every detail and pay row. Each mall detail becomes a sale
            // detail, and a positive delivery fee becomes one extra line. Payments come either
            // from CODPayModel or from the order's mall pay records. The method returns 1 when
            // SavePayInfo succeeds and -1 otherwise.
            Log4NetService.NotesToFile("商城订单[" + orderMaster.flownoFormat + "," + orderMaster.billno + "]生成销售单据 开始 " + JsonConvert.SerializeObject(orderMaster));
            MasterDBBusiness BusinessMaster = new MasterDBBusiness();//单据Master
            IDetailBusiness BusinessDetail = new DetailBusiness();//单据明细
            IPayBusiness BusinessPay = new PayBusiness();//支付明细
            // The master row is created from the order before any detail or pay row, because each
            // of those rows copies Master.saleid.
            t_sale_master_Model Master = ((IMasterDBBusiness)BusinessMaster).NewMaster(orderMaster);
            List<t_sale_detail_Model> DetailItems = new List<t_sale_detail_Model>();
            if (orderMaster.detailList != null && orderMaster.detailList.Count > 0)
            {
                foreach (t_mall_order_detail_Model p in orderMaster.detailList)
                {
                    t_sale_detail_Model d = BusinessDetail.NewDetail(p);
                    d.saleid = Master.saleid;
                    DetailItems.Add(d);
                }
                //配送费
                if (orderMaster.deliveryfee > 0)
                {
                    // A delivery fee becomes a sale line for Constants.DeliveryProduct with qty 1.
                    // Example: deliveryfee 6 gives sellprice 6, rrprice 6 and rramt 6. The line is
                    // added only when the order has product details.
                    t_sale_detail_Model d = new t_sale_detail_Model();
                    d.saleid = Master.saleid;
                    d.productid = Constants.DeliveryProduct;
                    d.productno = Constants.DeliveryProduct;
                    d.productcode = Constants.DeliveryProduct;
                    d.productname = "微商城配送费";
                    d.qty = 1;
                    d.sellprice = orderMaster.deliveryfee;
                    d.rrprice = orderMaster.deliveryfee;
                    d.rramt = orderMaster.deliveryfee;
                    d.spid = CommBusiness.GetSPID();
                    d.sid = CommBusiness.GetSID();
                    d.createtime = CommBusiness.GetDateTimeNow();
                    DetailItems.Add(d);
                }
            }
            else
            {
                Log4NetService.NotesToFile("商城订单" + orderMaster.flownoFormat + "," + orderMaster.billno + " 没有商品明细");
            }
            ObservableCollection<t_sale_payway_Model> Paylist = new ObservableCollection<t_sale_payway_Model>();
            //先生成货到付款支付方式
            if (orderMaster.payoption == 2)
            {
                // For payoption 2 the pay list is built from CODPayModel instead of from the mall
                // pay records, which are then ignored.
                Paylist = BusinessPay.InsertSalePaywayList(Paylist, CODPayModel, Master.saleid, 0, 0);
            }
            else if (orderMaster.payList != null && orderMaster.payList.Count > 0)
            {
                foreach (wx_pay_recode_Model p in orderMaster.payList)
                {
                    // Each mall pay record is converted and appended to the list. The method
                    // returns the list it builds on, so the result is reassigned on each loop.
                    Paylist = BusinessPay.MallPayToLocalPayList(Master.saleid, p, Paylist);
                }
            }

            // The master, details and pays are saved together through SavePayInfo. Its bool result
            // is the only thing mapped to 1 or -1.
            if (BusinessPay.SavePayInfo(Master, BaseSevice.ToObservableCollection(DetailItems), BaseSevice.ToObservableCollection(Paylist), null))
            {
                return 1;
            }
            return -1;
        }
        /// <summary>
        /// 同步商城未完成订单
        /// </summary>
        public void SynOld()
        {
            try
            {
                // Older single-request sync. It sends an empty "data" field, and on success it
                // clears OrderList and replaces it with the server's list under the lock. A
                // success reply with no list leaves OrderList empty. Errors are logged and leave
                // the list as it was.
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("data", "");
                var url = Constants.SERVER_URL + "/mall/queryUnFinishOrder.do";
                Log4NetService.NotesToFile("同步商城未完成订单 开始");
                string res = ClientSynBusiness.ZMHttpRequest(url, sendDics, 0);
                Log4NetService.NotesToFile("同步商城未完成订单 结束");
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        var data = (JObject)jobj["data"];
                        if (data != null)
                        {
                            lock (Locker)
                            {
                                // The list is cleared before the new one is assigned, so a success
                                // reply with an empty or missing list empties the local orders.
                                OrderList.Clear();
                                if (data["list"] != null && !string.IsNullOrWhiteSpace(data["list"].ToString()))
                                {
                                    OrderList = JsonConvert.DeserializeObject<List<t_mall_order_master_Model>>(data["list"].ToString(), ClientSynBusiness.JsonSeriSetting);
                                }
                            }
                        }
                    }
                    else
                    {
                        Log4NetService.NotesToFile("同步商城订单Syn错误:" + jobj["retmsg"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("同步商城订单Syn异常:" + ex.ToString());
            }
        }
        /// <summary>
        /// 同步商城未完成订单
        /// </summary>
        public void Syn()
        {
            // Paged sync of the server's unfinished orders. It requests pages of 200, starting at
            // page 1, and appends every page to a local list. OrderList is replaced only after the
            // last page has been fetched without error, so a failure part-way keeps the previous
            // local orders.
            int page = 0;
            int pagesize = 200;
            bool isContinue = false;
            bool isSuccess = false;
            List<t_mall_order_master_Model> list = new List<t_mall_order_master_Model>();
            do
            {
                // Page numbers start at 1 because page begins at 0 and is incremented before the
                // first request.
                page++;
                try
                {
                    Dictionary<string, string> sendParamDics = new Dictionary<string, string>();
                    sendParamDics.Add("page", page.ToString());
                    sendParamDics.Add("pagesize", pagesize.ToString());
                    Dictionary<string, string> sendDics = new Dictionary<string, string>();
                    sendDics.Add("data", JsonConvert.SerializeObject(sendParamDics));
                    var url = Constants.SERVER_URL + "/mall/queryUnFinishOrderByPage.do";
                    Log4NetService.NotesToFile("请求queryUnFinishOrderByPage 同步商城【未完成订单】第" + page.ToString() + "页 开始");
                    string res = ClientSynBusiness.ZMHttpRequest(url, sendDics, 30);
                    Log4NetService.NotesToFile("返回queryUnFinishOrderByPage 同步商城【未完成订单】第" + page.ToString() + "页 结束");
                    if (!string.IsNullOrWhiteSpace(res))
                    {
                        var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                        if (ClientSynBusiness.isSuccess(jobj))
                        {
                            var data = (JObject)jobj["data"];
                            if (data != null)
                            {
                                List<t_mall_order_master_Model> tmplist = new List<t_mall_order_master_Model>();
                                if (data["list"] != null && !string.IsNullOrWhiteSpace(data["list"].ToString()))
                                {
                                    tmplist = JsonConvert.DeserializeObject<List<t_mall_order_master_Model>>(data["list"].ToString(), ClientSynBusiness.JsonSeriSetting);
                                }
                                list.AddRange(tmplist);
                                isSuccess = true;
                                // Another page is requested only when this one was full. Example:
                                // 450 orders come back as 200, 200 and 50, so the loop stops after
                                // page 3. With exactly 400, a third request returns 0 orders and
                                // then stops.
                                isContinue = (tmplist.Count >= pagesize);
                                Log4NetService.NotesToFile("同步商城【未完成订单】第" + page.ToString() + "页下载订单共" + tmplist.Count.ToString() + "个，本次累计下载订单共" + list.Count.ToString() + "个");
                            }
                        }
                        else
                        {
                            isContinue = false;
                            isSuccess = false;
                            Log4NetService.NotesToFile("同步商城订单Syn错误:" + jobj["retmsg"].ToString());
                        }
                    }
                    else
                    {
                        isContinue = false;
                        isSuccess = false;
                        Log4NetService.NotesToFile("同步商城订单Syn错误，接口返回为空");
                    }
                }
                catch (Exception ex)
                {
                    isContinue = false;
                    isSuccess = false;
                    Log4NetService.NotesToFile("同步商城订单Syn异常:" + ex.ToString());
                }
            } while (isContinue);
            // A failed, empty or unsuccessful reply on any page sets isSuccess to false and ends
            // the loop, so a partial download is never written into OrderList.
            if (isSuccess)
            {
                lock (Locker)
                {
                    OrderList.Clear();
                    OrderList.AddRange(list);
                }
            }
        }
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="master"></param>
        /// <param name="status"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public BusunessResult UpdateStatus(t_mall_order_master_Model master, int status, Dictionary<string, object> param = null)
        {
            // Posts a status change for an order to the server. The request carries the order
            // identity, its current status and the target status. Express fields are added for
            // PaySure, and a courier id is added for WaitSure when the in-house delivery setting
            // applies. Third-party delivery fields are added when those settings are on. On
            // success, Data holds the order as returned by the server; the caller's object is not
            // changed.
            bool success = false;
            string msg = "";
            string data = "";
            try
            {
                object expressid = null;//快递单表
                object expressno = null;
                object deliverytype = null;
                object deliverycode = null;
                object psuserid = null;
                if (param != null)
                {
                    param.TryGetValue("expressid", out expressid);
                    param.TryGetValue("expressno", out expressno);
                    param.TryGetValue("deliverytype", out deliverytype);
                    param.TryGetValue("deliverycode", out deliverycode);
                    param.TryGetValue("psuserid", out psuserid);
                }
                // deliverytype from param is converted to Int16, so a value that cannot be
                // converted throws and is reported through the catch as msg. When param has no
                // entry the value is 0.
                int targetdeliverytype = deliverytype != null ? Convert.ToInt16(deliverytype) : 0;
                string targetdeliverycode = deliverycode == null ? "" : deliverycode.ToString();
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("billid", master.billid);
                sendDics.Add("billno", master.billno);
                sendDics.Add("orderstatus", master.orderstatus.ToString());
                sendDics.Add("status", status.ToString());
                // Express company and tracking number are sent only for PaySure, as empty strings
                // when param lacks them.
                if (status == (int)MallOrderStatus.PaySure)
                {
                    sendDics.Add("expressid", (expressid != null ? expressid.ToString() : ""));
                    sendDics.Add("expressno", (expressno != null ? expressno.ToString() : ""));
                }
                // A courier id is sent only when accepting (WaitSure), when the in-house delivery
                // setting is "1", and when the order's deliverytype is 2. AutoGenOrder fills
                // psuserid from GetDefaultPSUserid under the same condition.
                if (status == (int)MallOrderStatus.WaitSure && CommBusiness.GetHSMallPSFag() == "1" && master.deliverytype == 2)
                {
                    //指定配送员
                    sendDics.Add("psuserid", (psuserid != null ? psuserid.ToString() : ""));
                }
                // Third-party delivery fields are considered only when other-courier delivery is
                // enabled and at least one of the three courier settings is "1".
                if (CommBusiness.systemParam.WXMALL_IsOtherPS == "1")
                {
                    if (CommBusiness.systemParam.WXMALL_IsDaDaPS == "1" || CommBusiness.systemParam.WXMALL_IsShanSongPS == "1" || CommBusiness.systemParam.WXMALL_IsShunFengPS == "1")
                    {
                        // The order starts as third-party when its errandflag is 1. When
                        // accepting, it also becomes third-party if a default courier is
                        // configured (setting not "0") or the caller asked for deliverytype 1.
                        bool isothervendor = (master.errandflag == 1);
                        if (status == (int)MallOrderStatus.WaitSure)
                        {
                            if (CommBusiness.systemParam.WXMALL_IsDaDaPSDefault != "0" || targetdeliverytype == 1)
                            {
                                isothervendor = true;
                            }
                            // For orders not already set to either of the two courier delivery
                            // types, a missing delivery code is filled from the default setting.
                            // Example: setting "3" with no deliverycode in param gives
                            // Constants.MALLDeliveryCode_SF, "2" gives the ShanSong code, and any
                            // other non-"0" value gives the DADA code. A code passed by the caller
                            // is always kept.
                            if (master.deliverytype != (int)MallOrderDeliveryType.DadaPS && master.deliverytype != (int)MallOrderDeliveryType.SenderPS && CommBusiness.systemParam.WXMALL_IsDaDaPSDefault != "0")
                            {
                                switch (CommBusiness.systemParam.WXMALL_IsDaDaPSDefault)
                                {
                                    case "2":
                                        targetdeliverycode = !string.IsNullOrWhiteSpace(targetdeliverycode) ? targetdeliverycode : Constants.MALLDeliveryCode_ShanSong;
                                        break;
                                    case "3":
                                        targetdeliverycode = !string.IsNullOrWhiteSpace(targetdeliverycode) ? targetdeliverycode : Constants.MALLDeliveryCode_SF;
                                        break;
                                    default:
                                        targetdeliverycode = !string.IsNullOrWhiteSpace(targetdeliverycode) ? targetdeliverycode : Constants.MALLDeliveryCode_DADA;
                                        break;
                                }

                            }
                        }
                        // For a third-party order deliverycode is always sent, and citycode,
                        // shop_no and source_id are always present. They carry store settings only
                        // when the code equals the literal "DADA" and are empty strings otherwise.
                        if (isothervendor)
                        {
                            sendDics.Add("deliverycode", targetdeliverycode);
                            if (targetdeliverycode.Equals("DADA"))
                            {
                                sendDics.Add("citycode", CommBusiness.systemParam.WXMALL_STORE_DaCode);
                                sendDics.Add("shop_no", CommBusiness.systemParam.WXMALL_StationId);//达达店铺，shanSong骑手密钥
                                sendDics.Add("source_id", CommBusiness.systemParam.WXMALL_SourceId);
                            }
                            else
                            {
                                sendDics.Add("citycode", "");
                                sendDics.Add("shop_no", "");
                                sendDics.Add("source_id", "");
                            }
                        }
                    }
                }

                // Each update carries a fresh query result id from ClientSynBusiness along with
                // the status fields.
                sendDics.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());

                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/updateStatus.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            // The server's copy replaces master, and the UI selection state
                            // IsSelected is carried over from the old object.
                            bool selected = master.IsSelected;
                            master = JsonConvert.DeserializeObject<t_mall_order_master_Model>(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            master.IsSelected = selected;
                            Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新状态成功，更新后状态为【" + master.orderstatus.ToString() + master.orderstatusText + "】");
                        }
                    }
                    else if (jobj["retcode"] != null && jobj["retcode"].ToString().Equals("999"))
                    {
                        // Reply code "999" is also counted as success, and the order copy is taken
                        // in the same way. The retmsg text is returned in the result's data string
                        // so the caller can show it; this is the reply the log records as the
                        // status updated but the delivery order failing.
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            bool selected = master.IsSelected;
                            master = JsonConvert.DeserializeObject<t_mall_order_master_Model>(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            master.IsSelected = selected;
                            Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新状态成功，达达下单失败，更新后状态为【" + master.orderstatus.ToString() + master.orderstatusText + "】");
                        }
                        data = jobj["retmsg"].ToString();
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                        Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新状态失败：" + msg);
                    }

                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新状态异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg, master, data);
        }
        /// <summary>
        /// 获取订单在本地生成的单据个数
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int getLocalBillCount(string billno)
        {
            // Counts this store's local sale bills (saletype 2, billflag 0) whose mallbill equals
            // billno. Single quotes in billno are doubled before it is placed in the SQL text, and
            // a null billno is matched as an empty string. A null scalar result counts as 0.
            var rows = DbHelper.ExecuteScalar(string.Format(@"select Count(*) from t_sale_master where sid={0} and saletype = 2 and mallbill = '{1}' and billflag = 0 ", CommBusiness.GetSID(), (billno ?? "").Replace("'", "''")));
            if (rows != null)
                return Convert.ToInt32(rows);
            return 0;
        }

        /// <summary>
        /// 推送收到，确认取消消息
        /// </summary>
        /// <param name="obj">商城推送json数据</param>
        public void UpdateCancel(JObject obj)
        {
            // Handles a confirmed-cancel push. It plays the cancel sound and copies orderstatus
            // and oktime onto the matching OrderList entry. If no entry matches, it starts a full
            // Syn in the background so the order list catches up with the server.
            if (obj != null)
                Log4NetService.NotesToFile("收到商城确认取消订单数据:" + obj.ToString());
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
                data = obj["data"].ToString();
            if (string.IsNullOrWhiteSpace(data))
                return;
            PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.CancelOrder);
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.billid))
            {
                // The lookup by billid updates the first matching entry only; other copies with
                // the same billid keep their old status.
                var master = OrderList.FirstOrDefault(c => c.billid == order.billid);
                if (master != null)
                {
                    master.orderstatus = order.orderstatus;
                    master.oktime = order.oktime;
                }
                else
                {
                    Log4NetService.NotesToFile("本地未找到待确认取消单据[" + order.billno + "], 取货码[" + order.takecode + "]");
                    try
                    {
                        // A background thread re-syncs the order list from the server.
                        Thread SynOrderThread = new Thread(() =>
                        {
                            CommBusiness.mallOrderBusuness.Syn();
                        });
                        // The sync thread is marked as background so it does not keep the process
                        // alive at exit. The calling push handler returns at once instead of
                        // waiting for the paged download.
                        SynOrderThread.SetApartmentState(ApartmentState.STA);
                        SynOrderThread.IsBackground = true;
                        SynOrderThread.Start();
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile("同步商城订单异常：" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 按时间段查询历史订单
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public BusunessResult QueryFinishOrder(DateTime startDate, DateTime endDate, int currentPage, int pageSize, string code)
        {
            // Queries finished orders for a date range, page and search code. On success, Data is
            // an object array of two items: the total count first, then the page of orders. count
            // stays 0 when the reply has none.
            bool success = false;
            string msg = "";
            int count = 0;
            List<t_mall_order_master_Model> list = new List<t_mall_order_master_Model>();
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("page", currentPage.ToString());
                sendDics.Add("pagesize", pageSize.ToString());
                // Only the date part of each argument is used. The range runs from 00:00:00 on
                // startDate to 23:59:59 on endDate, so the same date for both covers that whole
                // day.
                sendDics.Add("startdate", startDate.ToString("yyyy-MM-dd 00:00:00"));
                sendDics.Add("enddate", endDate.ToString("yyyy-MM-dd 23:59:59"));
                sendDics.Add("code", code);
                var url = Constants.SERVER_URL + "/mall/queryFinishOrder.do";
                Log4NetService.NotesToFile("查找商城已完成订单 开始");
                string res = ClientSynBusiness.ZMHttpRequest(url, sendDics, 0);
                Log4NetService.NotesToFile("查找商城已完成订单 结束");
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        var data = (JObject)jobj["data"];
                        if (data != null)
                        {
                            success = true;
                            if (data["list"] != null && !string.IsNullOrWhiteSpace(data["list"].ToString()))
                            {
                                list = JsonConvert.DeserializeObject<List<t_mall_order_master_Model>>(data["list"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            }
                            if (data["count"] != null && !string.IsNullOrWhiteSpace(data["count"].ToString()))
                            {
                                count = Convert.ToInt32(data["count"].ToString());
                            }
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // Data is packed as object[] { count, list }, so callers must unpack it by position.
            return new BusunessResult(success, msg, new object[] { count, list });
        }

        /// <summary>
        /// 更新是否已打标记
        /// </summary>
        /// <param name="master"></param>
        public BusunessResult UpdateIsPrint(t_mall_order_master_Model master)
        {
            // Marks an order as printed on the server. After a successful reply, the matching
            // local entry's isprint is set to 1 so the list shows it without a resync.
            bool success = false;
            string msg = "";
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("billid", master.billid);
                sendDics.Add("billno", master.billno);
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/updateIsPrint.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        // The local change happens only after the server accepts it, and only on
                        // the first entry with that billid.
                        var exist = OrderList.FirstOrDefault(c => c.billid == master.billid);
                        if (exist != null)
                        {
                            if (exist.isprint != 1)
                                exist.isprint = 1;
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新已打印异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg);
        }

        #endregion

        #region 商城退单业务
        /// <summary>
        /// 获取订单在本地生成的退单个数
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int getReturnBillCount(string billno)
        {
            // Same count as getLocalBillCount but for return bills (billflag 1, which
            // SaveReturnBill sets). A result above 0 means the refund has already been recorded
            // locally.
            var rows = DbHelper.ExecuteScalar(string.Format(@"select Count(*) from t_sale_master where sid={0} and saletype = 2 and mallbill = '{1}' and billflag = 1 ", CommBusiness.GetSID(), (billno ?? "").Replace("'", "''")));
            if (rows != null)
                return Convert.ToInt32(rows);
            return 0;
        }
        /// <summary>
        /// 保存退单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public int SaveReturnBill(t_mall_order_master_Model orderMaster)
        {
            // Builds and saves a return bill that mirrors SaveBill with the signs reversed. Master
            // amounts, detail quantities, the delivery-fee line and the pay amounts are negated,
            // and billflag is set to 1. After a successful save it forces one upload of sale bills
            // and returns 1. A failed save returns -1.
            Log4NetService.NotesToFile("商城退单[" + orderMaster.flownoFormat + "," + orderMaster.billno + "]生成退货单据 开始 " + JsonConvert.SerializeObject(orderMaster));
            MasterDBBusiness BusinessMaster = new MasterDBBusiness();//单据Master
            IDetailBusiness BusinessDetail = new DetailBusiness();//单据明细
            IPayBusiness BusinessPay = new PayBusiness();//支付明细
            t_sale_master_Model Master = ((IMasterDBBusiness)BusinessMaster).NewMaster(orderMaster);
            // billflag 1 marks the bill as a return. getReturnBillCount counts exactly these rows
            // to block a second return for the same billno.
            Master.billflag = 1;//退货状态
            Master.retailamt = Master.retailamt * (-1);
            Master.amt = Master.amt * (-1);
            Master.payment = Master.payment * (-1);
            Master.change = Master.change * (-1);
            Master.RemoveZero = Master.RemoveZero * (-1);
            List<t_sale_detail_Model> DetailItems = new List<t_sale_detail_Model>();
            if (orderMaster.detailList != null && orderMaster.detailList.Count > 0)
            {
                foreach (var p in orderMaster.detailList)
                {
                    t_sale_detail_Model d = BusinessDetail.NewDetail(p);
                    d.saleid = Master.saleid;
                    // Quantities and order quantities are negated, while the prices built by
                    // NewDetail keep their sign. presentflag 2 marks each line as a return on the
                    // printout.
                    d.qty = d.qty * (-1);
                    d.createtime = CommBusiness.GetDateTimeNow();
                    d.presentflag = 2;//打印的是退
                    d.orderqty = d.orderqty * (-1);
                    DetailItems.Add(d);
                }
                if (orderMaster.deliveryfee > 0)
                {
                    // The delivery fee is reversed with qty -1 and a negative amount but a
                    // positive unit price. Example: deliveryfee 6 gives qty -1, sellprice 6 and
                    // rramt -6.
                    t_sale_detail_Model d = new t_sale_detail_Model();
                    d.saleid = Master.saleid;
                    d.productid = Constants.DeliveryProduct;
                    d.productno = Constants.DeliveryProduct;
                    d.productcode = Constants.DeliveryProduct;
                    d.productname = "微商城配送费";
                    d.qty = -1;
                    d.sellprice = orderMaster.deliveryfee;
                    d.rrprice = orderMaster.deliveryfee;
                    d.rramt = orderMaster.deliveryfee * -1;
                    d.spid = CommBusiness.GetSPID();
                    d.sid = CommBusiness.GetSID();
                    d.createtime = CommBusiness.GetDateTimeNow();
                    DetailItems.Add(d);
                }
            }
            else
            {
                Log4NetService.NotesToFile("商城订单" + orderMaster.billno + " 没有商品明细");
            }
            ObservableCollection<t_sale_payway_Model> Paylist = new ObservableCollection<t_sale_payway_Model>();
            if (orderMaster.payList != null && orderMaster.payList.Count > 0)
            {
                foreach (wx_pay_recode_Model p in orderMaster.payList)
                {
                    // payamt is negated on the order's own pay records, not on a copy. Saving the
                    // same object twice would therefore flip the amounts back to positive.
                    // AddReturnBill queues a deep clone for this reason, so the OrderList entry is
                    // not changed.
                    p.payamt = p.payamt * (-1);
                    Paylist = BusinessPay.MallPayToLocalPayList(Master.saleid, p, Paylist);
                }
            }
            if (BusinessPay.SavePayInfo(Master, BaseSevice.ToObservableCollection(DetailItems), BaseSevice.ToObservableCollection(Paylist), null))
            {
                // The return bill is uploaded at once, with the force argument true, instead of
                // waiting for the normal upload.
                BusinessPay.UploadSaleBill(true);//强制上传一次
                return 1;
            }
            return -1;
        }
        /// <summary>
        /// 推送退款成功消息
        /// </summary>
        /// <param name="obj">商城推送json数据</param>
        public void UpdateReturnOK(JObject obj)
        {
            // Handles a refund-success push. The local order is marked ReturnOk and its returnflag
            // is set, and a second push for the same order stops there. The deserialized order is
            // then queued in ReturnOKList, unless that billid is already queued, and the worker
            // makes the return bill.
            if (obj != null)
                Log4NetService.NotesToFile("收到商城退款成功数据:" + obj.ToString());
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
                data = obj["data"].ToString();
            if (string.IsNullOrWhiteSpace(data))
                return;
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order == null)
            {
                Log4NetService.NotesToFile("商城退单,解析json对象为null");
                return;
            }
            // An order missing from OrderList is still queued. The worker then decides, from the
            // local bill counts, whether a return bill is needed.
            var master = OrderList.FirstOrDefault(c => c.billid == order.billid);
            if (master != null)
            {
                master.orderstatus = (int)MallOrderStatus.ReturnOk;
                // The status is set to ReturnOk before the returnflag check, so a repeated push
                // still refreshes the status while being ignored otherwise.
                if (master.returnflag == 1)
                {
                    Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + ",已接收过退款成功推送，不处理");
                    return;
                }
                else
                    master.returnflag = 1;
            }
            //退单可能已生成，
            lock (Locker)
            {
                // The queue is deduplicated by billid under the lock, so the same refund cannot be
                // queued twice by two handlers.
                if (ReturnOKList.FirstOrDefault(c => c.billid == order.billid) == null)
                {
                    //添加到有退款成功集合，主线程去生成退单
                    ReturnOKList.Add(order);
                }
                else
                {
                    Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + "，已推送到本地，本次接收不处理");
                }
            }
        }
        /// <summary>
        /// 添加退单
        /// </summary>
        /// <param name="order"></param>
        public void AddReturnBill(t_mall_order_master_Model order)
        {
            // Queues a refund for an order that is already in memory, for example from a UI
            // action. It uses the same returnflag and billid checks as UpdateReturnOK but does not
            // change orderstatus.
            if (order == null)
            {
                Log4NetService.NotesToFile("商城退单,解析json对象为null");
                return;
            }
            var master = OrderList.FirstOrDefault(c => c.billid == order.billid);
            if (master != null)
            {
                if (master.returnflag == 1)
                {
                    Log4NetService.NotesToFile("商城退单:" + order.flownoFormat + "," + order.billno + ",已处理退单，不重复处理");
                    return;
                }
                else
                    master.returnflag = 1;
            }
            // A deep clone is queued because SaveReturnBill negates pay amounts in place. The
            // clone keeps the entry shown in OrderList unchanged.
            var returnOrder = order.DeepClone();
            Log4NetService.NotesToFile("商城退单:" + returnOrder.flownoFormat + "," + returnOrder.billno + "，添加到待生成退单集合");
            //退单可能已生成，
            lock (Locker)
            {
                if (ReturnOKList.FirstOrDefault(c => c.billid == returnOrder.billid) == null)
                {
                    //添加到有退款成功集合，主线程去生成退单
                    ReturnOKList.Add(returnOrder);
                }
                else
                {
                    Log4NetService.NotesToFile("商城退单:" + returnOrder.flownoFormat + "," + returnOrder.billno + "，已添加到待生成退单集合，本次添加不处理");
                }
            }
        }
        /// <summary>
        /// 推送退款成功消息
        /// </summary>
        /// <param name="obj">商城推送json数据</param>
        public void ReturnBill(JObject obj)
        {
            // Refund push handled at once on the calling thread instead of through the worker
            // queue. It marks the local order, skips orders that already have a return bill or
            // were never sold locally, then saves the return bill and forces an upload.
            if (obj != null)
                Log4NetService.NotesToFile("收到商城退款成功数据:" + obj.ToString());
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
                data = obj["data"].ToString();
            if (string.IsNullOrWhiteSpace(data))
                return;

            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order == null)
            {
                Log4NetService.NotesToFile("商城退单,解析json对象为null");
                return;
            }
            // It finds the order through the shared CommBusiness.mallOrderBusuness instance rather
            // than this object's own field, so the status and returnflag changes land on that
            // instance's list.
            var orderlist = CommBusiness.mallOrderBusuness.GetOrderList();
            if (orderlist != null)
            {
                var master = orderlist.FirstOrDefault(c => c.billid == order.billid);
                if (master != null)
                {
                    master.orderstatus = (int)MallOrderStatus.ReturnOk;
                    if (master.returnflag == 1)
                    {
                        Log4NetService.NotesToFile("商城退单:" + order.billno + ",已接收过退款成功推送，不处理");
                        return;
                    }
                    else
                        master.returnflag = 1;
                }
            }

            //退单已生成，不处理
            if (getReturnBillCount(order.billno) > 0)
            {
                // A return bill for this billno already exists, so nothing is saved, even when
                // returnflag was just set above.
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",已生成过本地退单，不再处理");
                return;
            }
            //退单还未生成，不处理
            if (getLocalBillCount(order.billno) <= 0)
            {
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",未在本地生成销售订单，不需要生成退单");
                return;
            }

            // SaveReturnBill negates the pay amounts of this freshly deserialized order, which is
            // not shared with OrderList.
            if (SaveReturnBill(order) > 0)
            {
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",生成本地退单成功");
                IPayBusiness BusinessPay = new PayBusiness();
                BusinessPay.UploadSaleBill(true);//强制上传单据
            }
            else
            {
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",生成本地退单失败");
            }
        }
        #endregion

        #region 自动接单接口
        /// <summary>
        /// 自动接单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public int AutoGenOrder(t_mall_order_master_Model orderMaster)
        {
            //已经生成过本地订单则不处理
            if (getLocalBillCount(orderMaster.billno) > 0)
            {
                Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n已生成本地订单,接单失败");
                // -2 tells the worker that the order was already handled, so it fetches the server
                // copy to refresh the local entry.
                return -2;
            }
            if (orderMaster.detailList == null || orderMaster.detailList.Count <= 0)
            {
                Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n明细商品无效,接单失败");
                return -1;
            }
            lock (Locker)
            {
                // An order whose refund is already queued is not accepted, so no sale bill is
                // created for money that has been returned. It also returns -2, which makes the
                // worker refresh the order from the server.
                if (ReturnOKList != null && ReturnOKList.Any(c => c.billno.Equals(orderMaster.billno)))
                {
                    Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n已收到退款成功推送,接单失败");
                    return -2;
                }
            }
            PaywayinfoModel CODPayModel = null;
            bool CanAfreshOrder = false;
            // For payoption 2, CanAfreshOrder is still false at this point, so the else branch
            // runs. It sets the flag without calling SaveBill, and the flow goes straight to the
            // status update.
            if (orderMaster.payoption == 2)
            {
                if (CanAfreshOrder && CODPayModel != null)
                {
                    if (SaveBill(orderMaster, CODPayModel) > 0)
                    {
                        CanAfreshOrder = true;
                    }
                }
                else
                {
                    CanAfreshOrder = true;
                }
            }
            else
            {
                // A non-payoption-2 order needs at least one pay record, and the local sale bill
                // must save before the server is told the order is accepted.
                if (orderMaster.payList == null || orderMaster.payList.Count <= 0)
                {
                    Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n无付款记录,接单失败");
                    return -1;
                }
                if (SaveBill(orderMaster, null) > 0)
                {
                    CanAfreshOrder = true;
                }
            }
            if (CanAfreshOrder)
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                // Same condition as in UpdateStatus. The default courier id is read from the
                // cached parameter through GetDefaultPSUserid.
                if (CommBusiness.GetHSMallPSFag() == "1" && orderMaster.deliverytype == 2)
                {
                    param.Add("psuserid", GetDefaultPSUserid());
                }
                // The print count is read again from the store parameters on every accept, with
                // "1" as the default when the parameter is missing.
                mallOrderPrnNumsParam = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.MallOrderPrnNums, "1");
                CommBusiness.UploadMallOrder = true;
                // The server is moved to WaitSure only after the local bill is saved. If this call
                // fails, the method returns -1 even though the local sale bill now exists, and a
                // later retry would then get -2 from the local bill check.
                var rs = UpdateStatus(orderMaster, (int)MallOrderStatus.WaitSure, param);
                if (rs.Success)
                {
                    t_mall_order_master_Model master = (t_mall_order_master_Model)rs.Data;
                    // The server's status is copied into orderMaster. The worker reads it back
                    // from this object to update the OrderList entry.
                    orderMaster.orderstatus = master.orderstatus;
                    if (CommBusiness.GetMallOrderAutoPrintFlag() == "1")
                    {
                        // Prints one ticket per configured copy, each from a deep clone so
                        // PrintOrder's edits to pay records do not reach the order. Example:
                        // parameter value "2" prints two tickets. The value is parsed with
                        // int.Parse, so it must be an integer string.
                        for (int i = 0; i < int.Parse(mallOrderPrnNumsParam.value); i++)
                        {
                            PrintOrder(orderMaster.DeepClone());
                        }
                    }
                    return 1;
                }
            }
            return -1;
        }
        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="orderMaster"></param>
        public void PrintOrder(t_mall_order_master_Model orderMaster)
        {
            try
            {
                // Prints a mall order ticket. For member orders it builds the member record from
                // the local store and takes id, number and name from the order. When online, it
                // replaces points, balance and total spend with the server's figures before
                // choosing the ticket layout. Exceptions are logged and the end-of-print line is
                // always written.
                Log4NetService.NotesToFile("商城订单号：" + orderMaster.billno + "开始打印");
                t_vip_info_Model VipModel = null;
                t_vip_info_Model ServerVipModel = null;
                if (!string.IsNullOrWhiteSpace(orderMaster.vipid))
                {
                    VipModel = DBBusiness.memberBusiness.QueryVIP<Models.DBModels.MemberInfoModel>(orderMaster.vipid);
                    // A member unknown locally still prints with the id, number and name taken
                    // from the order, because an empty model is created for it.
                    if (VipModel == null)
                        VipModel = new t_vip_info_Model();
                    VipModel.vipid = orderMaster.vipid;
                    VipModel.vipno = orderMaster.vipno;
                    VipModel.vipname = orderMaster.vipname;
                    // Server figures are fetched only while the system is online. Offline tickets
                    // show the local member values.
                    if (CommBusiness.systemParam.IsOnline)
                    {
                        var rs = DBBusiness.memberBusiness.GetMemberInfo(orderMaster.vipid, 0);
                        if (rs.Success)
                        {
                            ServerVipModel = (Models.DBModels.MemberInfoModel)rs.Data;
                        }
                    }
                    if (ServerVipModel != null)
                    {
                        VipModel.nowpoint = ServerVipModel.nowpoint;
                        VipModel.nowmoney = ServerVipModel.nowmoney;
                        VipModel.allsalemoney = ServerVipModel.allsalemoney;
                        if (orderMaster.payList != null && orderMaster.payList.Count > 0 && orderMaster.payList.Where(c => c.vipid == ServerVipModel.vipid).Count() > 0)
                        {
                            // Only the first pay record paid by this member gets the server
                            // balance. Balance here means the member's stored money, nowmoney.
                            orderMaster.payList.FirstOrDefault(c => c.vipid == ServerVipModel.vipid).nowmoney = ServerVipModel.nowmoney;
                        }
                    }
                }
                // Store setting "1" picks the alternative ticket layout, PrnMallOrderInfoRMF. Any
                // other value uses the standard PrnMallOrderInfo.
                if (CommBusiness.GetMallOrderMallSpecPrintFlag() == "1")
                {
                    PrnModelBusiness.PrnMallOrderInfoRMF(orderMaster, VipModel);
                }
                else
                {
                    PrnModelBusiness.PrnMallOrderInfo(orderMaster, VipModel);
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("商城订单 打印异常:\r\n" + ex.Message);
            }
            // Written after the try/catch, so a failed print still logs its end line.
            Log4NetService.NotesToFile("商城订单号：" + orderMaster.billno + "结束打印");
        }

        /// <summary>
        /// 根据订单ID获取订单详情
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult GetOrderInfo(string billid)
        {
            // Fetches one order from the server by billid. A success reply with an empty "data"
            // still has Success true but a null Data, so callers must check for null.
            bool success = false;
            string msg = "";
            t_mall_order_master_Model master = null;
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("billid", billid);
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/getOrderInfo.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            master = JsonConvert.DeserializeObject<t_mall_order_master_Model>(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("查询商城订单GetOrderInfo异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg, master);
        }
        /// <summary>
        /// 查询商城线上单状态是否异常
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private int CheckOrderStatusOnLine(t_mall_order_master_Model order)
        {
            // Compares the pushed order with the server copy. Only a local WaitSure order whose
            // server status is neither WaitPay nor WaitSure returns -1. A failed query or a null
            // copy returns 1, so a network error does not block a new order.
            var rs = GetOrderInfo(order.billid);
            if (rs.Success)
            {
                t_mall_order_master_Model m = (t_mall_order_master_Model)rs.Data;
                if (m != null)
                {
                    if (order.orderstatus == (int)MallOrderStatus.WaitSure && m.orderstatus != (int)MallOrderStatus.WaitPay && m.orderstatus != (int)MallOrderStatus.WaitSure)
                    {
                        Log4NetService.NotesToFile("商城订单[" + order.flownoFormat + "],本地状态[" + order.orderstatusText + "]与线上状态[" + m.orderstatusText + "(" + m.orderstatus.ToString() + ")]不同");
                        return -1;
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// 获取快递单编号
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetExpressInfo()
        {
            // Loads the express companies from the server as anonymous objects with value set to
            // the code and text set to the name. An entry missing either field is left out.
            bool success = false;
            string msg = "";
            List<object> objList = new List<object>();
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/getExpressInfos.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            foreach (JObject job in (JArray)jobj["data"])
                            {
                                string code = "";
                                string name = "";
                                if (job["code"] != null && !string.IsNullOrWhiteSpace(job["code"].ToString()))
                                {
                                    code = job["code"].ToString();
                                }
                                if (job["name"] != null && !string.IsNullOrWhiteSpace(job["name"].ToString()))
                                {
                                    name = job["name"].ToString();
                                }
                                // Both code and name must be non-blank for an entry to be listed.
                                if (!string.IsNullOrWhiteSpace(code) && !string.IsNullOrWhiteSpace(name))
                                    objList.Add(new { value = code, text = name });
                            }
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("查询商城订单GetOrderInfo异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg, objList);
        }
        /// <summary>
        /// 获取商城营业状态
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetMallStatus()
        {
            // Reads the store's mall trading status. Here "data" holds a JSON string that is
            // parsed again, and its WXMALL_STATUS is converted to Int16. When the value is
            // missing, status stays 0.
            bool success = false;
            string msg = "";
            int status = 0;
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/getMallParam.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            // The second parse is needed because the parameters arrive as
                            // serialized text inside "data", not as a nested object.
                            JObject param = (JObject)JsonConvert.DeserializeObject(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            if (param != null && param["WXMALL_STATUS"] != null && !string.IsNullOrWhiteSpace(param["WXMALL_STATUS"].ToString()))
                            {
                                status = Convert.ToInt16(param["WXMALL_STATUS"]);
                            }
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("获取商城营业状态GetMallStatus异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg, status);
        }

        /// <summary>
        /// 更改商城营业状态
        /// </summary>
        /// <returns></returns>
        public BusunessResult UpdateMallStatus(int status)
        {
            // Sends the new trading status as a number. Only success or the server's retmsg comes
            // back, and the local status is not cached.
            bool success = false;
            string msg = "";
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("status", status.ToString()); 
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/updateMallStatus.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("更改商城营业状态UpdateMallStatus异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg);
        }
        #endregion

        #region 重新配送、骑手消息推送
        /// <summary>
        /// 重新配送
        /// </summary>
        /// <returns></returns>
        public BusunessResult AfreshOrder(t_mall_order_master_Model master, int deliverytype, int reasonid, string reason, string deliverycode)
        {
            // Asks the server to dispatch an order again with a new delivery type and courier
            // code, giving a reason. On success, Data holds the server's copy of the order with
            // the old IsSelected value kept.
            bool success = false;
            string msg = "";
            try
            {
                string citycode = "";
                string shop_no = "";
                string source_id = "";
                // Store city, shop and source settings are sent only for deliverytype 2 or 3 with
                // the literal code "DADA"; in every other case they are empty strings.
                // deliverycode must not be null here, since Equals is called on it.
                if (deliverytype == 2 || deliverytype == 3)
                {
                    if (deliverycode.Equals("DADA"))
                    {
                        citycode = CommBusiness.systemParam.WXMALL_STORE_DaCode;
                        shop_no = CommBusiness.systemParam.WXMALL_StationId;//达达店铺
                        source_id = CommBusiness.systemParam.WXMALL_SourceId;                        
                    }
                }
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("deliverytype", deliverytype.ToString());
                sendDics.Add("deliverycode", deliverycode);
                sendDics.Add("citycode", citycode);
                sendDics.Add("shop_no", shop_no);
                sendDics.Add("source_id", source_id);
                sendDics.Add("billid", master.billid);
                // A reasonid of 0 is sent as an empty string, so 0 means no preset reason was
                // chosen and reason carries the text.
                sendDics.Add("reasonid", reasonid == 0 ? "" : reasonid.ToString());
                sendDics.Add("reason", reason);
                sendDics.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/afreshOrder.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            bool selected = master.IsSelected;
                            master = JsonConvert.DeserializeObject<t_mall_order_master_Model>(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            master.IsSelected = selected;
                            Log4NetService.NotesToFile("商城订单" + master.billno + ", 达达重新配送成功，更新后状态为【" + master.orderstatus.ToString() + master.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                        Log4NetService.NotesToFile("商城订单" + master.billno + ", 达达重新配送失败：" + msg);
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("商城订单" + master.billno + ", 达达重新配送异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg, master);
        }
        /// <summary>
        /// 推送骑手状态
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateRiderStatus(JObject obj)
        {
            // Handles a rider status push. Order and rider status are copied onto the matching
            // OrderList entry. A rider cancel also stores the cancel message type and the
            // courier's bill id and plays an alert. When the rider picks up the order, another
            // sound plays. Pushes for unknown orders are ignored.
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
                data = obj["data"].ToString();
            if (string.IsNullOrWhiteSpace(data))
                return;
            string retcode = obj["retcode"].ToString();
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.billid))
            {
                var master = OrderList.FirstOrDefault(c => c.billid == order.billid);
                if (master != null)
                {
                    master.orderstatus = order.orderstatus;
                    master.riderstatus = order.riderstatus;
                    // errandcancelflag and errandbillid are saved only on a rider cancel, because
                    // ConfirmOrNotRiderCancel later sends them as messageType and the courier
                    // order id.
                    if (master.riderstatus == (int)MallOrderRiderStatus.RiderCancel)
                    {
                        //推送取消原因
                        master.errandcancelflag = order.errandcancelflag;
                        master.errandbillid = order.errandbillid;
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.RiderCancel);
                    }
                    else if (master.riderstatus == (int)MallOrderRiderStatus.Considine)
                    {
                        PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.RiderRecv);
                    }
                }
            }
        }
        /// <summary>
        /// 同意或不同意骑手取消
        /// </summary>
        /// <returns></returns>
        public BusunessResult ConfirmOrNotRiderCancel(t_mall_order_master_Model master, int isConfirm)
        {
            // Answers a rider's cancel request for an order. isConfirm is sent as given, and 1
            // appears as "agree" in the log while any other value appears as "disagree". On
            // success, Data holds the server's copy of the order with IsSelected kept.
            bool success = false;
            string msg = "";
            string text = isConfirm == 1 ? "同意" : "不同意";
            try
            {
                Dictionary<string, object> messageBody = new Dictionary<string, object>();
                // The courier-side order id is the store id and bill number joined without a
                // separator. Example: sid 12 and billno "A001" give "12A001".
                messageBody.Add("orderId", master.sid.ToString() + master.billno);
                messageBody.Add("dadaOrderId", master.errandbillid);
                messageBody.Add("isConfirm", isConfirm);
                
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("messageType", master.errandcancelflag.ToString());
                sendDics.Add("messageBody", JsonConvert.SerializeObject(messageBody));
                sendDics.Add("source_id", master.source_id);
                sendDics.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/dmMsgConfirm.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            bool selected = master.IsSelected;
                            master = JsonConvert.DeserializeObject<t_mall_order_master_Model>(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            master.IsSelected = selected;
                            Log4NetService.NotesToFile("商城订单" + master.billno + ", " + text + " 骑手取消接单，更新后状态为【" + master.orderstatus.ToString() + master.orderstatusText + "】，骑手状态为【" + master.riderstatus.ToString() + master.riderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                        Log4NetService.NotesToFile("商城订单" + master.billno + ", " + text + " 骑手取消接单 失败：" + msg);
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("商城订单" + master.billno + ", " + text + " 骑手取消接单 异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg,master);
        }

        #endregion

        #region 商城订单更新文件
        /// <summary>
        /// 推送更新订单状态
        /// </summary>
        /// <param name="obj">商城推送json数据</param>
        public void UpdateMallInfo(JObject obj)
        {
            // Handles an order-update push the same way as UpdateCancel but without a sound. It
            // copies status and oktime onto the known order, or starts a background full Syn when
            // the billid is not in OrderList.
            if (obj != null)
                Log4NetService.NotesToFile("收到商城订单更新数据:" + obj.ToString());
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
                data = obj["data"].ToString();
            if (string.IsNullOrWhiteSpace(data))
                return;
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.billid))
            {
                // Only the first entry with that billid is updated, and only its orderstatus and
                // oktime change.
                var master = OrderList.FirstOrDefault(c => c.billid == order.billid);
                if (master != null)
                {
                    master.orderstatus = order.orderstatus;
                    master.oktime = order.oktime;
                }
                else
                {
                    try
                    {
                        Thread SynOrderThread = new Thread(() =>
                        {
                            CommBusiness.mallOrderBusuness.Syn();
                        });
                        SynOrderThread.SetApartmentState(ApartmentState.STA);
                        SynOrderThread.IsBackground = true;
                        SynOrderThread.Start();
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile("同步商城订单异常：" + ex.Message);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 提醒取货
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult NoticeOrder(string billid, string billno)
        {
            // Asks the server to remind the customer to collect the order. Only success or the
            // server's retmsg is returned, and no local order changes.
            bool success = false;
            string msg = "";
            try
            {
                Dictionary<string, string> sendDics = new Dictionary<string, string>();
                sendDics.Add("billid", billid);
                sendDics.Add("billno", billno);
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/mall/noticeOrder.do", sendDics);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                    }
                    else
                    {
                        msg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("提醒取货NoticeOrder异常：" + ex.ToString());
            }
            return new BusunessResult(success, msg);
        }
        /// <summary>
        /// 默认配送员
        /// </summary>
        /// <returns></returns>
        private string GetDefaultPSUserid()
        {
            // Loads the default courier id from the store parameters the first time it is needed,
            // then serves the cached value. A missing parameter gives "". Once "" is cached the
            // parameter is not read again until RefreshDefaultPSUserid resets it.
            if (DefaultPSUserid == null)
            {
                var param = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.DefaultPSUserid);
                if (param != null)
                    DefaultPSUserid = param.value;
            }
            // Normalizing null to "" makes the cache non-null, so later calls skip the parameter
            // lookup.
            DefaultPSUserid = DefaultPSUserid == null ? "" : DefaultPSUserid;
            return DefaultPSUserid;
        }
        /// <summary>
        /// 刷新默认配送员
        /// </summary>
        /// <param name="psuserid"></param>
        public void RefreshDefaultPSUserid(string psuserid)
        {
            // Replaces the cached default courier id. Passing null makes the next
            // GetDefaultPSUserid call read the store parameter again.
            DefaultPSUserid = psuserid;
        }
    }
}
