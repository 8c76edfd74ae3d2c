/*
 * Loads and saves one row of label-printing settings in the local SQLite table
 * t_label_setting_info, keyed by the sid and spid pair, and separately reports this machine's
 * equipment code to the server. The expected round trip is to read the row with
 * GetLabelSettingInfo, let the caller edit the returned model, then hand it to
 * UpdateLabelSettingInfo, which picks UPDATE or INSERT from the model's Id. The class has no
 * fields, so nothing is shared between calls and each method can run on its own. UpdateEquipment
 * does not touch the settings table; its only outputs are a bool and a log line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.IO.Ports;
using System.Windows.Forms;

using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Models;
using System.Windows;
using Models.LabelModel;
using SeviceLayer;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using SeviceLayer.DbService;

using static ComBusinessLayer.BaseBusiness.ClientSynBusiness;

namespace ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// Stateless, so one instance can serve any number of callers; all persistence goes through the
    /// static DbHelper and all server traffic through ClientSynBusiness.
    /// </summary>
    public class LabelSettingInfoBusiness : ILabelSettingInfoBusiness
    {
        /// <summary>
        /// Fetches the settings row for one sid/spid pair; on a database exception it returns a
        /// freshly constructed model rather than throwing, so callers must tell a real row from a
        /// blank one by its contents (for example its Id).
        /// </summary>
        public t_label_setting_info_Model GetLabelSettingInfo(int sid,int spid)
        {
            // The query is built with string.Format, but sid and spid are ints, so only digits and
            // a minus sign can reach the SQL text; for sid=3, spid=12 it reads "select *from
            // t_label_setting_info where sid=3 and spid=12".
            string sql = string.Format("select *from t_label_setting_info where sid={0} and spid={1}",sid,spid);
            try {
                // ExecuteObject maps the result onto the model; this code does not check for a
                // missing row, so what comes back when no row matches depends on DbHelper.
                return DbHelper.ExecuteObject<t_label_setting_info_Model>(sql);
            } catch (Exception ex)
            {
                // ex.ToString() logs the stack trace and inner exceptions as well as the message,
                // which helps when the SQLite file is locked or the table is absent.
                Log4NetService.ErrorLog("GetLabelSettingInfo 异常:" + ex.ToString());
                // If this fallback model keeps an Id of zero and is later passed to
                // UpdateLabelSettingInfo, the insert branch runs and writes whatever sid and spid
                // the caller has set on it.
                return new t_label_setting_info_Model();
            }
        }

        /// <summary>
        /// Sends the machine number and the current equipment prompt to the server and returns true
        /// only when the reply parses and ClientSynBusiness.isSuccess accepts it; an empty reply
        /// and a rejected reply both yield false.
        /// </summary>
        public bool UpdateEquipment()
        {
            // The endpoint is relative to Constants.SERVER_URL, so changing the server base
            // address redirects this call with no edit here.
            string url = Constants.SERVER_URL + "/sys/updateMach";
            // Form fields sent to the server: "code" carries the machine number from
            // CommBusiness.GetMachNo() and "machcode" carries CommBusiness.EquipmentPrompt, both
            // read at call time.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("code", CommBusiness.GetMachNo());
            dic.Add("machcode", CommBusiness.EquipmentPrompt);
            // The third argument is passed as an empty string; the returned text is the raw
            // response body that the checks below parse.
            string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(url, dic, "");

            // An empty or whitespace reply is treated as failure without parsing, since
            // deserializing it would not produce a JObject to inspect.
            if (!string.IsNullOrWhiteSpace(jsonStr))
            {
                // The reply is parsed with the shared JsonSeriSetting and cast straight to
                // JObject; this block has no try, so a reply that is not a JSON object raises an
                // exception that reaches the caller instead of returning false.
                JObject jsonParams = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                // What counts as success is decided entirely by ClientSynBusiness.isSuccess, so
                // this method's result follows any change to that check.
                if (ClientSynBusiness.isSuccess(jsonParams))
                {
                    return true;
                }
                else
                {
                    // On a rejected reply the server's "retmsg" value is written to the notes log;
                    // the line reads that key directly, so the reply is expected to carry it
                    // whenever isSuccess is false.
                    Log4NetService.NotesToFile(
                      "UpdateEquipment更新失败:" + jsonParams["retmsg"].ToString());
                    return false;
                }
            }
            else
            {
                // No request result at all, such as an empty body, is reported the same way as a
                // server rejection, so callers cannot distinguish the two from the return value.
                return false;
            }
        }

        /// <summary>
        /// Upserts the settings row: a non-zero Id updates that row in place, and Id 0 inserts a
        /// new one carrying the model's sid and spid; the return value is whatever
        /// DbHelper.ExecuteSql reports for the statement.
        /// </summary>
        public bool UpdateLabelSettingInfo(t_label_setting_info_Model t_Label_Setting_Info_Model)
        {
            // Id is the only deciding field; sid and spid are not consulted here, so a model read
            // from the table keeps its Id and is updated, while a model built from scratch is
            // inserted.
            if (t_Label_Setting_Info_Model.Id!= 0)
            {
                // The update rewrites every setting column from the model, so any property the
                // caller left at its default overwrites the stored value; sid and spid are not in
                // the SET list, so an existing row keeps its original pair.
                string sql_update = @"update t_label_setting_info set DefaultPrinter=@DefaultPrinter,DefaultPackage=@DefaultPackage,
                                 DefaultCopies=@DefaultCopies,DefaultPackageId=@DefaultPackageId,DefaultBarcodePrintingName=@DefaultBarcodePrintingName,
                                 DefaultBarcodePrintingKey=@DefaultBarcodePrintingKey,
                                 DefaultPhonePackageId=@DefaultPhonePackageId,
                                 DefaultPhoneStyle=@DefaultPhoneStyle,DefaultPhonePrinter=@DefaultPhonePrinter, 
                                 DefaultWeightPackageId=@DefaultWeightPackageId,
                                 DefaultWeightStyle=@DefaultWeightStyle,DefaultWeightPrinter=@DefaultWeightPrinter,
                                 DefaultGlassPackageId=@DefaultGlassPackageId,
                                 DefaultGlassStyle=@DefaultGlassStyle,DefaultGlassPrinter=@DefaultGlassPrinter,
                                 DefaultBarCodeTipSettings=@DefaultBarCodeTipSettings,DefaultImportPrintCount=@DefaultImportPrintCount,
                                 ProductQueryType=@ProductQueryType,QueryBarCodeType=@QueryBarCodeType,DefaultBardocePrintType=@DefaultBardocePrintType,
                                 ShowElecProductUnitType=@ShowElecProductUnitType, 
                                 IsDisplayStockType=@IsDisplayStockType,MemberPriceZeroDisplay=@MemberPriceZeroDisplay,IsPrinted=@IsPrinted,WholesaleSortingCbxId=@WholesaleSortingCbxId,
                                 StockInSortingCbxId=@StockInSortingCbxId,PrintedGoodsInventory=@PrintedGoodsInventory,ShopAllotSortingCbxId =@ShopAllotSortingCbxId,
                                 PrintedYHFJPrnMode=@PrintedYHFJPrnMode, PrintedPFFJPrnMode = @PrintedPFFJPrnMode
                                where Id=@Id";

                // SQLite binds these by parameter name, not by position, which is why the array
                // can list IsDisplayStockType before ShowElecProductUnitType while the SQL text
                // has them the other way round; each @name in the SQL still needs an entry here.
                SQLiteParameter[] parameter_update ={     
                                 new SQLiteParameter("@DefaultPrinter", t_Label_Setting_Info_Model.DefaultPrinter),
                                 new SQLiteParameter("@DefaultPackage",t_Label_Setting_Info_Model.DefaultPackage),
                                 new SQLiteParameter("@DefaultCopies",t_Label_Setting_Info_Model.DefaultCopies),             
                                 new SQLiteParameter("@DefaultPackageId",t_Label_Setting_Info_Model.DefaultPackageId),
                                 new SQLiteParameter("@DefaultBarcodePrintingName",t_Label_Setting_Info_Model.DefaultBarcodePrintingName),
                                 new SQLiteParameter("@DefaultBarcodePrintingKey",t_Label_Setting_Info_Model.DefaultBarcodePrintingKey),
                                 new SQLiteParameter("@DefaultPhonePackageId",t_Label_Setting_Info_Model.DefaultPhonePackageId),
                                 new SQLiteParameter("@DefaultPhoneStyle",t_Label_Setting_Info_Model.DefaultPhoneStyle),
                                 new SQLiteParameter("@DefaultPhonePrinter",t_Label_Setting_Info_Model.DefaultPhonePrinter),
                                 new SQLiteParameter("@DefaultWeightPackageId",t_Label_Setting_Info_Model.DefaultWeightPackageId),
                                 new SQLiteParameter("@DefaultWeightStyle",t_Label_Setting_Info_Model.DefaultWeightStyle),
                                 new SQLiteParameter("@DefaultWeightPrinter",t_Label_Setting_Info_Model.DefaultWeightPrinter),
                                 new SQLiteParameter("@DefaultGlassPackageId",t_Label_Setting_Info_Model.DefaultGlassPackageId),
                                 new SQLiteParameter("@DefaultGlassStyle",t_Label_Setting_Info_Model.DefaultGlassStyle),
                                 new SQLiteParameter("@DefaultGlassPrinter",t_Label_Setting_Info_Model.DefaultGlassPrinter),
                                 new SQLiteParameter("@DefaultBarCodeTipSettings",t_Label_Setting_Info_Model.DefaultBarCodeTipSettings),
                                 new SQLiteParameter("@DefaultImportPrintCount",t_Label_Setting_Info_Model.DefaultImportPrintCount),
                                 new SQLiteParameter("@ProductQueryType",t_Label_Setting_Info_Model.ProductQueryType),
                                 new SQLiteParameter("@QueryBarCodeType",t_Label_Setting_Info_Model.QueryBarCodeType),
                                 new SQLiteParameter("@DefaultBardocePrintType",t_Label_Setting_Info_Model.DefaultBardocePrintType),
                                 new SQLiteParameter("@IsDisplayStockType", t_Label_Setting_Info_Model.IsDisplayStockType),
                                 new SQLiteParameter("@ShowElecProductUnitType",t_Label_Setting_Info_Model.ShowElecProductUnitType),
                                 new SQLiteParameter("@MemberPriceZeroDisplay",t_Label_Setting_Info_Model.MemberPriceZeroDisplay),
                                 new SQLiteParameter("@IsPrinted",t_Label_Setting_Info_Model.IsPrinted),
                                 new SQLiteParameter("@WholesaleSortingCbxId",t_Label_Setting_Info_Model.WholesaleSortingCbxId),
                                 new SQLiteParameter("@StockInSortingCbxId",t_Label_Setting_Info_Model.StockInSortingCbxId),
                                 new SQLiteParameter("@PrintedGoodsInventory",t_Label_Setting_Info_Model.PrintedGoodsInventory),
                                 new SQLiteParameter("@ShopAllotSortingCbxId",t_Label_Setting_Info_Model.ShopAllotSortingCbxId),
                                 new SQLiteParameter("@PrintedYHFJPrnMode",t_Label_Setting_Info_Model.PrintedYHFJPrnMode),
                                 new SQLiteParameter("@PrintedPFFJPrnMode",t_Label_Setting_Info_Model.PrintedPFFJPrnMode),
                                 new SQLiteParameter("@Id",t_Label_Setting_Info_Model.Id)
                              };

                // Only the row whose Id matches is touched; if no row has that Id the statement
                // changes nothing, and the result reflects whatever ExecuteSql makes of that.
                return SeviceLayer.DbService.DbHelper.ExecuteSql(sql_update, parameter_update);
            }
            else
            {
                // The INSERT names sid and spid plus the same setting columns as the update but
                // not Id, leaving Id to the table; adding a new setting means editing both SQL
                // texts and both parameter arrays.
                string sql = @"INSERT INTO t_label_setting_info (                                    
                                     sid,
                                     spid,
                                     DefaultPrinter,
                                     DefaultPackage,
                                     DefaultCopies,
                                     DefaultPackageId,
                                     DefaultBarcodePrintingName,
                                     DefaultBarcodePrintingKey,
                                     DefaultPhonePackageId,
                                     DefaultPhoneStyle,
                                     DefaultPhonePrinter,
                                     DefaultWeightPackageId,
                                     DefaultWeightStyle,
                                     DefaultWeightPrinter,
                                     DefaultGlassPackageId,
                                     DefaultGlassStyle,
                                     DefaultGlassPrinter,
                                     DefaultBarCodeTipSettings,
                                     DefaultImportPrintCount,
                                     ProductQueryType,
                                     QueryBarCodeType,
                                     DefaultBardocePrintType,
                                     IsDisplayStockType,
                                     ShowElecProductUnitType,
                                     MemberPriceZeroDisplay,
                                     IsPrinted,
                                     WholesaleSortingCbxId,
                                     StockInSortingCbxId,
                                     PrintedGoodsInventory,
                                     ShopAllotSortingCbxId,
                                     PrintedYHFJPrnMode,
                                     PrintedPFFJPrnMode
                                 )
                                 values(
                                        @sid,
                                        @spid,
                                        @DefaultPrinter,
                                        @DefaultPackage,
                                        @DefaultCopies,
                                        @DefaultPackageId,
                                        @DefaultBarcodePrintingName,
                                        @DefaultBarcodePrintingKey,
                                        @DefaultPhonePackageId,
                                        @DefaultPhoneStyle,
                                        @DefaultPhonePrinter,
                                        @DefaultWeightPackageId,
                                        @DefaultWeightStyle,
                                        @DefaultWeightPrinter,
                                        @DefaultGlassPackageId,
                                        @DefaultGlassStyle,
                                        @DefaultGlassPrinter,
                                        @DefaultBarCodeTipSettings,
                                        @DefaultImportPrintCount,
                                        @ProductQueryType,
                                        @QueryBarCodeType,
                                        @DefaultBardocePrintType,
                                        @IsDisplayStockType,
                                        @ShowElecProductUnitType,
                                        @MemberPriceZeroDisplay,
                                        @IsPrinted,
                                        @WholesaleSortingCbxId,
                                        @StockInSortingCbxId,
                                        @PrintedGoodsInventory,
                                        @ShopAllotSortingCbxId,
                                        @PrintedYHFJPrnMode,
                                        @PrintedPFFJPrnMode)
                                    ";

                // As in the update, the order here need not match the column list, as with
                // DefaultBarcodePrintingKey listed before DefaultBarcodePrintingName; only the
                // names must match the placeholders.
                SQLiteParameter[] parameter = {
                                 new SQLiteParameter("@sid",t_Label_Setting_Info_Model.sid),
                                 new SQLiteParameter("@spid",t_Label_Setting_Info_Model.spid),
                                 new SQLiteParameter("@DefaultPrinter", t_Label_Setting_Info_Model.DefaultPrinter),
                                 new SQLiteParameter("@DefaultPackage",t_Label_Setting_Info_Model.DefaultPackage),
                                 new SQLiteParameter("@DefaultCopies",t_Label_Setting_Info_Model.DefaultCopies),             
                                 new SQLiteParameter("@DefaultPackageId",t_Label_Setting_Info_Model.DefaultPackageId),
                                 new SQLiteParameter("@DefaultBarcodePrintingKey",t_Label_Setting_Info_Model.DefaultBarcodePrintingKey),
                                 new SQLiteParameter("@DefaultBarcodePrintingName",t_Label_Setting_Info_Model.DefaultBarcodePrintingName),
                                 new SQLiteParameter("@DefaultPhonePackageId",t_Label_Setting_Info_Model.DefaultPhonePackageId),
                                 new SQLiteParameter("@DefaultPhoneStyle",t_Label_Setting_Info_Model.DefaultPhoneStyle),
                                 new SQLiteParameter("@DefaultPhonePrinter",t_Label_Setting_Info_Model.DefaultPhonePrinter),
                                 new SQLiteParameter("@DefaultWeightPackageId",t_Label_Setting_Info_Model.DefaultWeightPackageId),
                                 new SQLiteParameter("@DefaultWeightStyle",t_Label_Setting_Info_Model.DefaultWeightStyle),
                                 new SQLiteParameter("@DefaultWeightPrinter",t_Label_Setting_Info_Model.DefaultWeightPrinter),
                                 new SQLiteParameter("@DefaultGlassPackageId",t_Label_Setting_Info_Model.DefaultGlassPackageId),
                                 new SQLiteParameter("@DefaultGlassStyle",t_Label_Setting_Info_Model.DefaultGlassStyle),
                                 new SQLiteParameter("@DefaultGlassPrinter",t_Label_Setting_Info_Model.DefaultGlassPrinter),
                                 new SQLiteParameter("@DefaultBarCodeTipSettings",t_Label_Setting_Info_Model.DefaultBarCodeTipSettings),
                                 new SQLiteParameter("@DefaultImportPrintCount",t_Label_Setting_Info_Model.DefaultImportPrintCount),
                                 new SQLiteParameter("@ProductQueryType",t_Label_Setting_Info_Model.ProductQueryType),
                                 new SQLiteParameter("@QueryBarCodeType",t_Label_Setting_Info_Model.QueryBarCodeType),
                                 new SQLiteParameter("@DefaultBardocePrintType",t_Label_Setting_Info_Model.DefaultBardocePrintType),
                                 new SQLiteParameter("@IsDisplayStockType", t_Label_Setting_Info_Model.IsDisplayStockType),
                                 new SQLiteParameter("@ShowElecProductUnitType",t_Label_Setting_Info_Model.ShowElecProductUnitType),
                                 new SQLiteParameter("@MemberPriceZeroDisplay",t_Label_Setting_Info_Model.MemberPriceZeroDisplay),
                                 new SQLiteParameter("@IsPrinted",t_Label_Setting_Info_Model.IsPrinted),
                                 new SQLiteParameter("@WholesaleSortingCbxId",t_Label_Setting_Info_Model.WholesaleSortingCbxId),
                                 new SQLiteParameter("@StockInSortingCbxId",t_Label_Setting_Info_Model.StockInSortingCbxId),
                                 new SQLiteParameter("@PrintedGoodsInventory",t_Label_Setting_Info_Model.PrintedGoodsInventory),
                                 new SQLiteParameter("@ShopAllotSortingCbxId",t_Label_Setting_Info_Model.ShopAllotSortingCbxId),
                                 new SQLiteParameter("@PrintedYHFJPrnMode",t_Label_Setting_Info_Model.PrintedYHFJPrnMode),
                                 new SQLiteParameter("@PrintedPFFJPrnMode",t_Label_Setting_Info_Model.PrintedPFFJPrnMode)
                              };

                // The new row's Id is not copied back onto the model, so saving the same object
                // again runs this insert a second time; whether that yields a second row for the
                // same sid/spid rests on the table's own constraints.
                return SeviceLayer.DbService.DbHelper.ExecuteSql(sql, parameter);
            }
        }
    }
}
