/*
 * Reads and writes the local SQLite table t_bi_parameter, plus the print-format, scale-device and
 * scale product-type tables, for the store's printers, scales, cash box screen and system
 * settings. It also calls the server to back up, list, fetch, restore and delete parameter sets.
 * Each Init method creates its shared parameter object on CommBusiness when it is null, passes it
 * to a Load method that queries rows by store id and type, applies overrides, and returns that
 * same shared instance. InitParameter has to run before the scale loads, because
 * LoadsysElecParameter reads CommBusiness.systemParam. Restore deletes the local rows of one
 * backup type and then writes a supplied list back through the batch UpdateParameter, reporting a
 * failed write as a false result.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using SeviceLayer.InterfaceService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Declares no fields of its own. All state it reads or changes lives in static members of
    /// CommBusiness and other classes, so every instance works on the same shared parameters.
    /// </summary>
    public class ParamBusiness : IParamBusiness
    {
        /// <summary>
        /// 作废
        /// 还原指定的参数
        /// </summary>
        public void UpdateSpecParameter(List<t_bi_parameter_Model> list,string ParamType)
        {
            // A null list throws at this check, because the check sits outside the try. An empty
            // list writes nothing.
            if (list.Count <= 0)
            {
                return;
            }

            try
            {
                // SQLite REPLACE deletes any row that collides with a unique key of the table and
                // then inserts the new row. Rows without a collision are simply added.
                string strSql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type,baktype) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type,@baktype)";
                List<SQLiteParameter[]> lstParamters = new List<SQLiteParameter[]>();

                foreach (t_bi_parameter_Model model in list)
                {
                    // Rows coded StoreInfo or SysUserModel are never written. These are the two
                    // SystemParam properties that InitParameter fills with the store and user
                    // objects.
                    if (model.code == "StoreInfo" || model.code == "SysUserModel")
                        continue;

                    // The type column takes ParamType instead of model.type, so every row in the
                    // batch is stored under the one type the caller gives. The other nine values
                    // come from the model as is.
                    SQLiteParameter[] parameters = new[] {
                            new SQLiteParameter("@sid", model.sid),
                            new SQLiteParameter("@spid", model.spid),
                            new SQLiteParameter("@code", model.code),
                            new SQLiteParameter("@value", model.value),
                            new SQLiteParameter("@createtime", model.createtime),
                            new SQLiteParameter("@updatetime", model.updatetime),
                            new SQLiteParameter("@operid", model.operid),
                            new SQLiteParameter("@opername", model.opername),
                            new SQLiteParameter("@type", ParamType),
                            new SQLiteParameter("@baktype", model.baktype) };

                    lstParamters.Add(parameters);
                }

                // The whole batch goes to DbHelper in one call. Its boolean result is not checked
                // here.
                DbHelper.ExecuteSql(strSql, lstParamters);
            }
            catch (Exception ex)
            {
                // Any error, including one raised while building the parameters, is only logged.
                // The caller gets no signal.
                SeviceLayer.Log4NetService.NotesToFile("ParamBusiness.UpdateSpecParameter.异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 还原参数
        /// </summary>
        public void UpdateParameter(List<t_bi_parameter_Model> list)
        {
            // The public overload logs failures and does not throw. Within this class, only
            // Restore uses the rethrowing form.
            UpdateParameter(list, false);
        }

        private void UpdateParameter(List<t_bi_parameter_Model> list, bool rethrow)
        {
            // A null or empty list returns without error. Restore therefore reports success when
            // there is nothing to write.
            if (list == null || list.Count <= 0)
            {
                return;
            }

            try
            {
                string strSql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type,baktype) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type,@baktype)";
                List<SQLiteParameter[]> lstParamters = new List<SQLiteParameter[]>();

                foreach (t_bi_parameter_Model model in list)
                {
                    if (model.code == "StoreInfo" || model.code == "SysUserModel")
                        continue;

                    // Unlike UpdateSpecParameter, this keeps each row's own model.type.
                    SQLiteParameter[] parameters = new[] {
                            new SQLiteParameter("@sid", model.sid),
                            new SQLiteParameter("@spid", model.spid),
                            new SQLiteParameter("@code", model.code),
                            new SQLiteParameter("@value", model.value),
                            new SQLiteParameter("@createtime", model.createtime),
                            new SQLiteParameter("@updatetime", model.updatetime),
                            new SQLiteParameter("@operid", model.operid),
                            new SQLiteParameter("@opername", model.opername),
                            new SQLiteParameter("@type", model.type),
                            new SQLiteParameter("@baktype", model.baktype)};
                    lstParamters.Add(parameters);
                }

                // DbHelper logs and swallows a failed batch and returns false.
                if (!DbHelper.ExecuteSql(strSql, lstParamters) && rethrow)
                {
                    // The catch below catches this exception too, logs its message and rethrows it
                    // because rethrow is true. Restore then receives this text as its in_retmsg.
                    throw new Exception("更新本地参数失败");
                }
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("ParamBusiness.UpdateParameter.异常:" + ex.Message);
                // With rethrow false the error ends here after logging. With true, the bare throw
                // keeps the original stack trace.
                if (rethrow)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 初始化打印机参数
        /// </summary> 
        public void LoadPrnParameter(int sid, PrinterParam Param)
        {
            // sid is an int, so it is formatted unquoted. The type literal comes from a constant,
            // so it needs no SqlText.
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'", sid, Constants.SYS_PRNPARAM);
            // Param is the caller's object, usually the shared instance that InitPrnParameter
            // passes in.
            DbHelper.ExecuteParamModel(strSql, Param);
        }

        public void LoadElecPrnParameter(int sid, ElecPrnParam Param)
        {
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'",
                sid, Constants.SYS_ElecPRNPARAM);
            DbHelper.ExecuteParamModel(strSql, Param);
        }

        public void LoadsysElecParameter(int sid, ElectronicParam Param)
        {
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'",
                sid, Constants.SYS_sysElecParam);
            // ExecuteParamModel runs first, so every override below is applied on top of whatever
            // it puts into Param.
            DbHelper.ExecuteParamModel(strSql, Param);

            // The three precision settings from systemParam are mapped from a display pattern to a
            // string: "1000.0" to "0", "100.00" to "1", "10.000" to "2" and "1.0000" to "3". The
            // result is one less than the number of digits after the point. A blank or unmatched
            // pattern leaves Param's field as loaded.
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScalePricePrecision))
            {
                switch (CommBusiness.systemParam.DigitalScalePricePrecision)
                {
                    case "1000.0":
                        Param.DigitalScalePricePrecision = "0";
                        break;
                    case "100.00":
                        Param.DigitalScalePricePrecision = "1";
                        break;
                    case "10.000":
                        Param.DigitalScalePricePrecision = "2";
                        break;
                    case "1.0000":
                        Param.DigitalScalePricePrecision = "3";
                        break;
                    default:
                        break;
                }
            }


            // Same four patterns as the price precision. For example, "10.000" sets
            // DigitalScaleAmountPrecision to "2".
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleAmountPrecision))
            {
                switch (CommBusiness.systemParam.DigitalScaleAmountPrecision)
                {
                    case "1000.0":
                        Param.DigitalScaleAmountPrecision = "0";
                        break;
                    case "100.00":
                        Param.DigitalScaleAmountPrecision = "1";
                        break;
                    case "10.000":
                        Param.DigitalScaleAmountPrecision = "2";
                        break;
                    case "1.0000":
                        Param.DigitalScaleAmountPrecision = "3";
                        break;
                    default:
                        break;
                }
            }

            // Same mapping again for weight. A value such as "0.1" matches no case and leaves the
            // loaded field alone.
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleWeightPrecision))
            {
                switch (CommBusiness.systemParam.DigitalScaleWeightPrecision)
                {
                    case "1000.0":
                        Param.DigitalScaleWeightPrecision = "0";
                        break;
                    case "100.00":
                        Param.DigitalScaleWeightPrecision = "1";
                        break;
                    case "10.000":
                        Param.DigitalScaleWeightPrecision = "2";
                        break;
                    case "1.0000":
                        Param.DigitalScaleWeightPrecision = "3";
                        break;
                    default:
                        break;
                }
            }
            // These four settings are copied verbatim from systemParam when not blank, with no
            // mapping. For them, systemParam wins over the rows just loaded.
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleNumsPrecision))
            {
                Param.DigitalScaleNumsPrecision = CommBusiness.systemParam.DigitalScaleNumsPrecision;
            }

            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleBarCodeId))
            {
                Param.DigitalScaleBarCodeId = CommBusiness.systemParam.DigitalScaleBarCodeId;
            }

            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleBarSelType))
            {
                Param.DigitalScaleBarSelType = CommBusiness.systemParam.DigitalScaleBarSelType;
            }

            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalDownPromotePrice))
            {
                Param.DigitalDownPromotePrice = CommBusiness.systemParam.DigitalDownPromotePrice;
            }


            // Rewrites a process-wide flag on every call. Only an exact "1" turns it on; null or
            // anything else turns it off.
            if (Param.bAutoStartDownLoad == "1")
            {
                AllCanUseParam.bHasStartAutoDown = true;
            }
            else
            {
                AllCanUseParam.bHasStartAutoDown = false;
            }

            // This can only switch the spec flag on. When the system flag is not "1", the loaded
            // bStartSpecDownFlag stays as it was.
            if (CommBusiness.systemParam.DigitalScaleProSpecElecFlag == "1")
            {
                Param.bStartSpecDownFlag = "1";
            }
        }

        public void LoadsysCashBoxScreenParameter(int sid, CashBoxParam Param)
        {
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'",
                sid, Constants.SYS_sysCashBoxParam);
            DbHelper.ExecuteParamModel(strSql, Param);
        }

        public void LoadsysDishPrintParameter(int sid, DishPrinterParam Param)
        {
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'",
                sid, Constants.SYS_sysDishPrintParam);
            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            list = DbHelper.ExecuteList<t_bi_parameter_Model>(strSql);

            // With no rows, Param is left untouched.
            if (list == null || list.Count <= 0)
            {
                return;
            }

            try
            {
                foreach (t_bi_parameter_Model model in list)
                {
                    // Each row's code is looked up as a public property name of Param. GetProperty
                    // with only a name is case-sensitive, and rows whose code names no property
                    // are ignored.
                    System.Reflection.PropertyInfo prop = Param.GetType().GetProperty(model.code);


                    if (prop != null)
                    {
                        // A non-blank value is converted to the property type, unwrapping
                        // Nullable<T> first. For example, "3" for an int? property becomes the int
                        // 3.
                        if (model.value != null && !string.IsNullOrWhiteSpace(model.value))
                        {
                            var value = Convert.ChangeType(model.value, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);


                            prop.SetValue(Param, value, null);
                        }
                        else if (model.value == "")
                        {
                            // Only an exactly empty string reaches this branch. A whitespace-only
                            // or null value matches neither branch and leaves the property
                            // unchanged. Converting "" works for string properties. For a numeric
                            // property ChangeType throws, and the catch ends the loop, so later
                            // rows are not applied.
                            var value = Convert.ChangeType(model.value, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);


                            prop.SetValue(Param, value, null);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Only logged. Properties set before the failing row keep their new values.
                SeviceLayer.Log4NetService.NotesToFile("ParamBusiness.LoadsysDishPrintParameter.异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 初始化系统参数
        /// </summary> 
        public void LoadSystemParameter(int sid, SystemParam Param)
        {
            // Besides rows of the SYS_PARAMETER type, rows typed '1' and '11' for the same store
            // are loaded into SystemParam too.
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and (type = '{1}' or type = '1' or type = '11')",
                sid, Constants.SYS_PARAMETER);
            DbHelper.ExecuteParamModel(strSql, Param);

            // Reads IsMiniVerion as it stands before this call. InitParameter updates that flag
            // only after calling this method, so a changed store.miniverflag first affects
            // MemberFace on the next load.
            if (CommBusiness.IsMiniVerion == "1")
            {
                Param.MemberFace = 0;
            }

            // sid and spid come from the CommBusiness getters and replace whatever the rows
            // supplied.
            Param.sid = CommBusiness.GetSID();
            Param.spid = CommBusiness.GetSPID();

            // Only forces NotShowBarCode to "1". Otherwise the loaded value stays.
            if (CommBusiness.GetUseHookExByRegFlag() == "1")
            {
                Param.NotShowBarCode = "1";
            }
        }


        public SystemParam InitParameter(sys_store_Model store, sys_user_Model user)
        {
            // Created once and then reused. Later calls reload into the same object, so anyone
            // holding the earlier reference sees the new values.
            if (CommBusiness.systemParam == null)
            {
                CommBusiness.systemParam = new SystemParam();
            }
            // store.id is read here, before the null check below, so callers must pass a non-null
            // store.
            LoadSystemParameter(store.id, CommBusiness.systemParam);

            // The store and user objects are kept on the shared SystemParam. The batch writers
            // skip rows whose code matches these two property names.
            CommBusiness.systemParam.StoreInfo = store;
            CommBusiness.systemParam.SysUserModel = user;

            if (store != null)
            {
                // Explicitly sets sid and spid from the store, after LoadSystemParameter has set
                // them from the getters.
                CommBusiness.systemParam.sid = store.id;
                CommBusiness.systemParam.spid = store.spid;
                CommBusiness.GetSID();
                CommBusiness.GetSPID();

                // A miniverflag of 0 sets IsMiniVerion to "1". Null or any other value sets "0",
                // so a miniverflag of 1 gives "0".
                if (store.miniverflag != null && store.miniverflag == 0)
                {
                    CommBusiness.IsMiniVerion = "1";
                }
                else
                {
                    CommBusiness.IsMiniVerion = "0";
                }
            }


            // Each AI flag is true only when its setting is exactly "1". SetAIPlatForm runs when
            // at least one of the three is on.
            CommBusiness.AI_POS = CommBusiness.systemParam.AIPosFlag == "1";
            CommBusiness.AI_WEIGHT_PRINT = CommBusiness.systemParam.AIWeightPrintFlag == "1";
            CommBusiness.AI_KC_PreCheck = CommBusiness.systemParam.AIKCPreCheckFlag == "1";

            if (CommBusiness.AI_POS || CommBusiness.AI_WEIGHT_PRINT || CommBusiness.AI_KC_PreCheck)
            {
                BYAIBusiness.SetAIPlatForm();
            }

            int HttpUseSecurityProtocolInt = 0;
            // TryParse writes 0 when the setting is null or not an integer, so HttpUtils then gets
            // 0. A value of "12" gives 12.
            int.TryParse(CommBusiness.systemParam.HttpUseSecurityProtocol, out HttpUseSecurityProtocolInt);
            HttpUtils.UseSecurityProtocolFlag = HttpUseSecurityProtocolInt;

            // The scale parameters are loaded only now, because LoadsysElecParameter reads the
            // digital-scale settings from the systemParam finished above.
            if (CommBusiness.sysElecParam == null)
            {
                CommBusiness.sysElecParam = new ElectronicParam();

            }
            LoadsysElecParameter(CommBusiness.GetSID(), CommBusiness.sysElecParam);

            // ModelParameterHelper receives systemParam after every override in this method has
            // been applied.
            ModelParameterHelper.Init(CommBusiness.systemParam);
            return CommBusiness.systemParam;
        }

        /// <summary>
        /// 初始化小票参数
        /// </summary>
        public PrinterParam InitPrnParameter()
        {
            // Created once and reused across calls, like the other shared parameter objects.
            if (CommBusiness.sysPrnParam == null)
            {
                CommBusiness.sysPrnParam = new PrinterParam();
            }
            LoadPrnParameter(CommBusiness.GetSID(), CommBusiness.sysPrnParam);

            // The 32 is always overwritten by TryParse. A missing or non-numeric PrnWordWidth
            // yields 0, not 32, so the width-following items below get width 0. "48" gives 48 and
            // takes the first branch.
            int _iCanNumberCharCounts = 32;
            int.TryParse(CommBusiness.sysPrnParam.PrnWordWidth, out _iCanNumberCharCounts);


            // Both branches currently assign identical sort numbers, line flags and widths. A
            // layout meant for only one paper width has to go into that width's branch.
            if (_iCanNumberCharCounts >= 40)
            {
                //状态信息
                PrnItemDetailSet.TicketTitleSortNo = 1;
                PrnItemDetailSet.TicketTitleLine = 1;

                PrnItemDetailSet.StoreNameSortNo = 2;
                PrnItemDetailSet.StoreNameLine = 1;

                PrnItemDetailSet.TicketHeadNote1SortNo = 3;
                PrnItemDetailSet.TicketHeadNote1Line = 1;

                PrnItemDetailSet.TicketHeadNote2SortNo = 4;
                PrnItemDetailSet.TicketHeadNote2Line = 1;

                PrnItemDetailSet.TicketHeadNote3SortNo = 5;
                PrnItemDetailSet.TicketHeadNote3Line = 1;

                //桌号 流水号
                PrnItemDetailSet.BillNoSortNo = 6;
                PrnItemDetailSet.BillNoLine = 0;
                PrnItemDetailSet.BillNoWidth = 18;

                PrnItemDetailSet.CashierNoSortNo = 7;
                PrnItemDetailSet.CashierNoLine = 0;
                PrnItemDetailSet.CashierNoWidth = 16;

                PrnItemDetailSet.MachineNoSortNo = 8;
                PrnItemDetailSet.MachineNoLine = 0;
                PrnItemDetailSet.MachineNoWidth = 8;

                // SortNo restarts at 1 here, so EndLine and the items after it form a second
                // sequence numbered 1 to 24.
                PrnItemDetailSet.EndLineSortNo = 1;
                PrnItemDetailSet.EndLineLine = 1;

                //交易的店员类型
                PrnItemDetailSet.TradeAssistantSortNo = 2;
                PrnItemDetailSet.TradeAssistantLine = 0;
                PrnItemDetailSet.TradeAssistantWidth = 16;

                PrnItemDetailSet.VipCardNoSortNo = 3;
                PrnItemDetailSet.VipCardNoLine = 1;
                // From here on, widths equal the parsed paper width. With "32", each of these
                // items is 32 characters wide.
                PrnItemDetailSet.VipCardNoWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipNameSortNo = 4;
                PrnItemDetailSet.VipNameLine = 1;
                PrnItemDetailSet.VipNameWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipTelSortNo = 5;
                PrnItemDetailSet.VipTelLine = 1;
                PrnItemDetailSet.VipTelWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipAddressSortNo = 6;
                PrnItemDetailSet.VipAddressLine = 1;
                PrnItemDetailSet.VipAddressWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipCardYeSortNo = 7;
                PrnItemDetailSet.VipCardYeLine = 1;
                PrnItemDetailSet.VipCardYeWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipBCJiFenSortNo = 8;
                PrnItemDetailSet.VipBCJiFenLine = 1;
                PrnItemDetailSet.VipBCJiFenWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipLJJiFenSortNo = 9;
                PrnItemDetailSet.VipLJJiFenLine = 1;
                PrnItemDetailSet.VipLJJiFenWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipSaleTotalSortNo = 10;
                PrnItemDetailSet.VipSaleTotalLine = 1;
                PrnItemDetailSet.VipSaleTotalWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipChangeSortNo = 11;
                PrnItemDetailSet.VipChangeLine = 1;
                PrnItemDetailSet.VipChangeWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipItemTimesSortNo = 12;
                PrnItemDetailSet.VipItemTimesLine = 1;
                PrnItemDetailSet.VipItemTimesWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalNumsSortNo = 13;
                PrnItemDetailSet.TotalNumsLine = 1;
                PrnItemDetailSet.TotalNumsWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalPackageNumsSortNo = 14;
                PrnItemDetailSet.TotalPackageNumsLine = 1;
                PrnItemDetailSet.TotalPackageNumsWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalAmountSortNo = 15;
                PrnItemDetailSet.TotalAmountLine = 1;
                PrnItemDetailSet.TotalAmountWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.ProductOrgAmountSortNo = 16;
                PrnItemDetailSet.ProductOrgAmountLine = 1;
                PrnItemDetailSet.ProductOrgAmountWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalYhSortNo = 17;
                PrnItemDetailSet.TotalYhLine = 1;
                PrnItemDetailSet.TotalYhWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.PayTypeInfoSortNo = 18;
                PrnItemDetailSet.PayTypeInfoLine = 1;
                PrnItemDetailSet.PayTypeInfoWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipPayInfoSortNo = 19;
                PrnItemDetailSet.VipPayInfoLine = 1;
                PrnItemDetailSet.VipPayInfoWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.RetPaySortNo = 20;
                PrnItemDetailSet.RetPayLine = 1;
                PrnItemDetailSet.RetPayWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.SettleTimeSortNo = 21;
                PrnItemDetailSet.SettleTimeLine = 1;
                PrnItemDetailSet.SettleTimeWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TicketEndNote1SortNo = 22;
                PrnItemDetailSet.TicketEndNote1Line = 1;
                PrnItemDetailSet.TicketEndNote1Width = _iCanNumberCharCounts;

                PrnItemDetailSet.TicketEndNote2SortNo = 23;
                PrnItemDetailSet.TicketEndNote2Line = 1;
                PrnItemDetailSet.TicketEndNote2Width = _iCanNumberCharCounts;

                PrnItemDetailSet.TicketEndNote3SortNo = 24;
                PrnItemDetailSet.TicketEndNote3Line = 1;
                PrnItemDetailSet.TicketEndNote3Width = _iCanNumberCharCounts;

            }
            else
            {

                //状态信息
                PrnItemDetailSet.TicketTitleSortNo = 1;
                PrnItemDetailSet.TicketTitleLine = 1;

                PrnItemDetailSet.StoreNameSortNo = 2;
                PrnItemDetailSet.StoreNameLine = 1;

                PrnItemDetailSet.TicketHeadNote1SortNo = 3;
                PrnItemDetailSet.TicketHeadNote1Line = 1;

                PrnItemDetailSet.TicketHeadNote2SortNo = 4;
                PrnItemDetailSet.TicketHeadNote2Line = 1;

                PrnItemDetailSet.TicketHeadNote3SortNo = 5;
                PrnItemDetailSet.TicketHeadNote3Line = 1;

                //桌号 流水号
                PrnItemDetailSet.BillNoSortNo = 6;
                PrnItemDetailSet.BillNoLine = 0;
                PrnItemDetailSet.BillNoWidth = 18;

                PrnItemDetailSet.CashierNoSortNo = 7;
                PrnItemDetailSet.CashierNoLine = 0;
                PrnItemDetailSet.CashierNoWidth = 16;

                PrnItemDetailSet.MachineNoSortNo = 8;
                PrnItemDetailSet.MachineNoLine = 0;
                PrnItemDetailSet.MachineNoWidth = 8;

                PrnItemDetailSet.EndLineSortNo = 1;
                PrnItemDetailSet.EndLineLine = 1;

                //交易的店员类型
                PrnItemDetailSet.TradeAssistantSortNo = 2;
                PrnItemDetailSet.TradeAssistantLine = 0;
                PrnItemDetailSet.TradeAssistantWidth = 16;


                PrnItemDetailSet.VipCardNoSortNo = 3;
                PrnItemDetailSet.VipCardNoLine = 1;
                PrnItemDetailSet.VipCardNoWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipNameSortNo = 4;
                PrnItemDetailSet.VipNameLine = 1;
                PrnItemDetailSet.VipNameWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipTelSortNo = 5;
                PrnItemDetailSet.VipTelLine = 1;
                PrnItemDetailSet.VipTelWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipAddressSortNo = 6;
                PrnItemDetailSet.VipAddressLine = 1;
                PrnItemDetailSet.VipAddressWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipCardYeSortNo = 7;
                PrnItemDetailSet.VipCardYeLine = 1;
                PrnItemDetailSet.VipCardYeWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipBCJiFenSortNo = 8;
                PrnItemDetailSet.VipBCJiFenLine = 1;
                PrnItemDetailSet.VipBCJiFenWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipLJJiFenSortNo = 9;
                PrnItemDetailSet.VipLJJiFenLine = 1;
                PrnItemDetailSet.VipLJJiFenWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipSaleTotalSortNo = 10;
                PrnItemDetailSet.VipSaleTotalLine = 1;
                PrnItemDetailSet.VipSaleTotalWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipChangeSortNo = 11;
                PrnItemDetailSet.VipChangeLine = 1;
                PrnItemDetailSet.VipChangeWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipItemTimesSortNo = 12;
                PrnItemDetailSet.VipItemTimesLine = 1;
                PrnItemDetailSet.VipItemTimesWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalNumsSortNo = 13;
                PrnItemDetailSet.TotalNumsLine = 1;
                PrnItemDetailSet.TotalNumsWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalPackageNumsSortNo = 14;
                PrnItemDetailSet.TotalPackageNumsLine = 1;
                PrnItemDetailSet.TotalPackageNumsWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalAmountSortNo = 15;
                PrnItemDetailSet.TotalAmountLine = 1;
                PrnItemDetailSet.TotalAmountWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.ProductOrgAmountSortNo = 16;
                PrnItemDetailSet.ProductOrgAmountLine = 1;
                PrnItemDetailSet.ProductOrgAmountWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TotalYhSortNo = 17;
                PrnItemDetailSet.TotalYhLine = 1;
                PrnItemDetailSet.TotalYhWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.PayTypeInfoSortNo = 18;
                PrnItemDetailSet.PayTypeInfoLine = 1;
                PrnItemDetailSet.PayTypeInfoWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.VipPayInfoSortNo = 19;
                PrnItemDetailSet.VipPayInfoLine = 1;
                PrnItemDetailSet.VipPayInfoWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.RetPaySortNo = 20;
                PrnItemDetailSet.RetPayLine = 1;
                PrnItemDetailSet.RetPayWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.SettleTimeSortNo = 21;
                PrnItemDetailSet.SettleTimeLine = 1;
                PrnItemDetailSet.SettleTimeWidth = _iCanNumberCharCounts;

                PrnItemDetailSet.TicketEndNote1SortNo = 22;
                PrnItemDetailSet.TicketEndNote1Line = 1;
                PrnItemDetailSet.TicketEndNote1Width = _iCanNumberCharCounts;

                PrnItemDetailSet.TicketEndNote2SortNo = 23;
                PrnItemDetailSet.TicketEndNote2Line = 1;
                PrnItemDetailSet.TicketEndNote2Width = _iCanNumberCharCounts;

                PrnItemDetailSet.TicketEndNote3SortNo = 24;
                PrnItemDetailSet.TicketEndNote3Line = 1;
                PrnItemDetailSet.TicketEndNote3Width = _iCanNumberCharCounts;

            }
            // The machine number is taken from GetMachNo after every load, replacing any stored
            // value.
            CommBusiness.sysPrnParam.PMHMachineNo = CommBusiness.GetMachNo();

            return CommBusiness.sysPrnParam;

        }

        public ElecPrnParam InitElecPrnParameter()
        {
            if (CommBusiness.sysElecPrnParam == null)
            {
                CommBusiness.sysElecPrnParam = new ElecPrnParam();
            }
            LoadElecPrnParameter(CommBusiness.GetSID(), CommBusiness.sysElecPrnParam);
            // Returns the shared instance, not a copy.
            return CommBusiness.sysElecPrnParam;
        }

        /// <summary>
        /// 初始化电子秤参数
        /// </summary>
        public ElectronicParam InitsysElecParameter()
        {
            if (CommBusiness.sysElecParam == null)
            {
                CommBusiness.sysElecParam = new ElectronicParam();
            }
            // The load reads CommBusiness.systemParam, so InitParameter must have set it before
            // this is called.
            LoadsysElecParameter(CommBusiness.GetSID(), CommBusiness.sysElecParam);

            // ElecInitDLL becomes "1" or "0" depending on IsDllElecMode for the ElecName just
            // loaded.
            if (CommBusiness.IsDllElecMode(CommBusiness.sysElecParam.ElecName))
            {
                CommBusiness.sysElecParam.ElecInitDLL = "1";
            }
            else
            {
                CommBusiness.sysElecParam.ElecInitDLL = "0";
            }

            CommBusiness.sysElecParam.ZMWinTitle = CommBusiness.GetApplicationName();
            // A new PromPromotionPrice built with null supplies GetElecResult as a delegate. Code
            // holding sysElecParam can then obtain promotion prices through getPromotionPrice.
            PromPromotionPrice prompp = new PromPromotionPrice(null);
            CommBusiness.sysElecParam.getPromotionPrice = prompp.GetElecResult;
            return CommBusiness.sysElecParam;
        }

        public CashBoxParam InitsysCashBoxScreenParameter()
        {
            if (CommBusiness.sysCashBoxScreenParam == null)
            {
                CommBusiness.sysCashBoxScreenParam = new CashBoxParam();
            }
            LoadsysCashBoxScreenParameter(CommBusiness.GetSID(), CommBusiness.sysCashBoxScreenParam);


            // When OEMService.OEMID is positive and the stored service phone equals the fixed
            // value compared here, the phone is cleared to an empty string. With OEMID 0 or below,
            // it is kept.
            if (OEMService.OEMID > 0 && CommBusiness.sysCashBoxScreenParam.ServicePhone == "400-000-0000")
            {
                CommBusiness.sysCashBoxScreenParam.ServicePhone = "";
            }
            return CommBusiness.sysCashBoxScreenParam;
        }

        public void Test()
        {
            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            // Builds 1000 rows with sid, spid, code and value set to 1 through 1000. Other fields
            // stay as the model constructor leaves them.
            for (int i = 1; i <= 1000; i++)
            {
                t_bi_parameter_Model model = new t_bi_parameter_Model();
                model.sid = i;
                model.spid = i;
                model.code = i.ToString();
                model.value = i.ToString();
                list.Add(model);
            }

            // Writes all 1000 rows under the type "test" into the local table in one batch.
            UpdateSpecParameter(list, "test");
        }

        public void UpdateParameter(t_bi_parameter_Model model)
        {
            // A null model is ignored. Unlike the batch writers, this keeps rows coded StoreInfo
            // or SysUserModel.
            if (model == null)
            {
                return;
            }

            string strSql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type,baktype ) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type,@baktype )";
            var parameters = new[] {
                    new SQLiteParameter("@sid", model.sid),
                    new SQLiteParameter("@spid", model.spid),
                    new SQLiteParameter("@code", model.code),
                    new SQLiteParameter("@value", model.value),
                    new SQLiteParameter("@createtime", model.createtime),
                    new SQLiteParameter("@updatetime", model.updatetime),
                    new SQLiteParameter("@operid", model.operid),
                    new SQLiteParameter("@opername", model.opername),
                    new SQLiteParameter("@type", model.type),
                    new SQLiteParameter("@baktype", model.baktype)
                };
            // The write result is not checked.
            DbHelper.ExecuteSql(strSql, parameters);
        }

        /// <summary>
        /// 更新重量参数
        /// </summary> 
        public void Update500gParameter()
        {
            // Changes every row, for any store, whose code is WeightUnit or DigitalScaleUnit and
            // whose value is exactly 斤 to 500g. Running it again changes nothing more.
            string strsql = @"update t_bi_parameter set value = '500g'  where (code = 'WeightUnit' or  code = 'DigitalScaleUnit') and (value = '斤') ";
            DbHelper.ExecuteSql(strsql);
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        public t_bi_parameter_Model GetParameter(int sid, string code, string defaultvalue = "")
        {
            // code is quoted through SqlText, so a'b becomes a''b inside the literal.
            t_bi_parameter_Model model = DbHelper.ExecuteObject<t_bi_parameter_Model>(string.Format("select * From t_bi_parameter where sid={0} and code='{1}'", sid, SqlText(code)));

            if (model == null)
            {
                // With no stored row, a new unsaved model holding defaultvalue is returned. It is
                // built from the current GetSID and GetSPID, not the sid argument. For example,
                // GetParameter(7, "X", "0") with no row returns value "0" under the current store
                // id.
                model = new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), code, defaultvalue);
            }

            return model;
        }

        public t_bi_parameter_Model GetParameterWithType(int sid, string code, string stmptype, string defaultvalue = "")
        {
            // Same as GetParameter with an extra type filter.
            t_bi_parameter_Model model = DbHelper.ExecuteObject<t_bi_parameter_Model>(string.Format("select * From t_bi_parameter where sid={0} and code='{1}' and type = '{2}'", sid, SqlText(code), SqlText(stmptype)));

            if (model == null)
            {
                // The fallback uses the four-argument constructor, so stmptype is not passed to
                // the returned model.
                model = new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), code, defaultvalue);
            }

            return model;
        }

        //获取折扣参数
        public List<t_bi_parameter_Model> GetDiscountParameterList(int discountType = 0)
        {
            string code_substr = "";
            int times = 3;
            //0品种 1总单 2抹零
            if (discountType == 2)
            {
                code_substr = "RemoveDiscount";
                times = 3;
            }
            else if (discountType == 1)
            {
                code_substr = "WholeDiscount";
                times = 3;
            }
            else
            {
                // Any discountType other than 1 or 2 uses the ItemDiscount prefix. All three cases
                // keep three slots.
                code_substr = "ItemDiscount";
                times = 3;
            }

            // substr(code,1,n) compares the first n characters, so with "ItemDiscount" (12
            // characters) both ItemDiscount1 and ItemDiscount10 match. order by code is text
            // order, which puts ItemDiscount10 before ItemDiscount2.
            string strSql = string.Format("Select * from t_bi_parameter where spid = {0} and sid = {1} and '{2}' = substr(code,1,{3}) order by code ",
                CommBusiness.GetSPID(), CommBusiness.GetSID(),
                code_substr, code_substr.Length);
            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            list = DbHelper.ExecuteList<t_bi_parameter_Model>(strSql);
            if (list == null)
            {
                list = new List<t_bi_parameter_Model>();
            }

            // Padding goes by row count, not by which codes exist. With one stored row, i runs 2
            // to 3 and adds ItemDiscount2 = "80" and ItemDiscount3 = "70", because the value is 90
            // - (i - 1) * 10. The added models are not saved.
            if (list.Count() < times)
            {
                int baseValue = 90;
                for (int i = list.Count() + 1; i <= times; i++)
                {
                    string tcode = code_substr + i.ToString();
                    string tvalue = (baseValue - (i - 1) * 10).ToString();

                    list.Add(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), tcode, tvalue, Constants.SYS_PARAMETER));
                }
            }

            return list;
        }

        //获取皮重参数
        public List<t_bi_parameter_Model> GetTareParameterList()
        {
            string code_substr = "";
            // Six tare slots. Both assignments below repeat the values set here.
            int times = 6;
            code_substr = "ItemTare";
            times = 6;

            string strSql = string.Format("Select * from t_bi_parameter where spid = {0} and sid = {1} and '{2}' = substr(code,1,{3}) order by code ",
                CommBusiness.GetSPID(), CommBusiness.GetSID(),
                code_substr, code_substr.Length);
            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            list = DbHelper.ExecuteList<t_bi_parameter_Model>(strSql);

            if (list == null)
            {
                list = new List<t_bi_parameter_Model>();
            }

            // Missing slots get code ItemTare{i} and value i. Four stored rows add ItemTare5 = "5"
            // and ItemTare6 = "6", unsaved.
            if (list.Count() < times)
            {
                for (int i = list.Count() + 1; i <= times; i++)
                {
                    string tcode = code_substr + i.ToString();
                    string tvalue = i.ToString();

                    list.Add(new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), tcode, tvalue, Constants.SYS_PARAMETER));
                }
            }

            return list;
        }

        //获取需要备份的参数
        public List<t_bi_parameter_Model> GetBackUpParameter()
        {
            // Only rows with a non-empty baktype are returned. Through ifnull, NULL and '' both
            // count as empty.
            string strSql = string.Format("Select * from t_bi_parameter where spid = {0} and sid = {1} and ifnull(baktype,'') <> ''",
                CommBusiness.GetSPID(), CommBusiness.GetSID());
            return DbHelper.ExecuteList<t_bi_parameter_Model>(strSql);
        }

        public BusunessResult BackUp(string bakName,int hisBakID, string tmpcode, Dictionary<string, string> bakdata, bool shareflag, bool storeshareflag)
        {
            // The result starts as a failure with an empty message and an empty backupParaModel.
            // An empty server response keeps that state.
            bool in_bret = false;
            string in_retmsg = "";
            backupParaModel retModel = new backupParaModel();
            try
            {
                Dictionary<string, string> hparams = new Dictionary<string, string>();

                hparams.Add("bakname", bakName);
                hparams.Add("hisbakid", hisBakID.ToString());
                hparams.Add("code", tmpcode);
                // bakdata is sent as one JSON object string, such as {"a":"1"}. A null dictionary
                // sends an empty string.
                hparams.Add("data", bakdata == null ? "" : JsonConvert.SerializeObject(bakdata));
                // Both flags travel as "1" or "0".
                hparams.Add("shareflag", shareflag ? "1" : "0");
                hparams.Add("storeshareflag", storeshareflag ? "1" : "0");

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/newcopySysParams.do", hparams, 0);


                if (!string.IsNullOrWhiteSpace(result))
                {
                    // A response that is not a JSON object makes the cast throw. The catch turns
                    // any such error into the result message.
                    JObject jsonobj = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jsonobj))
                    {
                        in_bret = true;
                        // On success, data must be present: its JSON becomes the backupParaModel
                        // returned as the result data.
                        retModel = JsonConvert.DeserializeObject<backupParaModel>(jsonobj["data"].ToString());
                    }
                    else
                    {
                        // On a server-reported failure, retmsg must be present, otherwise the
                        // access throws and the catch supplies the exception text instead.
                        in_retmsg = jsonobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                in_retmsg = Ex.Message;
            }

            return new BusunessResult(in_bret, in_retmsg, retModel);
        }

        public BusunessResult GetRestoreData(int bakupID, string type,int restoreID,string account)
        {
            bool in_bret = false;
            string in_retmsg = "";
            // Stays null unless the server reports success.
            Dictionary<string, string> retModel = null;
            try
            {
                Dictionary<string, string> hparams = new Dictionary<string, string>();

                // bakupID is sent as bakid and restoreID as bsid.
                hparams.Add("bakid", bakupID.ToString());
                hparams.Add("bsid", restoreID.ToString());
                hparams.Add("type", type);
                hparams.Add("account", account);
              
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/newrestoreSysParams.do", hparams, 0);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonobj = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jsonobj))
                    {
                        in_bret = true;
                        // data is read as a flat string-to-string dictionary, so nested JSON
                        // values there make deserialization throw into the catch.
                        retModel = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonobj["data"].ToString());
                    }
                    else
                    {
                        in_retmsg = jsonobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                in_retmsg = Ex.Message;
            }

            return new BusunessResult(in_bret, in_retmsg, retModel);
        }


        //还原参数，先删除本地类型的参数，保留本机不备份的参数
        public BusunessResult Restore(string bakType, List<t_bi_parameter_Model> list)
        {
            bool in_bret = false;
            string in_retmsg = "";
            //删除类型
            string deleteSql = string.Format("delete from t_bi_parameter where spid = {0} and sid = {1} and ifnull(baktype,'') = '{2}'",
                CommBusiness.GetSPID(), CommBusiness.GetSID(), SqlText(bakType));
            // Deletes only this store's rows whose baktype equals bakType. Through ifnull, an
            // empty bakType matches rows whose baktype is NULL or ''. Rows of other backup types
            // stay.
            if (!DbHelper.ExecuteSql(deleteSql))
            {
                in_retmsg = "删除本地类型失败";
                SeviceLayer.Log4NetService.NotesToFile("还原参数，删除本地参数失败 " + deleteSql);
            }
            else
            {
                if (list != null)
                {
                    foreach (t_bi_parameter_Model model in list)
                    {
                        // Every incoming row is rewritten to the current store's sid, whatever sid
                        // it carried. spid and the other fields are written as received.
                        model.sid = CommBusiness.GetSID();
                    }
                }
                // A failed replace is logged by UpdateParameter and reported here as a failure.
                try
                {
                    // If the replace fails after the delete succeeded, the result is false with
                    // the replace error message, and the deleted rows stay deleted. A null or
                    // empty list returns without error and counts as success.
                    UpdateParameter(list, true);
                    in_bret = true;
                }
                catch (Exception ex)
                {
                    in_retmsg = ex.Message;
                }
               
                // Logged whether or not the replace succeeded.
                SeviceLayer.Log4NetService.NotesToFile("还原参数，已更新本地参数 bakType = " + bakType + ", 参数个数：" + (list == null ? 0 : list.Count()));
            }



            return new BusunessResult(in_bret, in_retmsg);
        }


        public BusunessResult GetBackUpList(string account)
        {
            bool in_bret = false;
            string in_retmsg = "";
            // A success whose data is missing still returns an empty list, not null.
            List<sys_store_Model> retModel = new List<sys_store_Model>();
            try
            {
                Dictionary<string, string> hparams = new Dictionary<string, string>();

                hparams.Add("account", account);

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/newsysParamList.do", hparams, 0);


                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonobj = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jsonobj))
                    {
                        in_bret = true;

                        if (jsonobj["data"] != null)
                        {
                            // data must be an array of objects. Anything else makes the cast
                            // throw, the catch sets the message, and in_bret stays true because it
                            // was already set.
                            foreach (JObject item in (JArray)jsonobj["data"])
                            {
                                sys_store_Model model = JsonConvert.DeserializeObject<sys_store_Model>(item.ToString());
                                if (model != null)
                                {
                                    // The nested list of backups is optional per store. Without
                                    // it, backUpParaList keeps whatever the deserialized store
                                    // model holds.
                                    if ((JToken)item["list"] != null && !string.IsNullOrWhiteSpace(((JToken)item["list"]).ToString()))
                                    {
                                        model.backUpParaList = JsonConvert.DeserializeObject<List<backupParaModel>>(((JToken)item["list"]).ToString());
                                    }
                                    retModel.Add(model);
                                }
                            }
                        }
                    }
                    else
                    {
                        in_retmsg = jsonobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                in_retmsg = Ex.Message;
            }

            return new BusunessResult(in_bret, in_retmsg, retModel);
        }

        public void UpdateParameterByLogin(t_bi_parameter_Model model)
        {
            if (model == null)
            {
                return;
            }
            // baktype is left out of the column list. When REPLACE swaps out an existing row, the
            // new row gets the column default for baktype, which can remove it from
            // GetBackUpParameter's results.
            string strSql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type ) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type )";
            var parameters = new[] {
                    new SQLiteParameter("@sid", model.sid),
                    new SQLiteParameter("@spid", model.spid),
                    new SQLiteParameter("@code", model.code),
                    new SQLiteParameter("@value", model.value),
                    new SQLiteParameter("@createtime", model.createtime),
                    new SQLiteParameter("@updatetime", model.updatetime),
                    new SQLiteParameter("@operid", model.operid),
                    new SQLiteParameter("@opername", model.opername),
                    new SQLiteParameter("@type", model.type)
                };
            DbHelper.ExecuteSql(strSql, parameters);
        }

         
        public BusunessResult BackUpDelete(int bakID)
        {
            bool in_bret = false;
            string in_retmsg = "";
            // The returned data is always a new empty t_vip_type_Model, never filled from the
            // response.
            t_vip_type_Model retModel = new t_vip_type_Model();
            try
            {
                Dictionary<string, string> hparams = new Dictionary<string, string>();

                hparams.Add("bakid", bakID.ToString());

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/delSysParams.do", hparams, 0);


                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jsonobj = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jsonobj))
                    {
                        in_bret = true;
                    }
                    else
                    {
                        in_retmsg = jsonobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                in_retmsg = Ex.Message;
            }

            return new BusunessResult(in_bret, in_retmsg, retModel);
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        public t_bi_parameter_Model GetParameterByName(string code, string stmptype, string defaultvalue = "")
        {
            // No sid filter: the lookup matches code and type across all stores, while the
            // fallback model uses the current store.
            t_bi_parameter_Model model = DbHelper.ExecuteObject<t_bi_parameter_Model>(string.Format("select * From t_bi_parameter where code='{0}' and type = '{1}'", SqlText(code), SqlText(stmptype)));


            if (model == null)
            {
                model = new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), code, defaultvalue);
            }
            return model;
        }




#region 自定义打印格式
        public List<PrnItemSet> GetBackUpUseDefRep(string srepname)
        {
            // sStoreID is compared as quoted text, so the numeric SID is matched by its string
            // form.
            string strSql = string.Format("Select * from t_print_item_set where sStoreID = '{0}' and sRepName = '{1}'",
                CommBusiness.GetSID(),SqlText(srepname));
            return DbHelper.ExecuteList<PrnItemSet>(strSql);
        }


        //还原参数，先删除本地类型的参数，保留本机不备份的参数
        public BusunessResult RestoreUserDefRep(List<PrnItemSet> list)
        {
            bool in_bret = false;
            string in_retmsg = "";
            //删除类型
            string srepname = "";
            // The report name for the delete comes from the first item only. Items with a
            // different sRepName are inserted without their old rows being removed. A null or
            // empty list deletes this store's rows with an empty sRepName and inserts nothing.
            if (list != null && list.Count > 0)
            {
                srepname = list[0].sRepName;
            }

            string deleteSql = string.Format("delete from t_print_item_set where sStoreID = '{0}' and sRepName = '{1}'",
                CommBusiness.GetSID(),SqlText(srepname));
            if (!DbHelper.ExecuteSql(deleteSql))
            {
                in_retmsg = "删除本地自定义格式失败";
                SeviceLayer.Log4NetService.NotesToFile("还原参数，删除本地自定义格式失败 " + deleteSql);
            }
            else
            {
                if (list != null)
                {
                    foreach (PrnItemSet model in list)
                    {
                        // Each item is moved to the current store before insertion.
                        model.sStoreID = CommBusiness.GetSID().ToString();
                        PrnModelBusiness.InsertPrintItemSetInfo(model);
                    }
                }
                // Success is reported once the delete succeeds. The outcomes of the individual
                // inserts are not checked here.
                in_bret = true;

                SeviceLayer.Log4NetService.NotesToFile("还原参数，已经还原自定义格式");
            }

            return new BusunessResult(in_bret, in_retmsg);
        }
#endregion


#region 电子秤信息
        //获取电子秤自动下载信息
        public List<ElecDevItem> GetBackUpElecDev()
        {
            string strSql = string.Format("Select * from t_bi_elecdev where spid = {0} and sid = {1}",
                CommBusiness.GetSPID(), CommBusiness.GetSID());
            return DbHelper.ExecuteList<ElecDevItem>(strSql);
        }


        //还原参数，先删除本地类型的参数，保留本机不备份的参数
        public BusunessResult RestoreElecDev(List<ElecDevItem> list)
        {
            bool in_bret = false;
            string in_retmsg = "";
            //删除类型
            string deleteSql = string.Format("delete from t_bi_elecdev where spid = {0} and sid = {1}",
                CommBusiness.GetSPID(), CommBusiness.GetSID());
            // Removes every scale-device row of the current store and spid before inserting the
            // received list.
            if (!DbHelper.ExecuteSql(deleteSql))
            {
                in_retmsg = "删除本地电子秤列表失败";
                SeviceLayer.Log4NetService.NotesToFile("还原参数，删除本地电子秤列表失败 " + deleteSql);
            }
            else
            {
                // One ElecGetWeightUnit instance performs all the inserts.
                ElecGetWeight.BaseGetWeight.ElecGetWeightUnit elecSv = new ElecGetWeight.BaseGetWeight.ElecGetWeightUnit();
                if (list != null)
                {
                    foreach (ElecDevItem model in list)
                    {
                        // spid and sid are overwritten so every restored device belongs to the
                        // current store.
                        model.spid = CommBusiness.GetSPID();
                        model.sid = CommBusiness.GetSID();
                        elecSv.InsertElecDev(model);
                    }
                }
                // Set after the delete succeeds, whatever the individual inserts did.
                in_bret = true;

                SeviceLayer.Log4NetService.NotesToFile("还原参数，已经还原自定义格式");
            }

            return new BusunessResult(in_bret, in_retmsg);
        }


        #endregion

        #region 定制化

        public void LoadCustomMadeParameter(int sid, CustomMadeParam Param)
        {
            string strSql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'",
                sid, Constants.SYS_CustomMadeParam);

            // Same pattern as the other Load methods, with the custom-made type constant.
            DbHelper.ExecuteParamModel(strSql, Param);
        }

        /// <summary>
            /// 初始化定制参数
            /// </summary>
        public CustomMadeParam InitsysCustomMadeParameter()
        {
            // Created once and reused, so repeated calls reload into the same shared object.
            if (CommBusiness.sysCustomMadeParam == null)
            {
                CommBusiness.sysCustomMadeParam = new CustomMadeParam();
            }
            LoadCustomMadeParameter(CommBusiness.GetSID(), CommBusiness.sysCustomMadeParam);
            return CommBusiness.sysCustomMadeParam;

        }

        #endregion

        #region 朋友聚参数
        public List<t_bi_parameter_Model> GetBYPayParmList()
        {
            // No sid or spid filter: rows of this type from every store are returned.
            string strsql = @"select *from t_bi_parameter where type='BYPayPram'";
            return SeviceLayer.DbService.DbHelper.ExecuteList<t_bi_parameter_Model>(strsql);
        }

        public bool UpdateBYPayParm(List<t_bi_parameter_Model> parmlist)
        {
            // Every BYPayPram row is deleted before the list is looked at. A null or empty list
            // therefore clears these rows and returns false.
            string strSql = @"delete from t_bi_parameter where type='BYPayPram'";
            SeviceLayer.DbService.DbHelper.ExecuteSql(strSql);

            if(parmlist == null ||parmlist.Count==0)
            {
                return false;
            }

            // Rows keep their own model.type. A row not typed BYPayPram is written, but
            // GetBYPayParmList will not read it back and the delete above will not remove it.
            strSql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type,baktype) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type,@baktype)";
            List<SQLiteParameter[]> lstParamters = new List<SQLiteParameter[]>();

            foreach (t_bi_parameter_Model model in parmlist)
            {
                if (model.code == "StoreInfo" || model.code == "SysUserModel")
                    continue;

                SQLiteParameter[] parameters = new[] {
                            new SQLiteParameter("@sid", model.sid),
                            new SQLiteParameter("@spid", model.spid),
                            new SQLiteParameter("@code", model.code),
                            new SQLiteParameter("@value", model.value),
                            new SQLiteParameter("@createtime", model.createtime),
                            new SQLiteParameter("@updatetime", model.updatetime),
                            new SQLiteParameter("@operid", model.operid),
                            new SQLiteParameter("@opername", model.opername),
                            new SQLiteParameter("@type", model.type),
                            new SQLiteParameter("@baktype", model.baktype) };

                lstParamters.Add(parameters);
            }


            // Returns DbHelper's result for the batch, so false means the delete already happened
            // but the new rows may be missing.
            return SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, lstParamters);
        }
        #endregion


        #region 云定制电子秤

        public List<t_bi_ElecDev_ProudctType_Model> GetElecWithProductType(string sSignName="")
        {
            string strSql = "";
            // With a blank sign name, all product-type rows of the current store are returned.
            if (!string.IsNullOrWhiteSpace(sSignName))
            {
                strSql = string.Format("Select * from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and elecsignname = '{2}'",
               CommBusiness.GetSPID(), CommBusiness.GetSID(),SqlText(sSignName));
            }
            else
            {
                strSql = string.Format("Select * from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1}",
                CommBusiness.GetSPID(), CommBusiness.GetSID());
            }

            return DbHelper.ExecuteList<t_bi_ElecDev_ProudctType_Model>(strSql);
        }

        public List<t_bi_ElecDev_ProudctType_Model> GetAutoDownLoadProductType()
        {
            // Only rows with autodownload equal to 1 are returned.
            string strSql = string.Format("Select * from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and autodownload = 1",
               CommBusiness.GetSPID(), CommBusiness.GetSID());
           
            return DbHelper.ExecuteList<t_bi_ElecDev_ProudctType_Model>(strSql);
        }

        public List<t_bi_ElecDev_ProudctType_Model> GetElecRightList(string sSignName,string des)
        {
            string strSql = string.Format("Select * from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and elecsignname = '{2}' and des = '{3}' ",
                CommBusiness.GetSPID(), CommBusiness.GetSID(), SqlText(sSignName),SqlText(des));

            return DbHelper.ExecuteList<t_bi_ElecDev_ProudctType_Model>(strSql);
        }

        public void DeleteElecTypeInfo(string sSignName,string subelecformat,string ipaddress)
        {
            string strSql = "";
            // ipaddress only steers the choice of branch and never enters the SQL. With
            // subelecformat blank and ipaddress set, the second query runs with subelecformat =
            // ''.
            if (string.IsNullOrWhiteSpace(subelecformat) && string.IsNullOrWhiteSpace(ipaddress))
            {
                strSql = string.Format("delete from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and elecsignname = '{2}' ",
                CommBusiness.GetSPID(), CommBusiness.GetSID(), SqlText(sSignName));
            }
            else
            {
                strSql = string.Format("delete from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and elecsignname = '{2}' and subelecformat = '{3}' ",
                CommBusiness.GetSPID(), CommBusiness.GetSID(), SqlText(sSignName), SqlText(subelecformat));
            }

            DbHelper.ExecuteSql(strSql);
        }

        public void DeleteElecDesInfo(string sSignName, string des)
        {
            string strSql = string.Format("delete from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and elecsignname = '{2}' and des = '{3}' ",
                CommBusiness.GetSPID(), CommBusiness.GetSID(), SqlText(sSignName),SqlText(des));

            DbHelper.ExecuteSql(strSql);
        }

        public void DeleteElecTypeDetailInfo(string sSignName, string des,string producttypeid)
        {
            // producttypeid is compared as quoted text, like the other string filters.
            string strSql = string.Format("delete from t_bi_ElecDev_ProudctType where spid = {0} and sid = {1} and elecsignname = '{2}' and des = '{3}' and producttypeid = '{4}'",
                CommBusiness.GetSPID(), CommBusiness.GetSID(), SqlText(sSignName), SqlText(des),SqlText(producttypeid));

            DbHelper.ExecuteSql(strSql);
        }
        #endregion

        /// <summary>
        /// Prepares a value for embedding between single quotes. null becomes empty and each ' is
        /// doubled, so it's becomes it''s. The numeric sid and spid values formatted into the same
        /// queries do not pass through here.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
