/*
 * Turns either the server's login response or locally stored store and user records into a
 * logged-in session. OnLineLoginData reads the response JSON and sets static CommBusiness flags as
 * it goes. It gathers every setting it finds into one list of parameter rows, saves that list in a
 * single CompareSynBusiness.UpdateParameter call, and then acts on any pending clear-data flags.
 * OffLineLoginData checks the account, store validity, user and password against the local
 * database instead and adjusts the saved bill counters. Both can call CheckDutyUser, which reads
 * the t_sale_login rows that CheckAfterHandOverFirstLoginTime and UpdateDutyAmount write; the duty
 * rules apply only while GetOpenDutyFunc returns "1" for the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Implements ILoginBusiness without any fields of its own; all state it reads or changes lives
    /// in static CommBusiness members and in the local database, reached through DBBusiness and
    /// DbHelper.
    /// </summary>
    public class LoginBusiness : ILoginBusiness
    {
        /// <summary>
        /// 与服务器联机登录数据返回成功需要做的操作
        /// </summary>
        /// <param name="obj">返回数据</param>
        /// <param name="bjudgeworkin">是否需要判断是否进行上下班</param>
        public BusunessResult OnLineLoginData(JObject obj, bool bjudgeworkin = true)
        {
            // These stay null when the response has no data object, and loginstore and loginUser
            // are returned in ArrayData on both the success path and the refused-duty path.
            sys_store_Model loginstore = null, store = null;
            sys_user_Model loginUser = null;
            List<t_bi_parameter_Model> listvalue = null;
            List<t_bi_specVer_Model> specVerlist = null;
            // Collects every parameter row built below so they are persisted together by one
            // UpdateParameter call near the end. Some rows pass 0, 0 as the first two constructor
            // arguments and others pass sid and spid (or sid twice), and each row keeps the
            // arguments it is built with.
            List<t_bi_parameter_Model> localListvalue = new List<t_bi_parameter_Model>();
            // The explicit JToken cast throws when sid is missing or cannot be converted to int,
            // so such a response fails before anything is stored.
            int sid = (int)obj["sid"];
            localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_STORE_ID, sid.ToString(), ""));
            int spid = (int)obj["spid"];
            localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_PARENT_STORE_ID, spid.ToString(), ""));
            // requesttime is optional; when it is absent, neither RequestSynDataTime nor the local
            // clock is touched.
            JToken tRequesttime = obj["requesttime"];
            if (tRequesttime != null)
            {
                // The raw token text is stored whether or not the clock sync below runs.
                CommBusiness.RequestSynDataTime = tRequesttime.ToString();
                //如果服务器时间功能标识为“是”时，则同步客户端时间与服务器时间
                if (CommBusiness.GetUpdateServerTimeFlag(sid) == "1")
                {                    
                    // A value that Convert.ToDateTime cannot convert throws here and ends the
                    // login. The yyyyMMddHHmmss format gives a fixed 14-digit string of year,
                    // month, day, hour, minute and second, each zero-padded, which
                    // SetLocalTimeByStr receives.
                    DateTime dtRequesttime = Convert.ToDateTime(tRequesttime);
                    string strRequesttime = dtRequesttime.ToString("yyyyMMddHHmmss");
                    SetLocalTimeBusiness.SetLocalTimeByStr(strRequesttime);
                    Log4NetService.NotesToFile("已同步服务器时间" + strRequesttime);
                }
            }            
            // The cast throws when data is present but is not a JSON object. When data is absent,
            // all of the parsing below is skipped, and the saved list holds only the sid and spid
            // rows plus any row added after this block.
            JObject data = (JObject)obj["data"];
            if (data != null)
            {
                // The store entry is written to the local store table at once through
                // UpdateSysStore. That write does not wait for the parameter list.
                loginstore = JsonConvert.DeserializeObject<sys_store_Model>(data["store"].ToString());
                if (loginstore != null)
                {
                    Log4NetService.NotesToFile("当前门店的applynewproflag=" + loginstore.applynewproflag.ToString());
                    DBBusiness.StoreBusiness.UpdateSysStore(loginstore);
                    // LastMiniVerFlag is set in memory here and also saved as LAST_MINIVERFLAG, so
                    // memory and table agree after login.
                    CommBusiness.LastMiniVerFlag = loginstore.miniverflag.ToString();
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_ACCOUNT, loginstore.account, ""));                    
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_MINIVERFLAG, loginstore.miniverflag.ToString(), ""));                                   
                }
                // The user entry only feeds the last-login parameters here; it is not written to a
                // user table in this method.
                loginUser = JsonConvert.DeserializeObject<sys_user_Model>(data["user"].ToString());
                if (loginUser != null)
                {
                    // The short login key prefers the mobile number and falls back to the user
                    // code when the mobile is blank. OffLineLoginData treats an 11-character code
                    // as a mobile number and any other length as a user code.
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_SHORT, string.IsNullOrWhiteSpace(loginUser.mobile) ? loginUser.code : loginUser.mobile, ""));
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_USERID, loginUser.userid, ""));
                    // The pwd value is saved as the server sent it. OffLineLoginData compares
                    // typed passwords with the pwd of the local user record, not with this
                    // parameter.
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_USERPWD, loginUser.pwd, ""));
                }
                //返回设备信息
                try
                {
                    // The surrounding try covers only the machine entry and the pstore label-mode
                    // check. A bad mach or pstore value is logged and login continues; pstore is
                    // parsed again below, outside the try.
                    sys_machine_Model machModel = null;
                    if (data["mach"] != null)
                    {
                        machModel = JsonConvert.DeserializeObject<sys_machine_Model>(data["mach"].ToString());
                    }
                    if (machModel != null)
                    {
                        // Each machine row carries sid and spid. The numeric flags pass "0" as the
                        // last argument, while the text fields pass an empty string.
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_NO, machModel.code, ""));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_STOP_FLAG, machModel.stopflag.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_VIP_Money, machModel.vipmoney.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_VIP_Charge, machModel.vipcharge.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_GET_MALL_ORDER, machModel.getmallorder.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_GET_ANDROID_LABEL, machModel.getlabelprint.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_GET_BALPRINT, machModel.balprint.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_GET_TAKEOUT_ORDER, machModel.gettakeoutorder.ToString(), "0"));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_TERMINAL_SN_LESHUA, machModel.terminalsn_leshua, ""));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_aibalcdkey1, machModel.aibalcdkey1, ""));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_aibalcdkey2, machModel.aibalcdkey2, ""));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_TERMINAL_KEY_LESHUA, machModel.terminalkey_leshua, ""));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_aibalcdkey3, machModel.aibalcdkey3, ""));
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_aibalcdkey4, machModel.aibalcdkey4, ""));
                        // ServerWeightPrnSet mirrors balprint: 0 gives false and any other value
                        // gives true.
                        if (machModel.balprint == 0)
                        {
                            CommBusiness.ServerWeightPrnSet = false;
                        }
                        else
                        {
                            CommBusiness.ServerWeightPrnSet = true;
                        }
                        // A non-blank notify is a JSON command parsed by LoginDeleteData. That
                        // call only sets the RabbitDel flags; the actual deletion runs near the
                        // end of this method, after the parameters are saved.
                        if (!string.IsNullOrWhiteSpace(machModel.notify))
                        {
                            LoginDeleteData(machModel.notify);
                            // ResetMachNotify is set whenever notify is non-blank, even if
                            // LoginDeleteData finds no retmsg it handles.
                            CommBusiness.ResetMachNotify = true;
                        }
                    }

                    //处理门店启用注册时间功能
                    dynamic pstoreo = JsonConvert.DeserializeObject(data["pstore"].ToString());
                    // StartNewLabelMode is added as "1" only when three conditions hold: pstore's
                    // createtime parses, it is later than the fixed cutoff date, and no
                    // StartNewLabelMode parameter exists yet for sid. This step therefore does not
                    // overwrite an existing value.
                    DateTime createTime = default(DateTime);
                    if (DateTime.TryParse(pstoreo.createtime.ToString(), out createTime) && createTime > new DateTime(2021, 9, 1) && DBBusiness.GetParameter(sid,"StartNewLabelMode") == null)
                    {
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, "StartNewLabelMode", "1", "0"));
                    }
                }
                catch (Exception err)
                {
                    // Only the message is logged. Rows added to the list before the exception stay
                    // there and are saved with the rest.
                    Log4NetService.NotesToFile("返回登录设备信息异常：" + err.Message);
                }

                //门店信息
                store = JsonConvert.DeserializeObject<sys_store_Model>(data["pstore"].ToString());
                if (store != null)
                {
                    DBBusiness.StoreBusiness.UpdateSysStore(store);
                    CommBusiness.ColorSizeFlag = store.colorsizeflag.ToString();
                    // ColorSizeFlag and BatchFlag are cached as strings in CommBusiness and also
                    // saved as parameters, so memory and table hold the same value after login.
                    localListvalue.Add(new t_bi_parameter_Model(sid, sid, Constants.ColorSizeFlag, store.colorsizeflag.ToString(), ""));

                    CommBusiness.BatchFlag = store.batchflag.ToString();
                    localListvalue.Add(new t_bi_parameter_Model(sid, sid, Constants.BatchFlag, store.batchflag.ToString(), ""));

                    //计算清所有数据时间
                    if (store.clearalltime != null && store.clearalltime != DateTime.MinValue)
                    {
                        string lastServerDatetime = CommBusiness.GetClearAllTime(sid);
                        // Formatting with yyyy-MM-dd HH:mm:ss makes the text comparable with the
                        // saved string, and the comparison is plain string equality.
                        string currServerDatetime = store.clearalltime.ToString("yyyy-MM-dd HH:mm:ss");
                        if (lastServerDatetime != currServerDatetime)
                        {
                            // The flag is acted on after UpdateParameter: both DeleteSalesData and
                            // DeleteVipData then run with true.
                            CommBusiness.RabbitDelALLDataFlag = 1;
                            CommBusiness.ClearAllTime = currServerDatetime;
                            localListvalue.Add(new t_bi_parameter_Model(sid, sid, Constants.ClearAllTime, currServerDatetime, ""));
                        }
                    }
                    // invitecode is saved as a parameter and kept in CommBusiness.InviteCode with
                    // the same value.
                    localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.InviteCode, store.invitecode.ToString(), ""));
                    CommBusiness.InviteCode = store.invitecode;
                }
                // param holds server parameter rows, and they are appended whole to the saved
                // list.
                if (data["param"] != null && !string.IsNullOrWhiteSpace(data["param"].ToString()))
                {
                    string strPList = data["param"].ToString();

                    Log4NetService.NotesToFile("登录返回参数：" + strPList);
                    // The raw param text is logged before parsing, so the server's values can be
                    // seen in the log even when parsing fails.
                    listvalue = JsonConvert.DeserializeObject<List<t_bi_parameter_Model>>(strPList);
                    if (listvalue != null)
                    {
                        localListvalue.AddRange(listvalue);
                    }
                    // The first row with code OpenDutyFunc sets CommBusiness.OpenDutyFunc; the
                    // same lookup is repeated at the end of the verlist block.
                    t_bi_parameter_Model enableParam = listvalue.FirstOrDefault(c => c.code == Constants.OpenDutyFunc);
                    if (enableParam != null)
                    {
                        CommBusiness.OpenDutyFunc = enableParam.value;
                    }
                    t_bi_parameter_Model pthtype = listvalue.FirstOrDefault(c => !string.IsNullOrWhiteSpace(c.code) && c.code.Equals(Constants.ProMustLastType));
                    if (pthtype != null)
                    {
                        // ProMustLastType becomes true only for the exact value "1", and a blank
                        // or other value sets it false. When no row has this code, the previous
                        // in-memory value is kept.
                        CommBusiness.ProMustLastType = !string.IsNullOrWhiteSpace(pthtype.value) && pthtype.value.Equals("1");
                    }
                }
                // userlooktype is parsed into UserOperProducttypeList and also flattened into a
                // quoted, comma-separated string of type ids. Any exception here is swallowed.
                if (data["userlooktype"] != null && !string.IsNullOrWhiteSpace(data["userlooktype"].ToString()))
                {
                    try
                    {
                        CommBusiness.UserOperProducttypeList = JsonConvert.DeserializeObject<List<user_oper_producttype>>(data["userlooktype"].ToString());
                        CommBusiness.sUserOperProducttypeListStr = "";
                        if (CommBusiness.UserOperProducttypeList != null && CommBusiness.UserOperProducttypeList.Count() > 0)
                        {
                            foreach (var temp in CommBusiness.UserOperProducttypeList)
                            {
                                // Example: type ids 3 and 7 build '3','7', with a trailing comma;
                                // the Substring below removes that last comma, leaving '3','7'.
                                CommBusiness.sUserOperProducttypeListStr = CommBusiness.sUserOperProducttypeListStr + "'" + temp.typeid + "',";
                            }
                            if (CommBusiness.sUserOperProducttypeListStr.Length > 0)
                            {
                                CommBusiness.sUserOperProducttypeListStr = CommBusiness.sUserOperProducttypeListStr.Substring(0, CommBusiness.sUserOperProducttypeListStr.Length - 1);
                            }
                        }
                    }
                    catch { }
                }
                // If the list is still null at this point, it is replaced by an empty list and the
                // string is cleared, so later code gets an empty list rather than null.
                if (CommBusiness.UserOperProducttypeList == null)
                {
                    CommBusiness.UserOperProducttypeList = new List<user_oper_producttype>();
                    CommBusiness.sUserOperProducttypeListStr = "";
                }
                // Each verlist entry switches one custom feature. A known procode adds one
                // parameter whose value is the entry's status, and a procode matching no branch
                // adds nothing.
                if (data["verlist"] != null && !string.IsNullOrWhiteSpace(data["verlist"].ToString()))
                {
                    string strspecparams = data["verlist"].ToString();

                    Log4NetService.NotesToFile("登录返回定制参数：" + strspecparams);
                    specVerlist = JsonConvert.DeserializeObject<List<t_bi_specVer_Model>>(strspecparams);
                    if (specVerlist != null)
                    {
                        foreach (t_bi_specVer_Model temp in specVerlist)
                        {
                            // Codes are compared with ==, so case and spacing must match exactly.
                            if (temp.procode == "kwzf20200110")//备注功能
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MemoFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "cookprint20200114")//后厨打印金额处理信息
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.PrnDishFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "jinghui20240312")//关闭产品属性
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.CloseProductAttribute, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "jazlykt20200110")//一卡通权限
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.YktFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "smartplate20200310")//智能餐盘识别
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.ICDishFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "sygl20200824")//是否执行档口小票打印的二维码格式
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.PrintSourceQrcode, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "consumermachine20201016")//消费转支付定制
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.LANNEDEXConsumePay, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "sjhlhy20210826" )//会员业务特殊定制业务
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.SJHLPayingMember, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "tmczcxchyj20211110")//低版本会员支付审核标识
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.ElecDownVipPrice, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "leyunpay20220509")//聚合码支付
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.LeYunQrCodePay, temp.status.ToString(), ""));
                                // JudgeCustomVerFlag is set to true by this branch and by the next
                                // one; nothing in this method sets it back to false.
                                CommBusiness.JudgeCustomVerFlag = true;
                            }
                            else if (temp.procode == "ltone20230114")//一卡通支付
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.LeTianOneCardPay, temp.status.ToString(), ""));
                                CommBusiness.JudgeCustomVerFlag = true;
                            }
                            else if (temp.procode == "zyzh20220725")//定制小票业务
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.VelroZoSpecTicket, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "nnhlpyybb20220813")//语音播报
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.RalvaRenPlayVoice, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "renrabex230608")//定制卡号备注
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.RenraBexCardNumRemark, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "aizbc20230620")//定制智能称
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.PosAIZBCFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "beijingkwn20230703")//定制退单轮询
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.BeiJingKWNMallOrderCancel, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "wipeitdowntofive20230926")//定制抹零分处理
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.AmountHandleByAmountSet, temp.status.ToString(), ""));
                            }
                            else if (temp.procode == "MIS20231028")//MISPOS验证
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MISPOS, temp.status.ToString(), ""));
                                // IsEnablePOSCCBPay follows status: 1 gives true and anything else
                                // gives false.
                                CommBusiness.IsEnablePOSCCBPay = temp.status == 1 ? true : false;
                                //建行POS，连接ws服务器
                                if (CommBusiness.IsEnablePOSCCBPay)
                                {
                                    // Sign runs on a separate task, so this loop does not wait for
                                    // it; neither its result nor any exception it throws is
                                    // observed here.
                                    Task.Factory.StartNew(() =>
                                    {
                                        ICCBWebSocketBusiness ccbWebSocketBusiness = new CCBWebSocketBusiness();
                                        ccbWebSocketBusiness.Sign();
                                    });
                                }
                            }
                            #region 定制会员充值支付
                            else if (temp.procode == "LTF20240116")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MemberRechargeLTFPay, temp.status.ToString(), ""));
                                // From here on, most branches both save the status and mirror it
                                // as a string into a CommBusiness member of the same name.
                                CommBusiness.MemberRechargeLTFPay = temp.status.ToString();
                            }
                            #endregion
                            #region 定制IC卡读取
                            else if (temp.procode == "ZBW20240202")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.MemberReadZBWICCard, temp.status.ToString(), ""));
                            }
                            #endregion
                            #region 定制充值赠送检查验证
                            else if (temp.procode == "checkvipgiveflag")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.CheckVipGiveFlag, temp.status.ToString(), ""));
                            }
                            #endregion
                            #region 定制支付
                            else if (temp.procode == "SXT20240507")
                            {
                                // The parameter code here is the literal procode text, not a
                                // Constants entry. The in-memory flag is set to "1" whatever the
                                // status, while the saved row keeps the status.
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, "SXT20240507", temp.status.ToString(), ""));
                                CommBusiness.ShiXinTongStartFlag = "1";//启用
                                Log4NetService.NotesToFile("启用食信通支付");

                            }
                            #endregion
                            #region 定制业务
                            else if (temp.procode == "LQ20240614")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.LQ20240614, temp.status.ToString(), ""));
                                CommBusiness.LQ20240614 = temp.status.ToString();
                            }
                            #endregion
                            #region 定制卡支付
                            else if (temp.procode == "BJHSSHKJ20240731")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.BJHSSHKJ20240731, temp.status.ToString(), ""));
                                CommBusiness.BJHSSHKJ20240731 = temp.status.ToString();
                            }
                            #endregion
                            #region 定制聚合码支付
                            else if (temp.procode == "yunming20241105")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.yunming20241105, temp.status.ToString(), ""));
                                CommBusiness.yunming20241105 = temp.status.ToString();
                            }
                            #endregion
                            #region 定制聚合码支付
                            else if (temp.procode == "rljpay20241206")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.rljpay20241206, temp.status.ToString(), ""));
                                CommBusiness.rljpay20241206 = temp.status.ToString();
                            }
                            #endregion
                            #region 定制会员卡
                            else if (temp.procode == "CDVIP20241224")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.CDVIP20241224, temp.status.ToString(), ""));
                                CommBusiness.CDVIP20241224 = temp.status.ToString();
                            }
                            #endregion
                            #region 监督端定制
                            else if (temp.procode == "dranelixOrderVerificationFlag")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.DRANELIXOrderVerificationFlag, temp.status.ToString(), ""));
                                // As with the branch above, the memory flag is set to "1" whatever
                                // the status, and only the saved row carries the actual status.
                                CommBusiness.DRANELIXOrderVerificationFlag = "1";
                            }
                            #endregion
                            #region 卡号特殊读取
                            else if (temp.procode == "cardnospecread20240902")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.cardnospecreadFlag, temp.status.ToString(), ""));
                                // Same pattern: the memory flag is set to "1" and the saved row
                                // holds status.
                                CommBusiness.cardnospecreadFlag = "1";
                            }
                            #endregion
                            #region 云消费定制
                            else if (temp.procode == "ecantong20241024")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.ecantong20241024, temp.status.ToString(), ""));
                                CommBusiness.ecantong20241024 = temp.status.ToString();
                            }
                            #endregion
                            #region 代消费、代消费赠送
                            else if (temp.procode == "daixiao20241023")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.daixiao20241023, temp.status.ToString(), ""));
                                CommBusiness.daixiao20241023 = temp.status.ToString();
                            }
                            #endregion
                            #region 充值送券接口
                            else if (temp.procode == "qddvip241220")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.qddvip241220, temp.status.ToString(), ""));
                                CommBusiness.qddvip241220 = temp.status.ToString();
                            }
                            #endregion
                            #region 商城N98打印
                            else if (temp.procode == "HSMallPS20250217")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.HSMallPS20250217, temp.status.ToString(), ""));
                                CommBusiness.HSMallPS20250217 = temp.status.ToString();
                            }
                            #endregion
                            #region 定制聚合码支付
                            else if (temp.procode == "JBPRINT20250228")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.JBPRINT20250228, temp.status.ToString(), ""));
                                CommBusiness.JBPRINT20250228 = temp.status.ToString();
                            }
                            #endregion
                            #region 定制聚合码支付
                            else if (temp.procode == "WXYZDZXM20250226")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.WXYZDZXM20250226, temp.status.ToString(), ""));
                                CommBusiness.WXYZDZXM20250226 = temp.status.ToString();
                            }
                            #endregion
                            #region 临时版聚合码支付接口标识
                            else if (temp.procode == "GZZZ20250317")
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.GZZZ20250317, temp.status.ToString(), ""));
                                CommBusiness.GZZZ20250317 = temp.status.ToString();
                            }
                            #endregion
                        }
                    }
                    // This repeats the OpenDutyFunc lookup from the param block and has an effect
                    // only when listvalue was filled there.
                    t_bi_parameter_Model enableParam = listvalue == null ? null : listvalue.FirstOrDefault(c => c.code == Constants.OpenDutyFunc);
                    if (enableParam != null)
                    {
                        CommBusiness.OpenDutyFunc = enableParam.value;
                    }
                }
                // verservicelist is matched on verid, not procode. Four ids map to parameters, and
                // the rest are ignored.
                if (data["verservicelist"] != null && !string.IsNullOrWhiteSpace(data["verservicelist"].ToString()))
                {
                    List<t_bi_specVer_Model> verservicelist = JsonConvert.DeserializeObject<List<t_bi_specVer_Model>>(data["verservicelist"].ToString());
                    if (verservicelist != null)
                    {
                        foreach (t_bi_specVer_Model temp in verservicelist)
                        {
                            // verid is compared as a string, so the text must match exactly.
                            if (temp.verid == "217")//217饿了么、
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.TakeOutElmFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.verid == "218")//218美团
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.TakeOutMeiTuanFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.verid == "222")//222京东到家
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.TakeOutJDDJFlag, temp.status.ToString(), ""));
                            }
                            else if (temp.verid == "231")//231 POS积点团购核销功能
                            {
                                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.TuanGou231Flag, temp.status.ToString(), ""));
                            }

                        }
                    }
                }
                // The saved BillNoCounter is the larger of the server's usebillno and the highest
                // counter in local master bills, so numbering is not set below what local bills
                // already used. Example: server 120 and local 135 saves 135; server 120 and local
                // 0 saves 120.
                if (data["usebillno"] != null && !string.IsNullOrWhiteSpace(data["usebillno"].ToString()))
                {
                    // A non-numeric value throws here, ending the login before the parameter list
                    // is saved. The store records written above are already stored at that point.
                    int iusebillno = Convert.ToInt32(data["usebillno"].ToString());
                    var iMasterBillCounter = DBBusiness.MasterDBBusiness.GetMaxMasterBillNoCounter(sid);
                    if (iMasterBillCounter > 0 && iMasterBillCounter > iusebillno)
                    {
                        iusebillno = iMasterBillCounter;
                    }
                    localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.BillNoCounter, iusebillno.ToString(), "0"));
                    // When local master bills give no counter above 0, LabelSerialNoCounter is set
                    // to that value.
                    if (iMasterBillCounter <= 0)
                    {
                        localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.LabelSerialNoCounter, iMasterBillCounter.ToString(), "0"));
                    }
                }
                //如果接收到云POS返回最新版本标识则更新客户端标识
                if (data["version"] != null && !string.IsNullOrWhiteSpace(data["version"].ToString()))
                {
                    string version = data["version"].ToString();
                    // The cloud version name is set in memory and saved as a parameter with the
                    // same text.
                    CommBusiness.CloudVersionName = version;
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.CloudVersionName, version, "专卖版"));
                }
                // 云POS MQ 服务器地址
                if (data["rabbitmq"] != null && !string.IsNullOrWhiteSpace(data["rabbitmq"].ToString()))
                {
                    // The rabbitmq text is saved as received. When it is absent, any earlier saved
                    // value is left alone, unlike the flags that follow.
                    localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.RabbitMQServerIP, data["rabbitmq"].ToString(), ""));
                }
                // The next three flags are written on every login that has data and default to "0"
                // when the server omits them, so a flag missing from the response is also turned
                // off locally.
                string newVipBatchRechargeSMSFlag = "0";
                if (data["vipbatchflag"] != null && !string.IsNullOrWhiteSpace(data["vipbatchflag"].ToString()))
                {
                    newVipBatchRechargeSMSFlag = data["vipbatchflag"].ToString();
                }
                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.VIPBatchRechargeSMSFlag, newVipBatchRechargeSMSFlag, "0"));

                string bsidflag = "0";
                if (data["bsidInvoiceFlag"] != null && !string.IsNullOrWhiteSpace(data["bsidInvoiceFlag"].ToString()))
                {
                    bsidflag = data["bsidInvoiceFlag"].ToString();
                }
                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.bsidInvoiceFlag, bsidflag, "0"));

                string VipPayAuthFlag = "0";
                if (data["vipPayAuthFlag"] != null && !string.IsNullOrWhiteSpace(data["vipPayAuthFlag"].ToString()))
                {
                    VipPayAuthFlag = data["vipPayAuthFlag"].ToString();
                }
                localListvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.VipPayAuthFlag, VipPayAuthFlag, "0"));

                // AlternateDomainName is saved as an empty string when missing, which replaces any
                // earlier value.
                string AlternateDomainName = "";
                if (data["AlternateDomainName"] != null && !string.IsNullOrWhiteSpace(data["AlternateDomainName"].ToString()))
                {
                    AlternateDomainName = data["AlternateDomainName"].ToString();
                }
                localListvalue.Add(new t_bi_parameter_Model(0, 0, Constants.AlternateDomainName, AlternateDomainName, ""));
            }

            // The duty check runs after parsing but before localListvalue is saved. A refused
            // login therefore leaves the parameter table unchanged, although the store records and
            // the CommBusiness flags set above remain.
            if (bjudgeworkin)
            {
                var loginResult = CheckDutyUser(loginstore.id, loginUser.userid);
                if (loginResult.Success == false)
                {
                    // The store and user are still placed in ArrayData on this failure.
                    return new BusunessResult(false, loginResult.Message, new object[] { loginstore, loginUser });
                }
            }

            // StockInPrnCurrNums is added as "1" only when CheckPrnBillHasFlag reports false.
            if (DBBusiness.MasterDBBusiness.CheckPrnBillHasFlag() == false)
            {
                localListvalue.Add(new t_bi_parameter_Model(0, 0, "StockInPrnCurrNums", "1", ""));
            }
            CompareSynBusiness synbissiness = new CompareSynBusiness();
            // This single call persists every row collected above, including the rows copied from
            // param.
            synbissiness.UpdateParameter(localListvalue);
            //按登录解析到的清除标识清除本地数据（基础数据随登录下载重取），再复位推送写入的四个删除标识
            CommBusiness.SID = sid;
            // SID and SPID are assigned only after the parameters are saved and before the delete
            // calls.
            CommBusiness.SPID = spid;
            // Sales data is deleted when a clear-all or a sales clear is pending, and the argument
            // tells DeleteSalesData whether the trigger was clear-all. Example: an all-flag of 0
            // and a sales flag of 1 call DeleteSalesData(false).
            if (CommBusiness.RabbitDelALLDataFlag == 1 || CommBusiness.RabbitDelSaleDataFlag == 1)
            {
                DBBusiness.DeleteSalesData(CommBusiness.RabbitDelALLDataFlag == 1);
            }
            // VIP data follows the same rule as sales: clear-all or the VIP flag triggers it, and
            // the argument is true only for clear-all.
            if (CommBusiness.RabbitDelALLDataFlag == 1 || CommBusiness.RabbitDelVIPDataFlag == 1)
            {
                DBBusiness.DeleteVipData(CommBusiness.RabbitDelALLDataFlag == 1);
            }
            // All four flags and RabbitDelDateTime are reset, so a pending request is handled
            // once. RabbitDelDataFlag is cleared without any delete call in this method.
            CommBusiness.RabbitDelALLDataFlag = CommBusiness.RabbitDelSaleDataFlag = CommBusiness.RabbitDelVIPDataFlag = CommBusiness.RabbitDelDataFlag = 0;
            CommBusiness.RabbitDelDateTime = "";
            DBBusiness.UpdateDataBusiness.ResetRabbiDelDataUpdateFlag();
            DBBusiness.UpdateDataBusiness.ResetRabbiDelALLDataUpdateFlag();
            DBBusiness.UpdateDataBusiness.ResetRabbitDelSaleDataUpdateFlag();
            // The VIP delete flag is reset by a direct parameter update stamped with
            // CommBusiness.GetNow(), next to the three reset methods above.
            DBBusiness.ParamBusiness.UpdateParameter(new t_bi_parameter_Model(0, 0, Constants.RabbitDelVIPDataFlag, "0", "") { updatetime = CommBusiness.GetNow() });
            return new BusunessResult(true, "", new object[] { loginstore, loginUser });
        }

        /// <summary>
        /// 不联网使用本地某个终端配置信息登录
        /// </summary>
        /// <param name="account">终端启用账号</param>
        /// <param name="code">收银员卡号/手机号</param>
        /// <param name="pwd">收银员密码</param>
        /// <returns></returns>
        public BusunessResult OffLineLoginData(string account, string code, string pwd, bool bjudgeworkin = true)
        {
            BusunessResult busunessrs = new BusunessResult();
            sys_user_Model loginUser = null;
            sys_store_Model loginstore = null;
            // The checks run in order: account given, a last-login store id saved, that store
            // found locally, its valid-until set and not passed, the user found, and the password
            // matching. The first failure returns with its message.
            if (string.IsNullOrWhiteSpace(account))
            {
                busunessrs.Success = false;
                busunessrs.Message = "商户号不能为空";
                return busunessrs;
            }
            // The store is looked up by the id saved at the last online login, not by account. The
            // account only has to be non-blank and appears in the error text.
            string lastLoginStoreId = CommBusiness.GetLastLoginAccountID();
            if (string.IsNullOrWhiteSpace(lastLoginStoreId))
            {
                busunessrs.Success = false;
                busunessrs.Message = "本地没有当前门店信息";
                return busunessrs;
            }
            loginstore = (sys_store_Model)DBBusiness.StoreBusiness.QueryStoreInfoByID(lastLoginStoreId);
            if (loginstore == null)
            {
                busunessrs.Success = false;
                busunessrs.Message = "商户[ " + account + " ]无效\r\n请重新登录";
                return busunessrs;
            }

            // DateTime.MinValue means the stored store record has no valid-until date.
            if (loginstore.validtime == DateTime.MinValue)
            {
                busunessrs.Success = false;
                busunessrs.Message = "该商户有效期为空";
                return busunessrs;
            }

            // DateTime.Now is the local clock, so this check depends on the client time, which
            // OnLineLoginData can set from the server.
            if (DateTime.Now > loginstore.validtime)
            {
                busunessrs.Success = false;
                busunessrs.Message = "该商户已过有效期";
                return busunessrs;
            }
            int sid = loginstore.id;
            int spid = loginstore.spid;
            // SID and SPID are set before the user checks, so they stay changed even when the user
            // or password is then rejected.
            CommBusiness.SID = sid;
            CommBusiness.SPID = spid;
            // An 11-character code is looked up as a mobile number and any other length as a user
            // code. Example: a 4-digit code goes to GetSysCashUserByCode.
            if (code.Length == 11)
            {
                loginUser = DBBusiness.UserBusiness.GetSysCashUserByMobile(code, loginstore.id);
            }
            else
            {
                loginUser = DBBusiness.UserBusiness.GetSysCashUserByCode(code, loginstore.id);
            }
            if (loginUser == null)
            {
                busunessrs.Success = false;
                busunessrs.Message = "用户[ " + code + " ]在本地无效";
                return busunessrs;
            }

            // This is a plain string comparison with the locally stored pwd, so case and
            // whitespace must match.
            if (loginUser.pwd != pwd)
            {
                busunessrs.Success = false;
                busunessrs.Message = "用户密码不正确";
                return busunessrs;
            }
            if (bjudgeworkin)
            {
                // The duty check uses the user record's sid, and its failure result is returned
                // unchanged.
                BusunessResult brs = CheckDutyUser(loginUser.sid, loginUser.userid);
                if (brs.Success == false)
                {
                    return brs;
                }
            }

            //判断终端本地最大BillNoCounter丢失数据情况
            var locallistvalue = new List<t_bi_parameter_Model>();
            //当前服务器定义的终端单号最大值
            int localBillNoCounter = CommBusiness.GetBillNoCounter();
            //当前本地订单表的最大终端单号值
            int localMasterBillNoCounter = DBBusiness.MasterDBBusiness.GetMaxMasterBillNoCounter(sid);
            // The counter is lowered to the local maximum when local bills are behind it, the
            // opposite direction from the online rule, which raises it. Example: saved 150 with
            // local max 140 saves 140; saved 140 with local 150 saves nothing.
            if (localMasterBillNoCounter < localBillNoCounter)
            {
                localBillNoCounter = localMasterBillNoCounter;
                locallistvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.BillNoCounter, localBillNoCounter.ToString(), "0"));
            }

            // As online, LabelSerialNoCounter is set to the local value when no master bill gives
            // a counter above 0.
            if (localMasterBillNoCounter <= 0)
            {
                locallistvalue.Add(new t_bi_parameter_Model(sid, spid, Constants.LabelSerialNoCounter, localMasterBillNoCounter.ToString(), "0"));
            }

            // UpdateParameter is skipped when neither adjustment applied.
            if (locallistvalue.Count > 0)
            {
                CompareSynBusiness synbissiness = new CompareSynBusiness();
                synbissiness.UpdateParameter(locallistvalue);
            }

            #region 定制缓存
            // These are called for their effect only; their return values are ignored.
            CommBusiness.GetBatchFlag();
            CommBusiness.GetColorSizeFlag();
            #endregion

            //启用移动支付时取上级门店的支付参数
            if (loginstore != null && loginstore.mobilepay == 1)
            {
                // With mobilepay 1, paytype, terminalsn and terminalkey are copied from the parent
                // store onto the returned login store object. If the parent is not found locally,
                // the login store keeps its own values.
                var storeParam = DBBusiness.StoreBusiness.QueryStoreInfoByID(loginstore.spid.ToString()) as sys_store_Model;
                if (storeParam != null)
                {
                    loginstore.paytype = storeParam.paytype;
                    loginstore.terminalsn = storeParam.terminalsn;
                    loginstore.terminalkey = storeParam.terminalkey;
                }
            }
            // On success, ArrayData holds the store and then the user, in the same order as
            // OnLineLoginData.
            busunessrs.Success = true;
            busunessrs.ArrayData = new object[] { loginstore, loginUser };
            return busunessrs;
        }

        //登录成功之后判断是否零售交接的第一个收银员, 为了触发档口在没有收银员登录的情况下打印组合商品
        public int CheckAfterHandOverFirstLoginTime(sys_store_Model loginStore, sys_user_Model loginUser)
        {
            // Returns 1 on success and -1 when an insert or update reports failure. When no
            // t_sale_login row exists for this store, parent and operator, one is inserted with
            // SQLite's local current time, so this method adds at most one row per operator and
            // store.
            if (Convert.ToInt32(SeviceLayer.DbService.DbHelper.ExecuteScalar(string.Format("select count(1) from t_sale_login where sid = {0} and spid = {1} and operid='{2}' ",
                    loginStore.id.ToString(), loginStore.spid.ToString(), EscapeSql(loginUser.userid)))) <= 0)
            {
                //记录零售第一次登录时间
                if (!SeviceLayer.DbService.DbHelper.ExecuteSql(string.Format("insert into t_sale_login (sid,spid,operid,opername,logintime,opercode) values({0},{1},'{2}','{3}',datetime('now','localtime'),'{4}')",
                    loginStore.id, loginStore.spid, EscapeSql(loginUser.userid), EscapeSql(loginUser.name), EscapeSql(loginUser.code))))
                {
                    return -1;//插入操作失败
                }
            }
            // With duty enabled, the operator's row is marked dutyflag 1 only if it is not marked
            // already, and SetInputDutyAmountFlag(1) runs only on that first marking.
            if (CommBusiness.GetOpenDutyFunc(loginStore.id) == "1")
            {
                // SQLite accepts == as equality, so the dutyflag test works like =.
                if (Convert.ToInt32(SeviceLayer.DbService.DbHelper.ExecuteScalar(string.Format("select count(1) from t_sale_login where sid = {0} and spid = {1} and operid='{2}' and dutyflag == 1",
                    loginStore.id.ToString(), loginStore.spid.ToString(), EscapeSql(loginUser.userid)))) <= 0)
                {
                    //记录当班标识
                    if (!SeviceLayer.DbService.DbHelper.ExecuteSql(string.Format("update t_sale_login set dutyflag = 1, opercode='{3}' where sid = {0} and spid = {1} and operid='{2}'",
                        loginStore.id.ToString(), loginStore.spid.ToString(), EscapeSql(loginUser.userid), EscapeSql(loginUser.code))))
                    {
                        return -1;//更新操作失败
                    }
                    CommBusiness.SetInputDutyAmountFlag(1);
                }
            }
            return 1;//成功
        }

        /// <summary>
        /// Rejects a null store or user, then refuses when the machine stop flag is "1", unless
        /// GlobalHanShuoLabelExeFlag is set.
        /// </summary>
        public BusunessResult CheckloggedIn(sys_store_Model loginStore, sys_user_Model loginUser)
        {
            if (loginStore == null)
            {
                return new BusunessResult(false, "当前登录门店信息为空，不能登录");
            }
            if (loginUser == null)
            {
                return new BusunessResult(false, "当前登录人信息为空，不能登录");
            }
            if (!CommBusiness.GlobalHanShuoLabelExeFlag && CommBusiness.GetMachStopFlag() == "1")
            {
                return new BusunessResult(false, "当前终端已暂停收银");
            }

            return new BusunessResult(true, "");
        }

        /// <summary>
        /// Performs the same null checks as CheckloggedIn but without the machine stop check.
        /// </summary>
        public BusunessResult IndependentCheckloggedIn(sys_store_Model loginStore, sys_user_Model loginUser)
        {
            if (loginStore == null)
            {
                return new BusunessResult(false, "当前登录门店信息为空，不能登录");
            }
            if (loginUser == null)
            {
                return new BusunessResult(false, "当前登录人信息为空，不能登录");
            }
            return new BusunessResult(true, "");
        }

        /// <summary>
        /// Parses the machine notify JSON and only sets the CommBusiness delete flags and
        /// RabbitDelDateTime. A retmsg of "1" means clear all, "2" reads the group flags from data,
        /// and any other value does nothing. Exceptions reach the try in OnLineLoginData, which
        /// logs them.
        /// </summary>
        private void LoginDeleteData(string notify)
        {
            Log4NetService.NotesToFile("进入LoginDeleteData==>" + notify);
            JObject loginNotifyJson = (JObject)JsonConvert.DeserializeObject(notify);
            string retmsg = "";
            if (loginNotifyJson["retmsg"] != null && !string.IsNullOrWhiteSpace(loginNotifyJson["retmsg"].ToString()))
            {
                retmsg = loginNotifyJson["retmsg"].ToString();
            }
            if (retmsg == "1")
            {
                //登录返回状态为1，则执行全部清除
                CommBusiness.RabbitDelALLDataFlag = 1;
                Log4NetService.NotesToFile("解析到【全部清除】标识");
            }
            if (retmsg == "2")
            {
                if (loginNotifyJson["data"] != null && !string.IsNullOrWhiteSpace(loginNotifyJson["data"].ToString()))
                {
                    JObject data = (JObject)loginNotifyJson["data"];
                    // group is read from the text of data's group entry and parsed again. Keys
                    // 101, 105, 202 and 204 are each compared with "1" as text.
                    JObject group = (JObject)JsonConvert.DeserializeObject(data["group"].ToString());
                    if (data["date"] != null && !string.IsNullOrWhiteSpace(data["date"].ToString()))
                    {
                        DateTime dtDate;
                        // A date that fails to parse leaves dtDate at MinValue, so
                        // RabbitDelDateTime is not changed.
                        DateTime.TryParse(data["date"].ToString(), out dtDate);
                        if (dtDate != null && dtDate != DateTime.MinValue)
                        {
                            CommBusiness.RabbitDelDateTime = dtDate.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                    if (group["101"].ToString() == "1")
                    {
                        //101零售订单
                        CommBusiness.RabbitDelSaleDataFlag = 1;
                        Log4NetService.NotesToFile("解析到【清除零售】标识");
                    }
                    if (group["105"].ToString() == "1")
                    {
                        //105会员业务
                        CommBusiness.RabbitDelVIPDataFlag = 1;
                        Log4NetService.NotesToFile("解析到【清除会员业务】标识");
                    }
                    // Either 202 or 204 sets the same RabbitDelDataFlag.
                    if (group["202"].ToString() == "1" || group["204"].ToString() == "1")
                    {
                        //202基础数据  204商品相关（账本、皮重）
                        CommBusiness.RabbitDelDataFlag = 1;
                        Log4NetService.NotesToFile("解析到【清除基础数据】标识");
                    }

                }
            }
        }

        /// <summary>
        /// 获取当班操作员
        /// </summary>
        /// <returns></returns>
        private List<t_sale_login_Model> GetDutyUser()
        {
            // Reads every row with dutyflag 1, with no filter on store or operator.
            return SeviceLayer.DbService.DbHelper.ExecuteList<t_sale_login_Model>("select * from t_sale_login where dutyflag = 1 ");
        }

        /// <summary>
        /// 检查当班操作员
        /// </summary>
        /// <returns></returns>
        public BusunessResult CheckDutyUser(int sid,string userid)
        {
            // With duty enabled, only the first on-duty row is compared. If its operid differs
            // from userid, login is refused with that row's opercode. Example: with user A on
            // duty, user B is refused and user A logging in again passes; with no on-duty row,
            // anyone passes.
            if (CommBusiness.GetOpenDutyFunc(sid) == "1")
            {
                List<t_sale_login_Model> listUser = GetDutyUser();
                if (listUser != null && listUser.Count() > 0 && listUser[0].operid != userid)
                {
                    return new BusunessResult(false, listUser[0].opercode + "收银员正在当班中\r\n您不能登录");
                }
            }
            return new BusunessResult(true, "");
        }

        /// <summary>
        /// 存储交班金额
        /// </summary>
        /// <param name="dutyamt"></param>
        public void UpdateDutyAmount(decimal dutyamt, string salesid)
        {
            // Writes the amount and salesid to the current user's row, taking the store and user
            // from CommBusiness.systemParam instead of parameters. The ExecuteSql result is not
            // checked.
            SeviceLayer.DbService.DbHelper.ExecuteSql(string.Format("update t_sale_login set dutyamt = {3}, salesid = '{4}' where sid = {0} and spid = {1} and operid='{2}'",
                CommBusiness.systemParam.StoreInfo.id.ToString(),
                CommBusiness.systemParam.StoreInfo.spid.ToString(),
                EscapeSql(CommBusiness.systemParam.SysUserModel.userid),
                dutyamt,
                EscapeSql(salesid)
                ));
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside the quoted literals of the
        /// formatted SQL. A null value stays null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
