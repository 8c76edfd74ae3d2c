/*
 * Connects the point-of-sale client to a takeout platform service and keeps a local, in-memory
 * picture of pending takeout orders. Settings and partner credentials are read lazily from the
 * parameter table and cached in fields. Every remote call posts a single form field "data" that
 * holds a JSON object with the partner id and password, and then checks the reply with
 * ClientSynBusiness.isSuccessOne. Push callbacks (Update, UpdateCancel, UpdateReminderOrder,
 * UpdateOrderStatus, UpdateReturnOK) and Syn keep OrderList and ReturnOKList current. A background
 * worker started by Init polls these lists every 500 ms to accept new orders, to save local sale
 * and return bills, and every 600 ticks to reconcile the day's orders with local sale bills.
 * QueryAccount must run before OpenStore can pass its sign-up check, and each Get*Flag must run
 * before its Set*Flag, because the setter writes through the parameter model that the getter
 * loads.
 */
using System.Collections.Generic;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading;
using System;
using System.ComponentModel;
using ComBusinessLayer.IBaseBusiness;
using System.Collections.ObjectModel;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 外卖服务业务接口
    /// </summary>
    public class TakeOutBusiness : ITakeOutBusiness
    {
        #region 外卖平台参数
        //外卖平台
        public string ElmTokenFlag = "";//是否饿了么签约
        /// <summary>
        /// These token flags start empty. Only QueryAccount sets them, and it sets each to "1" when
        /// the reply carries the matching platform token. Nothing shown here resets them to empty,
        /// so once a flag is "1" it stays "1" for the life of this object. OpenStore refuses to
        /// call the service unless at least one of the three is "1".
        /// </summary>
        public string MeituanTokenFlag = "";//是否美团签约
        public string JDDJTokenFlag = "";//是否京东到家签约
        //
        private string OrderAutoGetFlag = null;//订单自动接单标志
        /// <summary>
        /// The three string flags start null, which means "not loaded yet". Each getter queries the
        /// database only while its flag is null, then stores at least "0", so the parameter is read
        /// once per object. After that, only the matching setter changes the cached value.
        /// </summary>
        private string OrderAutoPrintFlag = null;//订单自动打印标志
        private string AutoCheckGenLocalBillFlag = null;//自动检查销售单标志
        /// <summary>
        /// These are the parameter rows that the getters loaded. The setters assign a new value to
        /// them and pass them to UpdateParameter. They stay null until the matching getter has run
        /// and the database returned a row.
        /// </summary>
        private t_bi_parameter_Model takeOutOrderAutoGetParam = null;
        private t_bi_parameter_Model takeOutOrderAutoPrintParam = null;
        private t_bi_parameter_Model takeOutAutoCheckGenLocalBillFlagParam = null;
        //
        public string CallBackURL = Constants.SERVER_URL + "/data/takeoutSucess.do";
        //
        private string TAKEOUT_ID;//外卖搭档ID
        /// <summary>
        /// The partner id and password stay null until GetSID or GetPWD finds a stored value, or
        /// until QueryAccount or RegisterAccount assigns one from a service reply. The getters test
        /// only for null, so a stored empty string is cached and returned as it is.
        /// </summary>
        private string TAKEOUT_PWD;//外卖搭档密码

        //外卖接入
        private string MeiTuanFlag = null;//美团外卖接入标志
        /// <summary>
        /// This flag and the JDDJ flag below are loaded lazily like the others, but their getters
        /// test for whitespace rather than null, and an unset value is stored as "0".
        /// </summary>
        private string ElmFlag = null;//饿了么外卖接入标志

        private string JDDJFlag = null;//京东到家外卖接入标志

        /// <summary>
        /// Returns the Meituan integration flag as a string. If the parameter row is missing or
        /// empty, the result is "0". Because "0" is stored back into the field, later calls skip
        /// the database.
        /// </summary>
        public string GetMeiTuanFlag()
        {
            if (string.IsNullOrWhiteSpace(MeiTuanFlag))
            {
                // Looks the parameter up for the current store. The field keeps whatever value the
                // row holds.
                t_bi_parameter_Model model = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutMeiTuanFlag);
                if (model != null)
                {
                    MeiTuanFlag = model.value;
                }
            }
            // Normalising to "0" makes the field non-blank, so the check above is skipped on every
            // later call. Example: with no row, the first call stores "0" and makes one query; the
            // second call makes none.
            MeiTuanFlag = string.IsNullOrWhiteSpace(MeiTuanFlag) ? "0" : MeiTuanFlag;
            return MeiTuanFlag;
        }

        /// <summary>
        /// Same lazy load-and-default pattern as GetMeiTuanFlag, applied to the Ele.me integration
        /// parameter.
        /// </summary>
        public string GetElmFlag()
        {
            if (string.IsNullOrWhiteSpace(ElmFlag))
            {
                t_bi_parameter_Model model = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutElmFlag);
                if (model != null)
                {
                    ElmFlag = model.value;
                }
            }
            ElmFlag = string.IsNullOrWhiteSpace(ElmFlag) ? "0" : ElmFlag;
            return ElmFlag;
        }

        /// <summary>
        /// Returns the takeout partner id, which is different from CommBusiness.GetSID, the store
        /// id used for database lookups. When no row exists, the field stays null, so every call
        /// queries the database again until a value is found or assigned.
        /// </summary>
        public string GetSID()
        {
            if (TAKEOUT_ID == null)
            {
                // The lookup is restricted to the SYS_PARAMETER category, and RegisterAccount
                // writes the id back into that same category.
                t_bi_parameter_Model model = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutID, Constants.SYS_PARAMETER);
                if (model != null)
                {
                    TAKEOUT_ID = model.value;
                }
            }
            return TAKEOUT_ID;
        }

        /// <summary>
        /// Partner password, loaded and cached with the same null-only rule as GetSID. Every remote
        /// order call sends it next to the partner id.
        /// </summary>
        public string GetPWD()
        {
            if (TAKEOUT_PWD == null)
            {
                t_bi_parameter_Model model = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutPWD, Constants.SYS_PARAMETER);
                if (model != null)
                {
                    TAKEOUT_PWD = model.value;
                }
            }
            return TAKEOUT_PWD;
        }
        #endregion

        #region 外卖订单数据
        //订单集合数据
        private List<t_takeout_order_master_Model> OrderList = new List<t_takeout_order_master_Model>();
        /// <summary>
        /// This is the queue of refund-completed orders that still need a local return bill.
        /// AddSaveReturnBill adds to it, with at most one entry per orderid. The worker tracks each
        /// entry through autogenedflag: 0 means pending, 1 means the return bill was saved, and -1
        /// means the order was skipped or failed.
        /// </summary>
        private List<t_takeout_order_master_Model> ReturnOKList = new List<t_takeout_order_master_Model>();

        /// <summary>
        /// Returns the live list, not a copy. Syn replaces the field with a new list instance, so a
        /// caller that keeps the reference it got earlier will not see orders loaded by a later
        /// Syn.
        /// </summary>
        public List<t_takeout_order_master_Model> GetOrderList()
        {
            return OrderList;
        }

        /// <summary>
        /// Replaces the order list with 20 fixed sample orders. All of them share the same view
        /// number, customer, amounts and two detail lines. Only orderstatus differs, which gives
        /// GetStatusNums something to count.
        /// </summary>
        public void GetTestData()
        {
            this.OrderList.Clear();
            for (int Inx = 1; Inx <= 20; Inx++)
            {
                t_takeout_order_master_Model model = new t_takeout_order_master_Model();
                model.customer = "张三";
                model.phonelist = "13822222222";
                model.createtime = new DateTime(2021, 8, 9, 12, 25, 22);
                model.orderview = "1001-002-210829-0012";
                model.takeout = 1;
                model.orderstatus = 0;
                // The order of these checks matters. Index 4 is first set to 1 and then
                // overwritten to 4, so only index 2 ends with status 1. The result is 15 orders
                // with status 0 and one each with status 1, 2, 4, 5 and 10.
                if (Inx == 2 || Inx == 4) { model.orderstatus = 1; };
                if (Inx == 3) { model.orderstatus = 2; };
                if (Inx == 10) { model.orderstatus = 10; };
                if (Inx == 4) { model.orderstatus = 4; };
                if (Inx == 5) { model.orderstatus = 5; };
                model.amt = 15;
                model.rramt = 20;
                model.deliverfee = 3;
                model.detail = new List<t_takeout_order_detail_Model>();
                model.detail.Add(new t_takeout_order_detail_Model { code = "1001" , name="测试商品01", qty=2 , price=3 , total =6 });
                model.detail.Add(new t_takeout_order_detail_Model { code = "1002", name = "测试商品02", qty = 2 , price=5, total =10});
                this.OrderList.Add(model);
            }
        }

        /// <summary>
        /// Counts the orders in the current list whose status equals the argument, with one linear
        /// scan. On the sample data, GetStatusNums(0) returns 15 and GetStatusNums(1) returns 1.
        /// </summary>
        public int GetStatusNums(int status)
        {
            return this.OrderList.Where(c => c.orderstatus == status).Count();
        }
        #endregion

        #region 外卖其它

        /// <summary>
        /// Returns "" until QueryAccount has seen an Ele.me token, and "1" after that.
        /// </summary>
        public string GetElmTokenFlag()
        {
            return ElmTokenFlag;
        }

        public string GetMeituanTokenFlag()
        {
            return MeituanTokenFlag;
        }

        /// <summary>
        /// 获取订单自动接单标志
        /// </summary>
        /// <returns></returns>
        public bool GetOrderAutoGetFlag()
        {
            // The parameter is read only while the cached flag is null. The worker calls this
            // method on every tick, so the first tick loads takeOutOrderAutoGetParam, which
            // SetOrderAutoGetFlag then relies on.
            if (OrderAutoGetFlag == null)
            {
                takeOutOrderAutoGetParam = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutOrderAutoGetFlag, "0");
                if (takeOutOrderAutoGetParam != null)
                {
                    OrderAutoGetFlag = takeOutOrderAutoGetParam.value;
                }
            }
            // A missing or blank value counts as off. The stored "0" also keeps the null check
            // above from querying again.
            OrderAutoGetFlag = string.IsNullOrWhiteSpace(OrderAutoGetFlag) ? "0" : OrderAutoGetFlag;

            // Only the exact string "1" turns auto-accept on. Any other text, including "true" or
            // "1" with a space, is treated as off.
            if (OrderAutoGetFlag == "1")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取订单自动打印标志
        /// </summary>
        /// <returns></returns>
        public bool GetOrderAutoPrintFlag()
        {
            // Loaded the same way as the auto-accept flag. AutoGenOrder calls this only after a
            // successful confirm, so the parameter model may still be null until an order has been
            // accepted or this getter has been called directly.
            if (OrderAutoPrintFlag == null)
            {
                takeOutOrderAutoPrintParam = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutOrderAutoPrintFlag, "0");
                if (takeOutOrderAutoPrintParam != null)
                {
                    OrderAutoPrintFlag = takeOutOrderAutoPrintParam.value;
                }
            }
            // Blank means off, and the stored default stops any further reads.
            OrderAutoPrintFlag = string.IsNullOrWhiteSpace(OrderAutoPrintFlag) ? "0" : OrderAutoPrintFlag;

            // Auto-printing happens only when the value is exactly "1".
            if (OrderAutoPrintFlag == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the cached flag, changes the loaded parameter row, and persists it. Because the
        /// worker reads the cached field on every tick, the change takes effect on the next pass,
        /// about 500 ms later. GetOrderAutoGetFlag must have loaded the row first. In the log line,
        /// any value other than "1" is recorded as switching auto-accept off.
        /// </summary>
        public void SetOrderAutoGetFlag(string flag)
        {
            this.OrderAutoGetFlag = flag;
            this.takeOutOrderAutoGetParam.value = flag;
            DBBusiness.ParamBusiness.UpdateParameter(this.takeOutOrderAutoGetParam);
            Log4NetService.NotesToFile((flag == "1" ? "开启" : "关闭") + "外卖自动接单");
        }

        /// <summary>
        /// Works like SetOrderAutoGetFlag, but for auto-printing. It depends on
        /// takeOutOrderAutoPrintParam having been loaded by GetOrderAutoPrintFlag.
        /// </summary>
        public void SetOrderAutoPrintFlag(string flag)
        {
            this.OrderAutoPrintFlag = flag;
            this.takeOutOrderAutoPrintParam.value = flag;
            DBBusiness.ParamBusiness.UpdateParameter(this.takeOutOrderAutoPrintParam);
            Log4NetService.NotesToFile((flag == "1" ? "开启" : "关闭") + "外卖自动接单打印");
        }
        #endregion

        #region 外卖对接外部服务接口

        /// <summary>
        /// 获取门店营业状态
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetTakeOutStatus()
        {
            // The result starts as failure with an empty message and closed (openflag 0). Each is
            // changed only by the reply or by an exception.
            bool success = false;
            string msg = "";
            int openflag = 0;

            try
            {
                // This is the request shape used by almost every remote call in the class: a JSON
                // object with takeout set to 0 and the cached partner id and password. Calling
                // GetSID and GetPWD here may trigger their lazy database loads.
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                // The one-entry dictionary becomes two parallel arrays, one of keys and one of
                // values, which is the form that HttpUtils.request expects.
                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/queryStore.do";
                Log4NetService.NotesToFile("获取外卖营业状态TakeOutBusiness.GetTakeOutStatus请求 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("获取外卖营业状态TakeOutBusiness.GetTakeOutStatus返回 => " + result);
                // An empty reply leaves success false and msg empty, so the caller sees a failure
                // with no explanation.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    // The service's success check passes, so the call counts as successful even
                    // when the data holding the store status is empty. In that case the store is
                    // reported as closed.
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        // The reply's data field is itself a JSON string, so it is parsed a second
                        // time to reach the per-key status entries.
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            //获取营业状态
                            JObject jsonResult2 = (JObject)JsonConvert.DeserializeObject(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            // The store counts as open when any of the four entries "1", "2", "3"
                            // or "5" equals the open-for-business text. Evaluation stops at the
                            // first match, so later entries are not read.
                            if (jsonResult2["1"].ToString() == "营业中"
                                || jsonResult2["2"].ToString() == "营业中"
                                || jsonResult2["3"].ToString() == "营业中"
                                || jsonResult2["5"].ToString() == "营业中")
                            {
                                openflag = 1;//营业中
                            }
                        }
                    }
                    else
                    {
                        // On a reported failure, the service's retmsg text becomes the message
                        // returned to the caller.
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                // An exception from the request, the parsing, or a missing JSON field ends up
                // here. Its message becomes the result's message, and openflag stays 0.
                msg = exp.Message;
                Log4NetService.NotesToFile("获取外卖营业状态GetTakeOutStatus异常：" + exp.ToString());
            }
            // openflag is returned as the result's data: 1 means at least one of the checked
            // entries reported open, 0 means none did.
            return new BusunessResult(success, msg, openflag);
        }

        /// <summary>
        /// 开启营业
        /// </summary>
        /// <returns></returns>
        public BusunessResult OpenStore()
        {
            bool success = false;
            string msg = "";
            // This check runs before any network call. Unless QueryAccount has already marked at
            // least one platform as signed up, the method returns failure with a "not signed up"
            // message.
            if (this.ElmTokenFlag != "1" && this.MeituanTokenFlag != "1" && this.JDDJTokenFlag != "1")
            {
                return new BusunessResult(false, "平台未签约");
            }
            // The request and the reply handling match GetTakeOutStatus, but only success or
            // failure is read from the reply. No data is parsed.
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/openStore.do";
                Log4NetService.NotesToFile("开启外卖营业TakeOutBusiness.OpenStore请求 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("开启外卖营业TakeOutBusiness.OpenStore返回 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台开启营业OpenStore异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }

        /// <summary>
        /// 关闭营业
        /// </summary>
        /// <returns></returns>
        public BusunessResult CloseStore()
        {
            // Unlike OpenStore, there is no sign-up check, so the close request is always sent to
            // the service.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/closeStore.do";
                Log4NetService.NotesToFile("暂停外卖营业TakeOutBusiness.CloseStore请求 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("暂停外卖营业TakeOutBusiness.CloseStore返回 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台暂停营业CloseStore异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }

        /// <summary>
        /// 饿了么签约
        /// </summary>
        /// <returns></returns>
        public BusunessResult ElmSign()
        {
            // On success, the reply's data is taken as a sign-up web address and handed to
            // OpenSignUrl. The call still counts as successful when data is empty and nothing is
            // opened.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/elmSign.do";
                Log4NetService.NotesToFile("饿了么签约TakeOutBusiness.ElmSign请求 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("饿了么签约TakeOutBusiness.ElmSign返回 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            // OpenSignUrl validates the string and opens it only if it is an
                            // absolute http or https address. Otherwise it only logs the text.
                            OpenSignUrl(jsonResult["data"].ToString());
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("更改商城营业状态UpdateMallStatus异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }

        /// <summary>
        /// 美团签约
        /// </summary>
        /// <returns></returns>
        public BusunessResult MeituanSign()
        {
            // Same flow as ElmSign, but it calls the Meituan sign-up endpoint.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/meiTuanSign.do";
                Log4NetService.NotesToFile("美团签约TakeOutBusiness.MeituanSign请求 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("美团签约TakeOutBusiness.MeituanSign返回 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            // As with Ele.me, the service returns the sign-up address in data, and
                            // it is opened in the default browser.
                            OpenSignUrl(jsonResult["data"].ToString());
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("更改商城营业状态UpdateMallStatus异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }

        /// <summary>
        /// 查询平台注册信息
        /// </summary>
        /// <returns></returns>
        public BusunessResult QueryAccount(string account, long sid)
        {
            // Queries the service for the store's account before the store has partner
            // credentials. It therefore sends sid "0" and an empty pwd, and uses the store id as
            // shopname together with the callback address.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", "0"}
                    , {"account",account}
                    , {"pwd", ""}
                    , {"shopname",sid.ToString()}
                    , {"callback",CallBackURL}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/queryAccount.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.QueryAccount查询注册 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.QueryAccount查询注册 => ");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        // Unlike most calls here, success is set only when data is present. A
                        // success reply with empty data is reported as a failure with an empty
                        // message.
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            success = true;
                            JObject innerjsonResult = (JObject)JsonConvert.DeserializeObject(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            // Each platform token that is present and non-blank switches its flag
                            // to "1". An absent token does not clear a flag set earlier.
                            if (innerjsonResult["elmtoken"] != null && !string.IsNullOrWhiteSpace(innerjsonResult["elmtoken"].ToString()))
                            {
                                ElmTokenFlag = "1";
                            }
                            if (innerjsonResult["meituantoken"] != null && !string.IsNullOrWhiteSpace(innerjsonResult["meituantoken"].ToString()))
                            {
                                MeituanTokenFlag = "1";
                            }
                            if (innerjsonResult["jdtoken"] != null && !string.IsNullOrWhiteSpace(innerjsonResult["jdtoken"].ToString()))
                            {
                                JDDJTokenFlag = "1";
                            }
                            // Calling GetSID and GetPWD here first tries the database. Only when
                            // either one is still blank are both values taken from the reply, and
                            // they are kept in memory only; unlike RegisterAccount, this method
                            // does not write them to the database.
                            if (string.IsNullOrWhiteSpace(this.GetSID()) || string.IsNullOrWhiteSpace(this.GetPWD()))
                            {
                                // Only a null check is made here, so an id field holding an empty
                                // string replaces the cached id with "".
                                if (innerjsonResult["id"] != null)
                                {
                                    TAKEOUT_ID = innerjsonResult["id"].ToString();
                                }
                                if (innerjsonResult["pwd"] != null)
                                {
                                    TAKEOUT_PWD = innerjsonResult["pwd"].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("查询是否有注册QueryAccount异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }

        /// <summary>
        /// 注册平台
        /// </summary>
        /// <returns></returns>
        public BusunessResult RegisterAccount(string account, long sid)
        {
            // Registers the store with the service, sending the account value both as dogid and as
            // pwd, with sid "0", the store id as shopname, and the callback address.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", "0"}
                    , {"dogid",account}
                    , {"shopname",sid.ToString()}
                    , {"pwd" , account}
                    , {"callback",CallBackURL}
                });
                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };
                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/registAccount.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.RegisterAccount注册 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.RegisterAccount注册 => ");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        // As in QueryAccount, the call counts as successful only when the reply
                        // carries data.
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            success = true;
                            JObject innerjsonResult = (JObject)JsonConvert.DeserializeObject(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            // The cached id and password are replaced only by non-blank reply
                            // values. Otherwise the current cached value, possibly null, is kept.
                            if (innerjsonResult["id"] != null && !string.IsNullOrWhiteSpace(innerjsonResult["id"].ToString()))
                            {
                                TAKEOUT_ID = innerjsonResult["id"].ToString();
                            }
                            if (innerjsonResult["pwd"] != null && !string.IsNullOrWhiteSpace(innerjsonResult["pwd"].ToString()))
                            {
                                TAKEOUT_PWD = innerjsonResult["pwd"].ToString();
                            }

                            // Both credentials are written to the SYS_PARAMETER rows that GetSID
                            // and GetPWD read. A value that was never set is written as whatever
                            // the field holds. For example, a reply without pwd and no prior
                            // password persists a null password.
                            List<t_bi_parameter_Model> parameters = new List<t_bi_parameter_Model>();
                            parameters.Add(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), Constants.TakeOutID, TAKEOUT_ID, Constants.SYS_PARAMETER));
                            parameters.Add(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), Constants.TakeOutPWD, TAKEOUT_PWD, Constants.SYS_PARAMETER));
                            DBBusiness.ParamBusiness.UpdateParameter(parameters);
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台注册RegisterAccount异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }
        #endregion

        #region 初始化和同步操作
        /// <summary>
        /// Starts the auto-processing worker. Calling it again while the worker is busy does
        /// nothing, because RunWorkerGenOrder starts the worker only when it is not busy and DoWork
        /// never returns on its own.
        /// </summary>
        public void Init()
        {
            this.RunWorkerGenOrder();
        }

        /// <summary>
        /// This is the single background worker that runs the endless polling loop in
        /// bwAutoGenOrder_DoWork. It is created on the first call to RunWorkerGenOrder.
        /// </summary>
        private BackgroundWorker bwAutoGenOrder;

        /// <summary>
        /// The worker is created and its handlers are attached only once, so repeated calls do not
        /// attach the DoWork handler twice.
        /// </summary>
        private void RunWorkerGenOrder()
        {
            if (bwAutoGenOrder == null)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖业务RunWorkerGenOrder声明自动接单相关线程");
                bwAutoGenOrder = new BackgroundWorker();
                bwAutoGenOrder.WorkerSupportsCancellation = true;
                bwAutoGenOrder.DoWork += new DoWorkEventHandler(this.bwAutoGenOrder_DoWork);
                bwAutoGenOrder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwAutoGenOrder_RunWorkerCompleted);
            }

            // RunWorkerAsync throws if the worker is already running, so it is started only when
            // idle. DoWork ends only through an exception, so after such a failure a later call to
            // Init can start the loop again.
            if (bwAutoGenOrder != null && !bwAutoGenOrder.IsBusy)
            {
                bwAutoGenOrder.RunWorkerAsync();
            }
        }

        bool isReturnning = false;
        /// <summary>
        /// Counts worker ticks while auto-reconciliation is on. It goes back to 0 each time it
        /// reaches 600, and then AutoCheckGenLocalBill runs.
        /// </summary>
        private int CheckGenLocalBillTimes;

        /// <summary>
        /// 外卖供应商推送订单事件
        /// </summary>
        /// <param name="obj"></param>
        public void Update(JObject obj)
        {
            // The push payload is logged in full before it is processed.
            if (obj != null)
            {
                SeviceLayer.Log4NetService.NotesToFile("收到外卖1号订单数据:" + obj.ToString());
            }
            string data = "";
            // Only the data field of the push is used. It holds the order as a JSON string.
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            // Orders without an orderid are ignored, because orderid is the key used to find list
            // entries here and in the worker.
            t_takeout_order_master_Model order = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.orderid))
            {
                // Duplicate pushes are found by orderid. A new order goes through the checks
                // below. A known order only has its status refreshed.
                var match = OrderList.FirstOrDefault(c => c.orderid == order.orderid);
                if (match == null)
                {
                    //判断是否本地已经生成订单
                    if (this.getLocalBillCount(order.orderview) > 0)
                    {
                        // The order view number already has a local sale bill, so the order is not
                        // added to the list, and the worker will not accept it again.
                        SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "]\r\n已生成本地订单,本次接收不处理");
                        return;
                    }

                    // CheckOrderStatusOnLine returns -1 only when a new order with local status 0
                    // has a server status other than 0 or 1. A failed server query still returns
                    // 1, so in that case the order is accepted.
                    if (this.CheckOrderStatusOnLine(order) < 0)
                    {
                        SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "]\r\n线上状态检查异常,本次接收不处理");
                        return;
                    }

                    int voicecount;
                    // The voice count comes from a system parameter. Text that does not parse as a
                    // number gives 0, which suppresses the new-order sound.
                    int.TryParse(CommBusiness.systemParam.TakeOutNewOrderPlayVoiceCount, out voicecount);
                    if (voicecount > 0)
                    {
                        PlayVoice.PlayWavFileSpecifiedNumber(PlayVoice.WeiZhiFuBillStatus.NewOrder, "", voicecount);
                    }
                    // New orders go to the front of the list. The worker still processes pending
                    // ones oldest-first, because it sorts by createtime.
                    OrderList.Insert(0, order);
                }
                else
                {
                    // Only the status is copied from the repeated push. Other fields of the
                    // existing entry, such as times and details, stay as they were first received.
                    match.orderstatus = order.orderstatus;
                    SeviceLayer.Log4NetService.NotesToFile("外卖单[" + order.sort + "," + order.orderview + "], orderid=" + order.orderid + "，已推送到本地，本次接收不处理");
                }
            }
        }

        /// <summary>
        /// 自动确认订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwAutoGenOrder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).CancelAsync();
        }

        /// <summary>
        /// 自动确认订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwAutoGenOrder_DoWork(object sender, DoWorkEventArgs e)
        {
            // This loop never exits normally. Each pass runs up to three phases: auto-accept,
            // queued return bills, and periodic reconciliation. It then sleeps 500 ms. An
            // exception outside the per-order try blocks, such as a parameter lookup failure, ends
            // the worker.
            while (true)
            {
                //待确认订单
                if (this.GetOrderAutoGetFlag()
                    && OrderList != null)
                {
                    // Takes a snapshot of orders with status 0 that were never attempted.
                    // autogenedflag 0 means untried, so entries already marked 1 or -1 are never
                    // picked up again.
                    List<t_takeout_order_master_Model> newOrderList = OrderList.FindAll(delegate (t_takeout_order_master_Model c)
                    {
                        return c.orderstatus == 0
                        && c.autogenedflag == 0;
                    });
                    if (newOrderList != null && newOrderList.Count() > 0)
                    {
                        int Inx = 0;
                        // Oldest orders by createtime are accepted first.
                        newOrderList = newOrderList.OrderBy(c => c.createtime).ToList();
                        foreach (t_takeout_order_master_Model order in newOrderList)
                        {
                            try
                            {
                                SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 自动接单 开始");
                                // Inx counts the orders handled in this batch, so the one-second
                                // pause can be skipped after the last one.
                                Inx++;
                                // AutoGenOrder returns 1 when the order was accepted, -2 when a
                                // local sale bill already exists, and -1 for any other failure.
                                int genFlag = AutoGenOrder(order);
                                // The entry is looked up again by orderid, because Syn may have
                                // replaced OrderList during the call. match can then be a
                                // different object from order, and the results are copied onto it.
                                t_takeout_order_master_Model match = OrderList.FirstOrDefault(c => c.orderid == order.orderid && c.autogenedflag == 0);
                                if (match != null)
                                {
                                    if (genFlag > 0)
                                    {
                                        // Flag 1 keeps the order out of later snapshots. The
                                        // status and confirm time were copied onto order by
                                        // AutoGenOrder from the service's confirm reply.
                                        match.autogenedflag = 1;
                                        match.orderstatus = order.orderstatus;
                                        match.orderconfirmtime = order.orderconfirmtime;
                                        SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 自动接单 成功");
                                    }
                                    else
                                    {
                                        // Every failure is marked -1, so the worker never retries
                                        // the order by itself.
                                        match.autogenedflag = -1;//标记失败
                                        // For -2, the local bill already exists. The server copy
                                        // is fetched, and unless its status is 1, the whole entry
                                        // is overwritten with it so the list matches the platform.
                                        if (genFlag == -2)//保存订单失败，线上状态不一致
                                        {
                                            BusunessResult takeOutresult = this.GetOrderInfo(order);
                                            if (takeOutresult.Success)
                                            {
                                                t_takeout_order_master_Model serverOrder = (t_takeout_order_master_Model)takeOutresult.Data;
                                                if (serverOrder.orderstatus != 1)
                                                {
                                                    match.CopyValue(serverOrder);
                                                }
                                            }
                                        }

                                        SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 自动接单 失败");
                                    }
                                }
                                else
                                {
                                    SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 自动接单后，this.OrderList内找不到orderid=" + order.orderid + "的订单");
                                }

                                // With three orders in a batch, this pauses twice: after the first
                                // and after the second, but not after the last.
                                if (Inx != newOrderList.Count())
                                {
                                    //两笔订单处理之间有延时，避免接口调用太平凡
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                            catch (Exception exp)
                            {
                                SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 自动接单 异常\r\n" + exp.ToString());
                            }
                        }
                    }
                }

                //待生成退单消息
                if (ReturnOKList != null && ReturnOKList.Count() > 0)
                {
                    // Pending return orders are those still flagged 0. Entries marked 1 or -1 stay
                    // in ReturnOKList but are filtered out here.
                    List<t_takeout_order_master_Model> returnOKList = ReturnOKList.FindAll(delegate (t_takeout_order_master_Model c)
                    {
                        return c.autogenedflag == 0;
                    });
                    if (returnOKList != null && returnOKList.Count() > 0)
                    {
                        int Inx = 0;
                        returnOKList = returnOKList.OrderBy(c => c.createtime).ToList();
                        foreach (t_takeout_order_master_Model order in returnOKList)
                        {
                            try
                            {
                                // An existing local return bill for this order view number means
                                // the return was already recorded, so the entry is marked -1 and
                                // skipped.
                                if (this.getReturnBillCount(order.orderview) > 0)
                                {
                                    order.autogenedflag = -1;
                                    SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "],已生成过本地退单，不再处理");
                                    continue;
                                }
                                // Without a local sale bill (billflag 0) there is nothing to
                                // reverse, so no return bill is generated.
                                if (this.getLocalBillCount(order.orderview) <= 0)
                                {
                                    order.autogenedflag = -1;
                                    SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "],未在本地生成销售订单，不需要生成退单");
                                    continue;
                                }
                                SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 生成本地退单 开始");
                                Inx++;
                                // SaveReturnBill returns 1 when the negated bill was saved and -1
                                // otherwise. Either outcome sets a non-zero flag, so each queued
                                // refund is tried only once.
                                int genFlag = SaveReturnBill(order);
                                if (genFlag > 0)
                                {
                                    order.autogenedflag = 1;//标记成功
                                    SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "],生成本地退单成功");
                                }
                                else
                                {
                                    order.autogenedflag = -1;//标记失败
                                    SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "],生成本地退单失败");
                                }
                                if (Inx != returnOKList.Count())
                                {
                                    //两笔订单处理之间有延时，避免接口调用太平凡
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                            catch (Exception exp)
                            {
                                SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + order.sort + "," + order.orderview + "] 生成本地退单 异常\r\n" + exp.ToString());
                            }
                        }
                    }
                }

                //自动检查外卖订单，生成本地销售单
                if (this.GetAutoCheckGenLocalBillFlag())
                {
                    // The tick counter advances only while reconciliation is enabled, so turning
                    // the flag off pauses the countdown.
                    CheckGenLocalBillTimes++;
                    // There are 600 ticks, each with at least a 500 ms sleep, so
                    // AutoCheckGenLocalBill runs no more often than about every 300 seconds.
                    // Longer batches stretch the interval.
                    if (CheckGenLocalBillTimes >= 600)
                    {
                        // The counter is reset before the call, so a failed run still waits a full
                        // 600 ticks before the next attempt.
                        CheckGenLocalBillTimes = 0;
                        try
                        {
                            // Any exception from reconciliation is swallowed, so a failure there
                            // cannot end the endless worker loop.
                            this.AutoCheckGenLocalBill();
                        }
                        catch
                        {
                        }
                    }
                }

                // This pause sets the pace of all three phases, so a newly pushed order waits up
                // to about 500 ms before auto-accept sees it.
                System.Threading.Thread.Sleep(500);//500毫秒扫一次
            }
        }

        /// <summary>
        /// 在浏览器中打开签约网址
        /// </summary>
        /// <param name="url"></param>
        private static void OpenSignUrl(string url)
        {
            // Only well-formed absolute addresses with an http or https scheme are handed to
            // Process.Start, which opens them with the system's default handler. Any other text is
            // logged and not opened.
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            else
            {
                Log4NetService.NotesToFile("签约地址无效：" + url);
            }
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example, A'B becomes A''B. null is returned as null, and string.Format then turns it
            // into an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取本地单据数
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int getLocalBillCount(string billno)
        {
            // Counts this store's takeout-type sale records (saletype 5) whose mallbill equals the
            // order view number, limited to billflag 0 sale bills. SaveReturnBill writes billflag
            // 1, which getReturnBillCount counts instead.
            object obj = DbHelper.ExecuteScalar(string.Format("select Count(*) from t_sale_master where sid={0} and saletype = 5 and mallbill = '{1}' and billflag = 0 "
                , CommBusiness.GetSID(), EscapeSql(billno)));
            // A null scalar is treated as zero bills.
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 生成本地销售单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <param name="CODPayModel">线上支付无需传入</param>
        /// <returns></returns>
        public int SaveBill(t_takeout_order_master_Model orderMaster, Models.DBModels.PaywayinfoModel CODPayModel = null)
        {
            // Builds and saves one local sale bill for a takeout order. The master comes from
            // NewMaster, the lines are numbered from 1, and one payment line plus a takeout flow
            // record are added. Everything is saved together by a single SavePayInfo call. Returns
            // 1 on success and -1 on failure.
            SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + orderMaster.sort + "," + orderMaster.orderview + "]生成销售单据 开始 " + JsonConvert.SerializeObject(orderMaster));

            //实例化数据库操作公共方法
            IMasterDBBusiness masterDB = new MasterDBBusiness();
            IDetailBusiness detail = new DetailBusiness();
            IPayBusiness pay = new PayBusiness();
            t_sale_master_Model master = masterDB.NewMaster(orderMaster);

            //销售单明细表实例化
            List<t_sale_detail_Model> details = new List<t_sale_detail_Model>();
            if (orderMaster.detail != null && orderMaster.detail.Count > 0)
            {
                int saleno = 0;
                foreach (var item in orderMaster.detail)
                {
                    // saleno follows the order's detail sequence. For example, two items get 1 and
                    // 2.
                    saleno++;
                    t_sale_detail_Model temp = detail.NewDetail(orderMaster, item);
                    // If any detail cannot be turned into a sale line, the whole bill is abandoned
                    // before anything is saved, and -1 is returned.
                    if (temp == null)
                    {
                        return -1;
                    }
                    temp.saleid = master.saleid;
                    temp.saleno = saleno;
                    details.Add(temp);
                }
            }
            else
            {
                // With no detail lines, the bill is still saved with an empty detail collection.
                // AutoGenOrder rejects such orders first, but AutoCheckGenLocalBill calls SaveBill
                // directly.
                SeviceLayer.Log4NetService.NotesToFile("外卖订单" + orderMaster.sort + "," + orderMaster.orderview + " 没有商品明细");
            }

            //支付单
            ObservableCollection<t_sale_payway_Model> payways = new ObservableCollection<t_sale_payway_Model>();
            // For paytype 1, the payment line is built from the CODPayModel passed in, rather than
            // from the platform's payment method.
            if (orderMaster.paytype == 1)
            {
                payways = pay.InsertSalePaywayList(payways, CODPayModel, master.saleid, 0);
            }
            else
            {
                string PayID = "";
                // The platform code picks the payment id: 1 maps to Ele.me, 2 to Meituan and 5 to
                // JDDJ. Any other value leaves PayID empty.
                switch (orderMaster.takeout)
                {
                    case 1:
                        PayID = Constants.PAY_TAKEOUT_ELM;
                        break;
                    case 2:
                        PayID = Constants.PAY_TAKEOUT_MEITUAN;
                        break;
                    case 5:
                        PayID = Constants.PAY_TAKEOUT_JDDJ;
                        break;
                }
                // If no payment method is configured for that id, a blank model is used so a
                // payment line can still be written.
                var paywayInfo = pay.GetPaywayinfolistByPayID<Models.DBModels.PaywayinfoModel>(PayID);
                if (paywayInfo == null)
                {
                    paywayInfo = new Models.DBModels.PaywayinfoModel();
                }
                // The whole bill amount becomes a single payment line. For example, a master amt
                // of 15 gives payamt 15 and rramt 15.
                paywayInfo.payamt = master.amt;
                paywayInfo.rramt = master.amt;
                payways = pay.InsertSalePaywayList(payways, paywayInfo, master.saleid, 0);
            }

            //外卖单信息
            t_takeout_flow_Model flow = this.NewTakeOutFlowInfo(orderMaster, master);
            // Master, details, payments and takeout flow are all handed to SavePayInfo in one
            // call. Its boolean result is turned into 1 or -1.
            if (pay.SavePayInfo(master, BaseSevice.ToObservableCollection(details), BaseSevice.ToObservableCollection(payways), flow))
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// 自动生成订单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public int AutoGenOrder(t_takeout_order_master_Model orderMaster)
        {
            //判断是否本地已经生成订单
            if (this.getLocalBillCount(orderMaster.orderview) > 0)
            {
                // Returning -2 tells the worker that a local bill already exists. The worker then
                // compares the entry with the server copy instead of only marking it failed.
                SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + orderMaster.sort + "," + orderMaster.orderview + "]\r\n已生成本地订单,接单失败");
                return -2;
            }
            //判断商品明细是否为空，为空则认为无效单据
            if (orderMaster.detail == null || orderMaster.detail.Count <= 0)
            {
                // An order with no detail lines is treated as invalid and rejected before anything
                // is saved.
                SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + orderMaster.sort + "," + orderMaster.orderview + "]\r\n明细商品无效,接单失败");
                return -1;
            }
            bool genflag = false;

            //如果是到店支付，先不生成本地销售单，因为接单之后还涉及到线上收款，到店支付不生成本地销售单
            if (orderMaster.paytype == 1)
            {
                // For paytype 1, no local sale bill is saved here. The flow goes straight to the
                // online confirm.
                genflag = true;
            }
            else
            {
                //生成本地订单
                if (this.SaveBill(orderMaster, null) > 0)
                {
                    // For any other paytype, the local sale bill must be saved before the order is
                    // confirmed online. If saving fails, the confirm is never sent.
                    genflag = true;
                }
                else
                {
                    SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + orderMaster.sort + "," + orderMaster.orderview + "]\r\n保存本地订单失败，接单失败");
                    return -1;
                }
            }

            if (genflag)
            {
                // This shared flag is set just before the confirm request, whatever the confirm's
                // outcome turns out to be.
                CommBusiness.UploadTakeOutOrder = true;
                //在线确认接单
                BusunessResult result = this.ConfirmOrder(orderMaster);
                // The local bill is already saved at this point. If the confirm fails, the method
                // returns -1 without printing, so the worker marks the order failed; a later run
                // finds the saved bill and returns -2 instead of saving it twice.
                if (result.Success)
                {
                    // ConfirmOrder returns the refreshed order from the reply, or the object
                    // passed in when the reply had no data. Copying status and confirm time onto
                    // orderMaster is how the worker's caller sees them.
                    t_takeout_order_master_Model updModel = (t_takeout_order_master_Model)result.Data;
                    orderMaster.orderstatus = updModel.orderstatus;
                    orderMaster.orderconfirmtime = updModel.orderconfirmtime;
                }
                else
                {
                    return -1;
                }

                // Printing is optional and happens only after a successful confirm.
                if (this.GetOrderAutoPrintFlag())
                {
                    //自动打印
                    this.PrintOrder(orderMaster.DeepClone());
                }
            }
            // 1 is also returned for paytype 1 orders, which were confirmed without a local bill
            // being saved.
            return 1;
        }

        /// <summary>
        /// 检查线上订单状态
        /// </summary>
        /// <param name="Order"></param>
        /// <returns></returns>
        private int CheckOrderStatusOnLine(t_takeout_order_master_Model Order)
        {
            // Only one case is rejected: a local order with status 0 whose server copy has a
            // status other than 0 or 1. For example, local 0 and server 5 gives -1. A failed
            // query, a missing server copy, or a local status other than 0 all give 1.
            BusunessResult takeOutresult = this.GetOrderInfo(Order);
            if (takeOutresult.Success)
            {
                t_takeout_order_master_Model server = (t_takeout_order_master_Model)takeOutresult.Data;
                if (server != null)
                {
                    if (Order.orderstatus == 0)
                    {
                        if (server.orderstatus != 0
                        && server.orderstatus != 1)
                        {
                            SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + Order.sort + "," + Order.orderview + "],本地状态[" + Order.orderstatusText + "]与线上状态[" + server.orderstatusText + "(" + server.orderstatus + ")]不同");
                            return -1;
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// 查询外卖订单单条数据
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns>返回外卖订单对象</returns>
        public BusunessResult GetOrderInfo(t_takeout_order_master_Model orderMaster)
        {
            // Fetches one order from the service. Data holds the parsed order, or null when the
            // call failed or succeeded with empty data, so callers must not assume Data is set
            // just because Success is true.
            bool success = false;
            string msg = "";
            t_takeout_order_master_Model returnValue = null;
            try
            {
                // Order-level calls send the order's own platform code along with id, orderid and
                // shopid, instead of takeout 0.
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , { "orderid", orderMaster.orderid}
                    , {"shopid",orderMaster.shopid}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderQuery.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.GetOrderInfo查询单条订单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.GetOrderInfo查询单条订单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            returnValue = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("查询外卖订单GetOrderInfo异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, returnValue);
        }

        /// <summary>
        /// 拉取外卖订单数据
        /// </summary>
        public void Syn()
        {
            // Without a partner id there are no credentials to send, so syncing is skipped
            // silently.
            if (string.IsNullOrWhiteSpace(GetSID()))
            {
                return;
            }
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid",GetSID()}
                    , {"pwd",GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderGetAll.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.Syn所有未完成订单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.Syn所有未完成订单 => " + result);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        // When a data field is present, the current list is emptied. If data is
                        // blank, the list stays empty. A failed or empty reply leaves the list as
                        // it was.
                        if (jsonResult["data"] != null)
                        {
                            this.OrderList.Clear();
                            if (!string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                            {
                                // A new list instance replaces the field, so per-order flags such
                                // as autogenedflag start from their deserialized values, and
                                // references handed out earlier go stale.
                                this.OrderList = JsonConvert.DeserializeObject<List<t_takeout_order_master_Model>>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            }
                        }
                    }
                    else
                    {
                        string msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                string msg = exp.Message;
                Log4NetService.NotesToFile("同步所有未完成订单Syn异常：" + exp.ToString());
            }
        }

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public BusunessResult ConfirmOrder(t_takeout_order_master_Model orderMaster)
        {
            // Sends the accept request for one order. On success with data, the result's Data is a
            // new order object built from the reply. Otherwise Data is the object passed in,
            // unchanged.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid",orderMaster.shopid}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderConfirm.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.ConfirmOrder接单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.ConfirmOrder接单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            // The IsSelected value is not taken from the reply, so it is copied
                            // over to the new object.
                            bool IsSelected = orderMaster.IsSelected;
                            // This assigns only the local parameter. The caller's object is left
                            // untouched and receives the updated values only through the returned
                            // Data.
                            orderMaster = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            orderMaster.IsSelected = IsSelected;
                            Log4NetService.NotesToFile("外卖订单" + orderMaster.orderview + ", 接单成功，更新后状态为【" + orderMaster.orderstatus + orderMaster.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖接单ConfirmOrder异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, orderMaster);
        }

        /// <summary>
        /// 退款同意
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public BusunessResult RefundAgreeOrder(t_takeout_order_master_Model orderMaster)
        {
            // Sends a refund agreement for one order and returns the refreshed order as Data,
            // following the same pattern as ConfirmOrder. This method does not create a local
            // return bill.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid",orderMaster.shopid}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderRefundAgree.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.RefundAgreeOrder同意退单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.RefundAgreeOrder同意退单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            bool IsSelected = orderMaster.IsSelected;
                            orderMaster = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            orderMaster.IsSelected = IsSelected;
                            Log4NetService.NotesToFile("外卖订单" + orderMaster.orderview + ", 同意退单成功，更新后状态为【" + orderMaster.orderstatus + orderMaster.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台同意退单RefundAgreeOrder异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, orderMaster);
        }

        /// <summary>
        /// 订单取消
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public BusunessResult CancelOrder(t_takeout_order_master_Model orderMaster, string memo)
        {
            // Cancels an order. The caller's memo is sent, and the reason is always the fixed code
            // "foodSoldOut". The refreshed order comes back in Data.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid", orderMaster.shopid}
                    , {"memo" , memo}
                    , {"reason","foodSoldOut"}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderCancel.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.CancelOrder订单取消 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.CancelOrder订单取消 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            bool IsSelected = orderMaster.IsSelected;
                            orderMaster = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            orderMaster.IsSelected = IsSelected;
                            Log4NetService.NotesToFile("外卖订单" + orderMaster.orderview + ", 取消成功，更新后状态为【" + orderMaster.orderstatus + orderMaster.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台订单取消CancelOrder异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, orderMaster);
        }

        /// <summary>
        /// 不同意退单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public BusunessResult RefundDisAgreeOrder(t_takeout_order_master_Model orderMaster, string reason)
        {
            // Rejects a refund request. Here memo is sent empty and reason comes from the caller,
            // the reverse of CancelOrder.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid",orderMaster.shopid}
                    , {"memo" , ""}
                    , {"reason" , reason}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderRefundDisAgree.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.RefundDisAgreeOrder不同意退单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.RefundDisAgreeOrder不同意退单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            bool IsSelected = orderMaster.IsSelected;
                            orderMaster = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            orderMaster.IsSelected = IsSelected;
                            Log4NetService.NotesToFile("外卖订单" + orderMaster.sort + "," + orderMaster.orderview + ", 不同意退单成功，更新后状态为【" + orderMaster.orderstatus + orderMaster.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台不同意退单RefundDisAgreeOrder异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, orderMaster);
        }

        /// <summary>
        /// 回复催单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public BusunessResult ReplyReminderOrder(t_takeout_order_master_Model orderMaster, string reason)
        {
            // Answers a hurry-up request. remindid must already be on the order;
            // UpdateReminderOrder copies it in when the reminder push arrives.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid", orderMaster.shopid}
                    , {"memo" , ""}
                    , {"reason" , reason}
                    , {"remindid" , orderMaster.remindid}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderReplyReminder.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.ReplyReminderOrder回复催单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.ReplyReminderOrder回复催单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            bool IsSelected = orderMaster.IsSelected;
                            orderMaster = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            orderMaster.IsSelected = IsSelected;
                            Log4NetService.NotesToFile("外卖订单" + orderMaster.sort + "," + orderMaster.orderview + ", 已回复催单，更新后状态为【" + orderMaster.orderstatus + orderMaster.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台回复催单ReplyReminderOrder异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, orderMaster);
        }

        /// <summary>
        /// 调用取消回调
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateCancel(JObject obj)
        {
            // Handles a cancel push. It updates the matching list entry and, for platforms other
            // than JDDJ (code 5), queues the order for a local return bill. If the order is not in
            // the list, a full Syn is started instead.
            if (obj != null)
            {
                SeviceLayer.Log4NetService.NotesToFile("收到外卖2号取消订单数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            // The cancel sound plays as soon as the push has data, before the payload is parsed
            // and before it is known whether the order is in the list.
            PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.CancelOrder, "");
            t_takeout_order_master_Model order = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.orderid))
            {
                var takeOutMaster = OrderList.FirstOrDefault(c => c.orderid == order.orderid);
                if (takeOutMaster != null)
                {
                    // Only the status, the refund-request time and the cancel time are copied onto
                    // the existing entry.
                    takeOutMaster.orderstatus = order.orderstatus;
                    takeOutMaster.orderapprefundtime = order.orderapprefundtime;
                    takeOutMaster.ordercanceltime = order.ordercanceltime;

                    // Orders from platform code 5 only have their status updated. Others are added
                    // to ReturnOKList, where the worker checks for a local sale bill and generates
                    // the return bill.
                    if (order.takeout != 5)
                    {
                        int genFlag = this.AddSaveReturnBill(order);
                        if (genFlag < 0)
                        {
                            //取消回调不生成退单，只修改状态，及索取退单自动接单线程生成
                            SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + "，已推送到本地，本次接收不处理");
                            return;
                        }
                    }
                }
                else
                {
                    // The order is not in the list, so all unfinished orders are reloaded on a
                    // background thread. This callback returns at once, and the process can exit
                    // without waiting for the sync.
                    SeviceLayer.Log4NetService.NotesToFile("本地未找到待确认取消单据[" + order.orderview + "]");
                    try
                    {
                        Thread thread = new Thread(new ThreadStart(delegate
                        {
                            //同步所有未完成订单
                            this.Syn();
                        }));
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    catch (Exception exp)
                    {
                        SeviceLayer.Log4NetService.NotesToFile("同步外卖订单异常：" + exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 调用退款回调
        /// </summary>
        /// <param name="obj"></param>
        public void ReturnBill(JObject obj)
        {
            // Unlike UpdateReturnOK, this overload generates the return bill immediately in the
            // caller's thread instead of queuing it for the worker.
            if (obj != null)
            {
                SeviceLayer.Log4NetService.NotesToFile("收到外卖退款成功数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            t_takeout_order_master_Model order = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order == null)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单,解析json对象为null");
                return;
            }
            var takeOutMaster = OrderList.FirstOrDefault(c => c.orderid == order.orderid);
            if (takeOutMaster != null)
            {
                // Sets the local entry's status to 12 before the bill checks, so the status
                // changes even if no return bill is generated.
                takeOutMaster.orderstatus = 12;
            }

            // If a return bill (billflag 1) already exists, the refund is not recorded a second
            // time.
            if (this.getReturnBillCount(order.orderview) > 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",已生成过本地退单，不再处理");
                return;
            }
            // A return bill is created only when a sale bill (billflag 0) exists for the same
            // order view number.
            if (this.getLocalBillCount(order.orderview) <= 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",未在本地生成销售订单，不需要生成退单");
                return;
            }
            if (this.SaveReturnBill(order) > 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",生成本地退单成功");
                // A successful return bill is followed by an immediate sale-bill upload call.
                new PayBusiness().UploadSaleBill(true);
            }
            else
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",生成本地退单失败");
            }
        }

        /// <summary>
        /// 调用退款回调
        /// </summary>
        /// <param name="order"></param>
        public void ReturnBill(t_takeout_order_master_Model order)
        {
            // Same checks and save as the JObject overload, but for an already parsed order. The
            // list entry's status is not changed.
            if (order == null)
            {
                return;
            }
            var takeOutMaster = OrderList.FirstOrDefault(c => c.orderid == order.orderid);


            if (this.getReturnBillCount(order.orderview) > 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",已生成过本地退单，不再处理");
                return;
            }
            if (this.getLocalBillCount(order.orderview) <= 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",未在本地生成销售订单，不需要生成退单");
                return;
            }
            if (this.SaveReturnBill(order) > 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",生成本地退单成功");
                new PayBusiness().UploadSaleBill(true);
            }
            else
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + ",生成本地退单失败");
            }
        }

        /// <summary>
        /// 获取本地单据数
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int getReturnBillCount(string billno)
        {
            // Same query as getLocalBillCount but with billflag 1, which counts the return bills
            // written by SaveReturnBill.
            object obj = DbHelper.ExecuteScalar(string.Format("select Count(*) from t_sale_master where sid={0} and saletype = 5 and mallbill = '{1}' and billflag = 1 "
                , CommBusiness.GetSID(), EscapeSql(billno)));
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 生成本地退单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public int SaveReturnBill(t_takeout_order_master_Model orderMaster)
        {
            // Builds a return bill as the mirror image of SaveBill. The master and its money
            // fields are negated, the lines carry negative quantities, there is one negative
            // payment line on the platform's payment method, and the flow amount is negated.
            // Returns 1 or -1.
            SeviceLayer.Log4NetService.NotesToFile("外卖订单[" + orderMaster.sort + "," + orderMaster.orderview + "]生成退货单据 开始 " + JsonConvert.SerializeObject(orderMaster));

            //实例化数据库操作公共方法
            IMasterDBBusiness masterDB = new MasterDBBusiness();
            IDetailBusiness detail = new DetailBusiness();
            IPayBusiness pay = new PayBusiness();
            t_sale_master_Model master = masterDB.NewMaster(orderMaster);
            // billflag 1 marks the record as a return, which getReturnBillCount counts and
            // getLocalBillCount excludes.
            master.billflag = 1;
            // Each amount field changes sign. For example, an order with amt 15 becomes -15, and
            // the payment line below is built from that -15.
            master.retailamt = master.retailamt * -1;
            master.amt = master.amt * -1;
            master.payment = master.payment * -1;
            master.change = master.change * -1;
            master.RemoveZero = master.RemoveZero * -1;
            master.roundamt = master.roundamt * -1;
            master.takeoutpayamt = master.takeoutpayamt * -1;
            // If the original sale bill is found by order view number, its bill number is recorded
            // as returnbillno to link the two records.
            t_sale_master_Model localMaster = getTakeOutLocalBill(orderMaster.orderview);
            if (localMaster != null)
            {
                master.returnbillno = localMaster.billno;
            }

            //销售单明细表实例化
            List<t_sale_detail_Model> details = new List<t_sale_detail_Model>();
            if (orderMaster.detail != null && orderMaster.detail.Count > 0)
            {
                foreach (var item in orderMaster.detail)
                {
                    // As in SaveBill, one unmappable detail abandons the whole return bill. Unlike
                    // SaveBill, no saleno is assigned here.
                    t_sale_detail_Model temp = detail.NewDetail(orderMaster, item);
                    if (temp == null)
                    {
                        return -1;
                    }
                    temp.saleid = master.saleid;
                    // Quantity and ordered quantity are negated, and the line time is set to the
                    // current time rather than the order's time.
                    temp.qty = temp.qty * -1;
                    temp.createtime = CommBusiness.GetDateTimeNow();
                    temp.presentflag = 2;
                    temp.orderqty = temp.orderqty * -1;
                    details.Add(temp);
                }
            }
            else
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖订单" + orderMaster.sort + "," + orderMaster.orderview + " 没有商品明细");
            }

            //支付单

            ObservableCollection<t_sale_payway_Model> payways = new ObservableCollection<t_sale_payway_Model>();

            // The payment method is chosen only by platform code, with no paytype branch, so every
            // return bill uses the platform's payment id.
            string PayID = "";
            switch (orderMaster.takeout)
            {
                case 1:
                    PayID = Constants.PAY_TAKEOUT_ELM;
                    break;
                case 2:
                    PayID = Constants.PAY_TAKEOUT_MEITUAN;
                    break;
                case 5:
                    PayID = Constants.PAY_TAKEOUT_JDDJ;
                    break;
            }
            var paywayInfo = pay.GetPaywayinfolistByPayID<Models.DBModels.PaywayinfoModel>(PayID);
            if (paywayInfo == null)
            {
                paywayInfo = new Models.DBModels.PaywayinfoModel();
            }
            // master.amt is already negative at this point, so the payment line records a negative
            // payment and a negative received amount.
            paywayInfo.payamt = master.amt;
            paywayInfo.rramt = master.amt;
            payways = pay.InsertSalePaywayList(payways, paywayInfo, master.saleid, 0);

            //外卖单信息
            t_takeout_flow_Model flow = this.NewTakeOutFlowInfo(orderMaster, master);
            // The flow record copies the order's positive rramt, so it is negated here to match
            // the return bill.
            flow.rramt = flow.rramt * -1;
            if (pay.SavePayInfo(master, BaseSevice.ToObservableCollection(details), BaseSevice.ToObservableCollection(payways), flow))
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// 更改下单单据的催单状态
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateReminderOrder(JObject obj)
        {
            // Handles a hurry-up push. It plays a sound, then updates the order's status, hurry
            // time and remindid. An unknown order starts a background Syn.
            if (obj != null)
            {
                SeviceLayer.Log4NetService.NotesToFile("收到外卖4号催单数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.ReminderOrder, "");
            t_takeout_order_master_Model order = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.orderid))
            {
                var takeOutOrderMaster = OrderList.FirstOrDefault(c => c.orderid == order.orderid);
                if (takeOutOrderMaster != null)
                {
                    // remindid is stored so that ReplyReminderOrder can send it back when the
                    // store replies.
                    takeOutOrderMaster.orderstatus = order.orderstatus;
                    takeOutOrderMaster.orderhurrytime = order.orderhurrytime;
                    takeOutOrderMaster.remindid = order.remindid;
                }
                else
                {
                    // An unknown order triggers a background reload of all unfinished orders, the
                    // same as in UpdateCancel.
                    SeviceLayer.Log4NetService.NotesToFile("本地未找到待催单[" + order.sort + "," + order.orderview + "]，将自动同步订单");
                    try
                    {
                        Thread thread = new Thread(new ThreadStart(delegate
                        {
                            //同步所有未完成订单
                            this.Syn();
                        }));
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    catch (Exception exp)
                    {
                        SeviceLayer.Log4NetService.NotesToFile("同步外卖订单异常：" + exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="orderMaster"></param>
        public void PrintOrder(t_takeout_order_master_Model orderMaster)
        {
            // The printer code receives the object passed in. AutoGenOrder passes a deep clone so
            // the printout is independent of the list entry.
            PrnModelBusiness.PrnTakeOutOrderInfo(orderMaster, null);
        }

        /// <summary>
        /// 更改订单的状态
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateOrderStatus(JObject obj)
        {
            // Handles a general status-change push. It copies six status and time fields onto the
            // matching list entry but never queues a return bill.
            if (obj != null)
            {
                SeviceLayer.Log4NetService.NotesToFile("收到外卖5号订单状态变更数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            t_takeout_order_master_Model order = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.orderid))
            {
                // Status 5 plays the cancel sound before the list lookup, whether or not the order
                // is known locally.
                if (order.orderstatus == 5)//订单取消
                {
                    PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.CancelOrder, "");
                }
                var takeOutOrderMaster = OrderList.FirstOrDefault(c => c.orderid == order.orderid);
                if (takeOutOrderMaster != null)
                {
                    // Confirm, cancel, refund-request, hurry and refund times are all overwritten,
                    // including with empty values from the push.
                    takeOutOrderMaster.orderstatus = order.orderstatus;
                    takeOutOrderMaster.orderconfirmtime = order.orderconfirmtime;
                    takeOutOrderMaster.ordercanceltime = order.ordercanceltime;
                    takeOutOrderMaster.orderapprefundtime = order.orderapprefundtime;
                    takeOutOrderMaster.orderhurrytime = order.orderhurrytime;
                    takeOutOrderMaster.orderrefundtime = order.orderrefundtime;
                }
                else
                {
                    SeviceLayer.Log4NetService.NotesToFile("本地未找到订单[" + order.sort + "," + order.orderview + "]，将自动同步订单");
                    try
                    {
                        Thread thread = new Thread(new ThreadStart(delegate
                        {
                            //同步所有未完成订单
                            this.Syn();
                        }));
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    catch (Exception exp)
                    {
                        SeviceLayer.Log4NetService.NotesToFile("同步外卖订单异常：" + exp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化外卖单据
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <param name="saleMaster"></param>
        /// <returns></returns>
        private t_takeout_flow_Model NewTakeOutFlowInfo(t_takeout_order_master_Model orderMaster, t_sale_master_Model saleMaster)
        {
            // Creates the takeout record that SaveBill and SaveReturnBill save next to the sale.
            // It takes store and sale ids from the new master, uses the order view number as
            // billno, and copies customer, phone, address and amount from the order.
            t_takeout_flow_Model takeOutModel = new t_takeout_flow_Model
            {
                spid = saleMaster.spid,
                sid = saleMaster.sid,
                saleid = saleMaster.saleid,
                billno = orderMaster.orderview,
                billdate = orderMaster.ordercreatetime,
                takeouttype = orderMaster.takeout,
                name = orderMaster.customer,
                mobile = orderMaster.phonelist,
                address = orderMaster.address,
                rramt = orderMaster.rramt,
                createtime = orderMaster.createtime,
                updatetime = orderMaster.updatetime
            };

            return takeOutModel;
        }

        /// <summary>
        /// 通过销售id查询外卖单信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="saleid"></param>
        /// <returns></returns>
        public List<T> GetSaleTakeOutListBysaleid<T>(string saleid)
        {
            //查询外卖单
            string sql = "select * from t_takeout_flow" +
                " where spid = " + CommBusiness.GetSPID() + " and sid = " + CommBusiness.GetSID() + " and saleid = '" + EscapeSql(saleid) + "'";
            // The query text is built by concatenation. The store ids are inserted as they are,
            // and the sale id is quote-escaped by EscapeSql.
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 获取手机号码
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetRealMobile(t_takeout_order_master_Model orderMaster)
        {
            // The number comes back in the reply's retmsg field, not in data. On success, Data is
            // that text, or an empty string.
            bool success = false;
            string msg = "";
            string resultstr = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid", orderMaster.shopid}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/realMobile.do";
                Log4NetService.NotesToFile("调用TakeOutBusiness.GetRealMobile获取真实手机号码 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.GetRealMobile获取真实手机号码 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["retmsg"] != null && !string.IsNullOrWhiteSpace(jsonResult["retmsg"].ToString()))
                        {
                            resultstr = jsonResult["retmsg"].ToString();
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台获取真实号码GetRealMobile异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, resultstr);
        }
        /// <summary>
        /// 查询已完成订单
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult QueryFinishOrder(DateTime startDate, DateTime endDate, int currentPage, int pageSize)
        {
            // Asks the service for one page of finished orders between two dates. Data is count
            // (the reply's count field) followed by the list, and both stay at their defaults (0
            // and an empty list) when the reply lacks them.
            bool success = false;
            string msg = "";
            int count = 0;
            List<t_takeout_order_master_Model> orderList = new List<t_takeout_order_master_Model>();
            try
            {
                // Page and page size are sent as strings. The dates are widened to whole days, so
                // the same start and end date covers that full day.
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid",GetSID()}
                    , {"pwd",GetPWD()}
                    , {"page",currentPage.ToString()}
                    , {"pagesize",pageSize.ToString()}
                    , {"starttime", startDate.ToString("yyyy-MM-dd 00:00:00")}
                    , {"endtime", endDate.ToString("yyyy-MM-dd 23:59:59")}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/queryFinishOrder.do";
                Log4NetService.NotesToFile("调用TakeOutBusiness.QueryFinishOrder已完成订单 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.QueryFinishOrder已完成订单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        JObject itemData = (JObject)jsonResult["data"];
                        if (itemData != null)
                        {
                            // Success requires the data field to be an object. The list and count
                            // are read from it only when present and non-blank.
                            success = true;
                            if (itemData["list"] != null && !string.IsNullOrWhiteSpace(itemData["list"].ToString()))
                            {
                                orderList = JsonConvert.DeserializeObject<List<t_takeout_order_master_Model>>(itemData["list"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            }
                            if (itemData["count"] != null && !string.IsNullOrWhiteSpace(itemData["count"].ToString()))
                            {
                                count = Convert.ToInt32(itemData["count"].ToString());
                            }
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions here only set the message. Unlike the other calls, nothing is written
                // to the log.
                msg = exp.Message;
            }
            // This four-argument result carries count and list together. AutoCheckGenLocalBill
            // reads the list from index 1 of ArrayData when it uses the same shape from
            // QueryOrder.
            return new BusunessResult(success, msg, count, orderList);
        }

        /// <summary>
        /// 获取本地单据
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public t_sale_master_Model getTakeOutLocalBill(string billno)
        {
            // Loads the first matching sale bill (billflag 0) for an order view number.
            // SaveReturnBill uses it to link a return to the original sale.
            return DbHelper.ExecuteObject<t_sale_master_Model>(string.Format("select * from t_sale_master where sid={0} and saletype = 5 and mallbill = '{1}' and billflag = 0 "
                , CommBusiness.GetSID(), EscapeSql(billno)));
        }

        /// <summary>
        /// 调用退款回调
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateReturnOK(JObject obj)
        {
            // Handles a refund-completed push by only queuing the order. The return bill is
            // created later by the worker's second phase.
            if (obj != null)
            {
                SeviceLayer.Log4NetService.NotesToFile("收到外卖3号退款成功数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            t_takeout_order_master_Model order = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order == null)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单,解析json对象为null");
                return;
            }
            // AddSaveReturnBill returns 1 when the order was queued and 0 when that orderid is
            // already waiting.
            int genFlag = this.AddSaveReturnBill(order);
            if (genFlag < 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("外卖退单:" + order.sort + "," + order.orderview + "，已推送到本地，本次接收不处理");
            }
        }

        /// <summary>
        /// 退单通知和集合处理函数
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int AddSaveReturnBill(t_takeout_order_master_Model order)
        {
            // One queue entry is kept per orderid. For example, a second push for the same orderid
            // returns 0 and is not added, so the refund is processed once.
            var match = ReturnOKList.FirstOrDefault(c => c.orderid == order.orderid);
            if (match == null)
            {
                ReturnOKList.Add(order);
                return 1;
            }
            return 0;
        }

        #region 京东到家外卖业务

        /// <summary>
        /// 获取是否使用京东到家订单标志
        /// </summary>
        /// <returns></returns>
        public string GetJDDJFlag()
        {
            // Same lazy load-and-default pattern as GetMeiTuanFlag, applied to the JDDJ
            // integration parameter.
            if (string.IsNullOrWhiteSpace(JDDJFlag))
            {
                t_bi_parameter_Model model = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutJDDJFlag);
                if (model != null)
                {
                    JDDJFlag = model.value;
                }
            }
            JDDJFlag = string.IsNullOrWhiteSpace(JDDJFlag) ? "0" : JDDJFlag;
            return JDDJFlag;
        }
        /// <summary>
        /// 获取是否京东到家签约标志
        /// </summary>
        /// <returns></returns>
        public string GetJDDJTokenFlag()
        {
            // Returns "1" only after QueryAccount has seen a JDDJ token, and "" before that.
            return JDDJTokenFlag;
        }
        /// <summary>
        /// 京东到家签约
        /// </summary>
        /// <returns></returns>
        public BusunessResult JDDJSign()
        {
            // Same flow as ElmSign, but it calls the JDDJ sign-up endpoint and opens the returned
            // address.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout",0}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/jdSign.do";
                Log4NetService.NotesToFile("京东到家签约TakeOutBusiness.JDDJSign请求 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("京东到家签约TakeOutBusiness.JDDJSign返回 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            OpenSignUrl(jsonResult["data"].ToString());
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("京东到家签约异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg);
        }
        /// <summary>
        /// 获取匹配的外卖商品
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <param name="orderDetail"></param>
        /// <returns></returns>
        public t_bi_product_Model GetTakeOutProduct(t_takeout_order_master_Model orderMaster, t_takeout_order_detail_Model orderDetail)
        {
            // JDDJ orders (code 5) are matched by product code alone. For the other platforms, the
            // first lookup uses both code and name.
            if (orderMaster.takeout == 5)
            {
                return DBBusiness.ProductBusiness.QueryProduct(orderDetail.code);
            }
            t_bi_product_Model product = DBBusiness.ProductBusiness.GetProductUsedByTakeOut(orderDetail.code, orderDetail.name);
            // An unmatched item falls back to a configured default product only when
            // TakeOutOrderFlag is "1". Code 1 uses the Ele.me default, and every other code uses
            // the Meituan default.
            if (product == null
                && CommBusiness.systemParam.TakeOutOrderFlag == "1")
            {
                if (orderMaster.takeout == 1)
                {
                    product = DBBusiness.ProductBusiness.QueryProduct(Constants.ElmDefaultProduct);
                }
                else
                {
                    product = DBBusiness.ProductBusiness.QueryProduct(Constants.MeiTuanDefaultProduct);
                }
                SeviceLayer.Log4NetService.NotesToFile("外卖商品[" + orderDetail.code + " " + orderDetail.name + "]已使用默认商品匹配");
            }
            // The result can still be null when nothing matched and no default product was used.
            return product;
        }

        /// <summary>
        /// 配送订单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public BusunessResult DeliverOrder(t_takeout_order_master_Model orderMaster)
        {
            // Sends the delivery request for one order and returns the refreshed order as Data,
            // following the same pattern as ConfirmOrder.
            bool success = false;
            string msg = "";
            try
            {
                string jsonstr = JsonConvert.SerializeObject(new Dictionary<string, dynamic>
                {
                    {"takeout", orderMaster.takeout}
                    , {"sid", GetSID()}
                    , {"pwd", GetPWD()}
                    , {"id", orderMaster.id }
                    , {"orderid", orderMaster.orderid }
                    , {"shopid",orderMaster.shopid}
                });

                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"data", jsonstr}
                };

                string[] keys = dic.Keys.ToArray<string>();
                string[] values = dic.Values.ToArray<string>();
                string url = Constants.TakeOutURI + "/orderDeliver.do";
                Log4NetService.NotesToFile("请求TakeOutBusiness.DeliverOrder配送 => ");
                string result = SeviceLayer.InterfaceService.HttpUtils.request(url, keys, values, 100, false);
                Log4NetService.NotesToFile("返回TakeOutBusiness.DeliverOrder配送 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccessOne(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            bool IsSelected = orderMaster.IsSelected;
                            orderMaster = JsonConvert.DeserializeObject<t_takeout_order_master_Model>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            orderMaster.IsSelected = IsSelected;
                            Log4NetService.NotesToFile("外卖订单" + orderMaster.orderview + ", 配送成功，更新后状态为【" + orderMaster.orderstatus + orderMaster.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
                Log4NetService.NotesToFile("外卖平台配送DeliverOrder异常：" + exp.ToString());
            }
            return new BusunessResult(success, msg, orderMaster);
        }

        /// <summary>
        /// 查询所有外卖订单
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult QueryOrder(DateTime startDate, DateTime endDate)
        {
            // Unlike the other remote calls, this one goes to SERVER_URL through
            // ClientSynBusiness.ZMHttpRequest with plain form fields, and checks the reply with
            // isSuccess. No partner credentials are sent.
            bool success = false;
            string msg = "";
            int count = 0;
            List<t_takeout_order_master_Model> orderList = new List<t_takeout_order_master_Model>();
            try
            {
                Dictionary<string, string> urlParam = new Dictionary<string, string>();
                // The dates are widened to whole days. AutoCheckGenLocalBill passes today twice,
                // so the query covers today from midnight to 23:59:59.
                urlParam.Add("starttime", startDate.ToString("yyyy-MM-dd 00:00:00"));
                urlParam.Add("endtime", endDate.ToString("yyyy-MM-dd 23:59:59"));
                string url = Constants.SERVER_URL + "/sale/checkMtOrder.do";
                Log4NetService.NotesToFile("调用TakeOutBusiness.QueryOrder查询订单 => ");
                string result = ClientSynBusiness.ZMHttpRequest(url, urlParam, 0);
                Log4NetService.NotesToFile("返回TakeOutBusiness.QueryOrder查询订单 => " + result);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jsonResult))
                    {
                        success = true;
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            orderList = JsonConvert.DeserializeObject<List<t_takeout_order_master_Model>>(jsonResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        }
                    }
                    else
                    {
                        msg = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                msg = exp.Message;
            }
            // count is never filled here, so it is always 0. Only the list at index 1 carries
            // data.
            return new BusunessResult(success, msg, count, orderList);
        }
        #endregion

        #region 自动检查外卖订单，生成本地销售单

        /// <summary>
        /// Reconciliation for the current day. It lists the day's orders from the server and saves
        /// a local sale bill for each one that does not have one yet. It does not confirm or print
        /// orders.
        /// </summary>
        private void AutoCheckGenLocalBill()
        {
            DateTime endDate = DateTime.Now.Date;
            DateTime startDate = DateTime.Now.Date;
            BusunessResult result = this.QueryOrder(startDate, endDate);
            if (!result.Success)
            {
                return;
            }
            // The list is the second element of ArrayData, because QueryOrder packs count and list
            // in that order.
            List<t_takeout_order_master_Model> mallOrderList = (List<t_takeout_order_master_Model>)(((object[])result.ArrayData)[1]);
            if (mallOrderList == null || mallOrderList.Count() <= 0)
            {
                return;
            }
            foreach (t_takeout_order_master_Model orderMaster in mallOrderList)
            {
                // Only orders without a local sale bill are saved. SaveBill's result is not
                // checked, so an order that fails is tried again on the next run.
                if (this.getLocalBillCount(orderMaster.orderview) <= 0)
                {
                    this.SaveBill(orderMaster, null);
                }
            }
        }

        public bool GetAutoCheckGenLocalBillFlag()
        {
            // Loaded once while null, like the other boolean flags. The worker calls this on every
            // tick, so the parameter row is loaded after the first pass.
            if (AutoCheckGenLocalBillFlag == null)
            {
                takeOutAutoCheckGenLocalBillFlagParam = DBBusiness.ParamBusiness.GetParameter(CommBusiness.GetSID(), Constants.TakeOutAutoCheckGenLocalBillFlag, "0");
                if (takeOutAutoCheckGenLocalBillFlagParam != null)
                {
                    AutoCheckGenLocalBillFlag = takeOutAutoCheckGenLocalBillFlagParam.value;
                }
            }
            // Blank means off, and the stored "0" stops further database reads.
            AutoCheckGenLocalBillFlag = string.IsNullOrWhiteSpace(AutoCheckGenLocalBillFlag) ? "0" : AutoCheckGenLocalBillFlag;

            // Reconciliation runs only when the value is exactly "1".
            if (AutoCheckGenLocalBillFlag == "1")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 设置自动检查外卖订单，生成本地销售单flag
        /// </summary>
        /// <param name="flag"></param>
        public void SetAutoCheckGenLocalBillFlag(string flag)
        {
            // Updates the cached flag that the worker reads on its next tick, then persists it
            // through the loaded parameter row. GetAutoCheckGenLocalBillFlag must have run first.
            // Unlike the other setters, no log line is written.
            this.AutoCheckGenLocalBillFlag = flag;
            this.takeOutAutoCheckGenLocalBillFlagParam.value = flag;
            DBBusiness.ParamBusiness.UpdateParameter(this.takeOutAutoCheckGenLocalBillFlagParam);
        }
        #endregion

        #endregion
    }
}
