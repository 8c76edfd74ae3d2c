/*
 * Stores and reads label field definitions in the SQLite table t_label_item, and builds the
 * built-in catalogue of fields that can be placed on a label. The insert, delete, update and
 * select methods each run one statement through DbHelper, with parameters where they take input.
 * They log any exception through Log4NetService under the method name and return false or null
 * instead of throwing. GetList touches no table: it assembles t_label_item_Model objects in
 * memory, and adds some groups only when the store's wholesale flag, the PrnDishFlag parameter,
 * the cloud version or GetLQHXParmFlag allow it.
 */
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Models;
using Models.DBModels;
using Models.LabelModel;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// Implements ILabelItemBusiness. The only instance state is storeBusiness; all database access
    /// goes through the static SeviceLayer.DbService.DbHelper, not through anything held here.
    /// </summary>
    public class LabelItemBusiness : ILabelItemBusiness
    {
        /// <summary>
        /// Created once per LabelItemBusiness and used only by GetList, to read the current store's
        /// wholesale flag; the insert, delete, update and select methods never touch it.
        /// </summary>
        IStoreBusiness storeBusiness = new StoreBusiness();

        /// <summary>
        /// Inserts one row from the listed model properties and returns DbHelper.ExecuteSql's
        /// result. Any exception is logged and turned into false, so callers cannot tell a rejected
        /// insert from a thrown error.
        /// </summary>
        public bool AddLabelItem(t_label_item_Model t_Label_Item)
        {
            // The id column is not supplied, so the row's id comes from the table itself, and
            // GetMaxId can read the highest one afterwards. canshowversion is not among the
            // columns, so that model property is not stored by this insert.
            string strSql = @"insert into t_label_item 
                                 (spid,sid,DisplayName,FieldName,PresentType,AutoSize,DesignerType,CreateTime,CreatorName,CreatorId,UpdatorId,UpdatorName,UpdateTime,IsDefault,ProjectName)
                                  values
                                 (@spid,@sid,@DisplayName,@FieldName,@PresentType,@AutoSize,@DesignerType,@CreateTime,@CreatorName,@CreatorId,@UpdatorId,@UpdatorName,@UpdateTime,@IsDefault,@ProjectName)";
            // Parameters are matched to the placeholders by name, so their order here, with @sid
            // before @spid, does not have to follow the column list.
            SQLiteParameter[] sqlParameter =
            {
                 new SQLiteParameter("@sid",t_Label_Item.sid),
                 new SQLiteParameter("@spid",t_Label_Item.spid),
                 new SQLiteParameter("@DisplayName",t_Label_Item.DisplayName),
                 new SQLiteParameter("@FieldName",t_Label_Item.FieldName),
                 new SQLiteParameter("@PresentType",t_Label_Item.PresentType),
                 new SQLiteParameter("@AutoSize",t_Label_Item.AutoSize),

                 new SQLiteParameter("@DesignerType",t_Label_Item.DesignerType),
                 new SQLiteParameter("@CreateTime",t_Label_Item.CreateTime),
                 new SQLiteParameter("@CreatorName",t_Label_Item.CreatorName),
                 new SQLiteParameter("@CreatorId",t_Label_Item.CreatorId),
                 new SQLiteParameter("@UpdatorId",t_Label_Item.UpdatorId),
                 new SQLiteParameter("@UpdatorName",t_Label_Item.UpdatorName),
                 new SQLiteParameter("@UpdateTime",t_Label_Item.UpdateTime),
                new SQLiteParameter("@IsDefault",t_Label_Item.IsDefault),
                 new SQLiteParameter("@ProjectName",t_Label_Item.ProjectName),
            };
            try
            {
                // Whatever ExecuteSql reports is passed straight through; this method adds no
                // check of its own, for example on the number of rows written.
                bool result = SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, sqlParameter);
                return result;
            }
            catch (Exception ex)
            {
                // The log line carries the method name plus the full exception text with stack
                // trace, because Exception.ToString is used rather than Message.
                Log4NetService.ErrorLog("AddLabelItem 异常:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes the row whose id matches and returns ExecuteSql's result; an exception is logged
        /// and becomes false. Rows are matched on id alone, with no sid or spid condition.
        /// </summary>
        public bool DeleteLabelItemById(int id)
        {
            string strSql = @"delete from t_label_item where id=@id";
            SQLiteParameter[] sqlParameter =
            {
                new SQLiteParameter("@id",id),
            };
            try
            {
                bool result = SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, sqlParameter);
                return result;
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("DeleteLabelItemById 异常:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns every row of t_label_item mapped to t_label_item_Model by ExecuteList. No sid,
        /// spid or IsDefault filter is applied, so all rows in the table come back together.
        /// </summary>
        public List<t_label_item_Model> GetLabelItem()
        {
            // string.Format gets no arguments here, so the query text is used exactly as written.
            string strSql = string.Format(@"select * from t_label_item");
            try
            {
                List<t_label_item_Model> result = SeviceLayer.DbService.DbHelper.ExecuteList<t_label_item_Model>(strSql);
                return result;
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("GetLabelItem 异常:" + ex.ToString());
                // Null marks a failure, unlike an empty list for an empty table, so callers must
                // test for null before iterating.
                return null;
            }
        }

        /// <summary>
        /// Changes only the three name columns of one row, matched by id; every other column,
        /// including UpdateTime and UpdatorId, keeps its stored value.
        /// </summary>
        public bool UpdateLabelItem(int id, string projectName, string fieldName, string displayName)
        {
            string strSql = @"update  t_label_item  set FieldName=@FieldName,DisplayName=@DisplayName,ProjectName=@ProjectName where id=@id";
            // Bound by name, as in AddLabelItem, so the order of the four parameters does not
            // matter.
            SQLiteParameter[] sqlParameter =
            {
                 new SQLiteParameter("@id",id),
                 new SQLiteParameter("@FieldName",fieldName),
                 new SQLiteParameter("@DisplayName",displayName),
                 new SQLiteParameter("@ProjectName",projectName),

            };
            try
            {
                // Same pass-through of ExecuteSql's result as in the insert and delete methods.
                bool result = SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, sqlParameter);
                return result;
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("UpdateLabelItem 异常:" + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Builds the full catalogue of selectable label fields in memory on every call, without
        /// reading or writing t_label_item. 64 entries are always added. Up to 14 more depend on
        /// three runtime checks: the store's wholesaleflag (6 entries), the PrnDishFlag parameter
        /// or cloud version (5 entries), and GetLQHXParmFlag (3 entries). For example, a store with
        /// wholesaleflag 0, no PrnDishFlag row and cloud version 5 gets 64 + 5 = 69 entries. No
        /// entry has id, sid or spid set.
        /// </summary>
        public List<t_label_item_Model> GetList()
        {
            // Entries are appended in a fixed sequence and the list is returned as built, so the
            // order below is the order callers receive. The conditional groups land at fixed
            // spots; for example, the wholesale entries sit between mprice3 and psprice.
            List<t_label_item_Model> list = new List<t_label_item_Model>();
            // Every entry follows the same pattern: DesignerType, identical ProjectName and
            // DisplayName, a FieldName, AutoSize, IsDefault true, canshowversion and CreateTime.
            // This entry and the coupon entry further down are the only ones with PresentType
            // BarCode.
            t_label_item_Model model = new t_label_item_Model();
            model.DesignerType = DesignerElementType.FieldValue;
            model.ProjectName = "商品条形码";
            model.DisplayName = "商品条形码";
            model.FieldName = "productcode";
            model.PresentType = DesignerElementPresentType.BarCode;
            model.AutoSize = true;
            model.IsDefault = true;
            // canshowversion is a comma-separated list of numbers that also ends in a comma. This
            // entry lists all eight values 0 to 7, while later entries list subsets such as "7,"
            // or "2,4,".
            model.canshowversion = "0,1,2,3,4,5,6,7,";
            // CreateTime is read from the clock separately for each entry, so timestamps within
            // one list can differ by the time the method takes, and each call returns new values.
            model.CreateTime = DateTime.Now;
            list.Add(model);

            // The only entry with PresentType QRCode, and the only one whose canshowversion holds
            // just "7,".
            t_label_item_Model model13 = new t_label_item_Model();
            model13.DesignerType = DesignerElementType.FieldValue;
            model13.ProjectName = "溯源码";
            model13.DisplayName = "溯源码";
            model13.FieldName = "sourcecode";
            model13.PresentType = DesignerElementPresentType.QRCode;
            model13.AutoSize = true;
            model13.IsDefault = true;
            model13.canshowversion = "7,";
            model13.CreateTime = DateTime.Now;
            list.Add(model13);

            // From here on most entries leave PresentType unset, so it keeps whatever default
            // t_label_item_Model gives it, and they set AutoSize false.
            t_label_item_Model model1 = new t_label_item_Model();
            model1.DesignerType = DesignerElementType.FieldValue;
            model1.ProjectName = "自编码";
            model1.DisplayName = "自编码";
            model1.FieldName = "code";
            model1.AutoSize = false;
            model1.IsDefault = true;
            model1.canshowversion = "0,1,2,3,4,5,6,7,";
            model1.CreateTime = DateTime.Now;
            list.Add(model1);


            t_label_item_Model model2 = new t_label_item_Model();
            model2.DesignerType = DesignerElementType.FieldValue;
            model2.ProjectName = "商品条码";
            model2.DisplayName = "商品条码";
            model2.FieldName = "baractvalue";
            model2.AutoSize = false;
            model2.IsDefault = true;
            model2.canshowversion = "0,1,2,3,4,5,6,7,";
            model2.CreateTime = DateTime.Now;
            list.Add(model2);

            t_label_item_Model model3 = new t_label_item_Model();
            model3.DesignerType = DesignerElementType.FieldValue;
            model3.ProjectName = "商品名称";
            model3.DisplayName = "商品名称";
            model3.FieldName = "productname";
            model3.AutoSize = false;
            model3.IsDefault = true;
            model3.canshowversion = "0,1,2,3,4,5,6,7,";
            model3.CreateTime = DateTime.Now;
            list.Add(model3);

            // sellprice is a single entry. The prnsellpriceint and prnsellpricedot entries further
            // down are separate fields, and nothing in this method derives them from this one.
            t_label_item_Model model4 = new t_label_item_Model();
            model4.DesignerType = DesignerElementType.FieldValue;
            model4.ProjectName = "价格";
            model4.DisplayName = "价格";
            model4.FieldName = "sellprice";
            model4.AutoSize = false;
            model4.IsDefault = true;
            model4.canshowversion = "0,1,2,3,4,5,6,7,";
            model4.CreateTime = DateTime.Now;
            list.Add(model4);

            t_label_item_Model model5 = new t_label_item_Model();
            model5.DesignerType = DesignerElementType.FieldValue;
            model5.ProjectName = "单位";
            model5.DisplayName = "单位";
            model5.FieldName = "productunit";
            model5.AutoSize = false;
            model5.IsDefault = true;
            model5.canshowversion = "0,1,2,3,4,5,6,7,";
            model5.CreateTime = DateTime.Now;
            list.Add(model5);

            t_label_item_Model model6 = new t_label_item_Model();
            model6.DesignerType = DesignerElementType.FieldValue;
            model6.ProjectName = "规格";
            model6.DisplayName = "规格";
            model6.FieldName = "productsize";
            model6.AutoSize = false;
            model6.IsDefault = true;
            model6.canshowversion = "0,1,2,3,4,5,6,7,";
            model6.CreateTime = DateTime.Now;
            list.Add(model6);

            t_label_item_Model model7 = new t_label_item_Model();
            model7.DesignerType = DesignerElementType.FieldValue;
            model7.ProjectName = "品牌";
            model7.DisplayName = "品牌";
            model7.FieldName = "brandname";
            model7.AutoSize = false;
            model7.IsDefault = true;
            model7.canshowversion = "0,1,2,3,4,5,6,7,";
            model7.CreateTime = DateTime.Now;
            list.Add(model7);

            t_label_item_Model model8 = new t_label_item_Model();
            model8.DesignerType = DesignerElementType.FieldValue;
            model8.ProjectName = "产地";
            model8.DisplayName = "产地";
            model8.FieldName = "home";
            model8.AutoSize = false;
            model8.IsDefault = true;
            model8.canshowversion = "0,1,2,3,4,5,6,7,";
            model8.CreateTime = DateTime.Now;
            list.Add(model8);

            t_label_item_Model model9 = new t_label_item_Model();
            model9.DesignerType = DesignerElementType.FieldValue;
            model9.ProjectName = "货商编码";
            model9.DisplayName = "货商编码";
            model9.FieldName = "vendorcode";
            model9.AutoSize = false;
            model9.IsDefault = true;
            model9.canshowversion = "0,1,2,3,4,5,6,7,";
            model9.CreateTime = DateTime.Now;
            list.Add(model9);

            t_label_item_Model model10 = new t_label_item_Model();
            model10.DesignerType = DesignerElementType.FieldValue;
            model10.ProjectName = "货商";
            model10.DisplayName = "货商";
            model10.FieldName = "vendorname";
            model10.AutoSize = false;
            model10.IsDefault = true;
            model10.canshowversion = "0,1,2,3,4,5,6,7,";
            model10.CreateTime = DateTime.Now;
            list.Add(model10);

            t_label_item_Model model11 = new t_label_item_Model();
            model11.DesignerType = DesignerElementType.FieldValue;
            model11.ProjectName = "所属分类";
            model11.DisplayName = "所属分类";
            model11.FieldName = "typename";
            model11.AutoSize = false;
            model11.IsDefault = true;
            model11.canshowversion = "0,1,2,3,4,5,6,7,";
            model11.CreateTime = DateTime.Now;
            list.Add(model11);

            // prnsellpriceint and prnsellpricedot are two separate entries, so a layout can place
            // each on its own. This method only defines them and computes no values.
            t_label_item_Model model14 = new t_label_item_Model();
            model14.DesignerType = DesignerElementType.FieldValue;
            model14.ProjectName = "零售价整";
            model14.DisplayName = "零售价整";
            model14.FieldName = "prnsellpriceint";
            model14.AutoSize = false;
            model14.IsDefault = true;
            model14.canshowversion = "0,1,2,3,4,5,6,7,";
            model14.CreateTime = DateTime.Now;
            list.Add(model14);

            t_label_item_Model model15 = new t_label_item_Model();
            model15.DesignerType = DesignerElementType.FieldValue;
            model15.ProjectName = "零售价小数";
            model15.DisplayName = "零售价小数";
            model15.FieldName = "prnsellpricedot";
            model15.AutoSize = false;
            model15.IsDefault = true;
            model15.canshowversion = "0,1,2,3,4,5,6,7,";
            model15.CreateTime = DateTime.Now;
            list.Add(model15);

            // The three entries mprice1 to mprice3 are always added, unlike the pfprice entries
            // further down, which depend on the store's wholesale flag.
            t_label_item_Model model16 = new t_label_item_Model();
            model16.DesignerType = DesignerElementType.FieldValue;
            model16.ProjectName = "会员价1";
            model16.DisplayName = "会员价1";
            model16.FieldName = "mprice1";
            model16.AutoSize = false;
            model16.IsDefault = true;
            model16.canshowversion = "0,1,2,3,4,5,6,7,";
            model16.CreateTime = DateTime.Now;
            list.Add(model16);

            t_label_item_Model model17 = new t_label_item_Model();
            model17.DesignerType = DesignerElementType.FieldValue;
            model17.ProjectName = "会员价2";
            model17.DisplayName = "会员价2";
            model17.FieldName = "mprice2";
            model17.AutoSize = false;
            model17.IsDefault = true;
            model17.canshowversion = "0,1,2,3,4,5,6,7,";
            model17.CreateTime = DateTime.Now;
            list.Add(model17);

            t_label_item_Model model18 = new t_label_item_Model();
            model18.DesignerType = DesignerElementType.FieldValue;
            model18.ProjectName = "会员价3";
            model18.DisplayName = "会员价3";
            model18.FieldName = "mprice3";
            model18.AutoSize = false;
            model18.IsDefault = true;
            model18.canshowversion = "0,1,2,3,4,5,6,7,";
            model18.CreateTime = DateTime.Now;
            list.Add(model18);

            // The store is looked up by the id from CommBusiness.GetSID, converted to a string.
            // QueryStoreInfoByID runs on every GetList call, and GetList has no try/catch, so any
            // exception from it leaves this method.
            Models.DBModels.sys_store_Model store_model = storeBusiness.QueryStoreInfoByID(CommBusiness.GetSID().ToString());
            // A null store, or any wholesaleflag other than 1, skips six entries: pfprice1 to
            // pfprice3, pfitemamt, customlastprice and customfirmprice. The list then continues
            // with psprice.
            if (store_model != null && store_model.wholesaleflag == 1)
            {
                // These six entries use the full canshowversion list, so once added they are not
                // limited to a subset the way the colorcodevalue group is.
                t_label_item_Model model19 = new t_label_item_Model();
                model19.DesignerType = DesignerElementType.FieldValue;
                model19.ProjectName = "批发价1";
                model19.DisplayName = "批发价1";
                model19.FieldName = "pfprice1";
                model19.AutoSize = false;
                model19.IsDefault = true;
                model19.canshowversion = "0,1,2,3,4,5,6,7,";
                model19.CreateTime = DateTime.Now;
                list.Add(model19);

                t_label_item_Model model20 = new t_label_item_Model();
                model20.DesignerType = DesignerElementType.FieldValue;
                model20.ProjectName = "批发价2";
                model20.DisplayName = "批发价2";
                model20.FieldName = "pfprice2";
                model20.AutoSize = false;
                model20.IsDefault = true;
                model20.canshowversion = "0,1,2,3,4,5,6,7,";
                model20.CreateTime = DateTime.Now;
                list.Add(model20);

                t_label_item_Model model21 = new t_label_item_Model();
                model21.DesignerType = DesignerElementType.FieldValue;
                model21.ProjectName = "批发价3";
                model21.DisplayName = "批发价3";
                model21.FieldName = "pfprice3";
                model21.AutoSize = false;
                model21.IsDefault = true;
                model21.canshowversion = "0,1,2,3,4,5,6,7,";
                model21.CreateTime = DateTime.Now;
                list.Add(model21);
                //20210623
                t_label_item_Model model59 = new t_label_item_Model();
                model59.DesignerType = DesignerElementType.FieldValue;
                model59.ProjectName = "批发金额";
                model59.DisplayName = "批发金额";
                model59.FieldName = "pfitemamt";
                model59.AutoSize = false;
                model59.IsDefault = true;
                model59.canshowversion = "0,1,2,3,4,5,6,7,";
                model59.CreateTime = DateTime.Now;
                list.Add(model59);

                t_label_item_Model model60 = new t_label_item_Model();
                model60.DesignerType = DesignerElementType.FieldValue;
                model60.ProjectName = "客户最后批发价";
                model60.DisplayName = "客户最后批发价";
                model60.FieldName = "customlastprice";
                model60.AutoSize = false;
                model60.IsDefault = true;
                model60.canshowversion = "0,1,2,3,4,5,6,7,";
                model60.CreateTime = DateTime.Now;
                list.Add(model60);

                t_label_item_Model model61 = new t_label_item_Model();
                model61.DesignerType = DesignerElementType.FieldValue;
                model61.ProjectName = "客户约定批发价";
                model61.DisplayName = "客户约定批发价";
                model61.FieldName = "customfirmprice";
                model61.AutoSize = false;
                model61.IsDefault = true;
                model61.canshowversion = "0,1,2,3,4,5,6,7,";
                model61.CreateTime = DateTime.Now;
                list.Add(model61);
            }

            // psprice and promotionprice are added for every store, whatever its wholesale flag.
            t_label_item_Model model22 = new t_label_item_Model();
            model22.DesignerType = DesignerElementType.FieldValue;
            model22.ProjectName = "配送价";
            model22.DisplayName = "配送价";
            model22.FieldName = "psprice";
            model22.AutoSize = false;
            model22.IsDefault = true;
            model22.canshowversion = "0,1,2,3,4,5,6,7,";
            model22.CreateTime = DateTime.Now;
            list.Add(model22);

            t_label_item_Model model23 = new t_label_item_Model();
            model23.DesignerType = DesignerElementType.FieldValue;
            model23.ProjectName = "促销价";
            model23.DisplayName = "促销价";
            model23.FieldName = "promotionprice";
            model23.AutoSize = false;
            model23.IsDefault = true;
            model23.canshowversion = "0,1,2,3,4,5,6,7,";
            model23.CreateTime = DateTime.Now;
            list.Add(model23);

            // DesignerType is Date instead of FieldValue. Five entries use it: promotionbegintime,
            // promotionendtime, productdate, prncurrenttime and validdate.
            t_label_item_Model model24 = new t_label_item_Model();
            model24.DesignerType = DesignerElementType.Date;
            model24.ProjectName = "促销起始时间";
            model24.DisplayName = "促销起始时间";
            model24.FieldName = "promotionbegintime";
            model24.AutoSize = false;
            model24.IsDefault = true;
            model24.canshowversion = "0,1,2,3,4,5,6,7,";
            model24.CreateTime = DateTime.Now;
            list.Add(model24);

            t_label_item_Model model25 = new t_label_item_Model();
            model25.DesignerType = DesignerElementType.Date;
            model25.ProjectName = "促销结束时间";
            model25.DisplayName = "促销结束时间";
            model25.FieldName = "promotionendtime";
            model25.AutoSize = false;
            model25.IsDefault = true;
            model25.canshowversion = "0,1,2,3,4,5,6,7,";
            model25.CreateTime = DateTime.Now;
            list.Add(model25);

            // One of five entries with AutoSize true, together with productcode, sourcecode,
            // validdate and the coupon code entry.
            t_label_item_Model model26 = new t_label_item_Model();
            model26.DesignerType = DesignerElementType.Date;
            model26.ProjectName = "生产日期";
            model26.DisplayName = "生产日期";
            model26.FieldName = "productdate";
            model26.AutoSize = true;
            model26.IsDefault = true;
            model26.canshowversion = "0,1,2,3,4,5,6,7,";
            model26.CreateTime = DateTime.Now;
            list.Add(model26);

            t_label_item_Model model27 = new t_label_item_Model();
            model27.DesignerType = DesignerElementType.FieldValue;
            model27.ProjectName = "产品说明";
            model27.DisplayName = "产品说明";
            model27.FieldName = "comment";
            model27.AutoSize = false;
            model27.IsDefault = true;
            model27.canshowversion = "0,1,2,3,4,5,6,7,";
            model27.CreateTime = DateTime.Now;
            list.Add(model27);

            t_label_item_Model model28 = new t_label_item_Model();
            model28.DesignerType = DesignerElementType.FieldValue;
            model28.ProjectName = "特价";
            model28.DisplayName = "特价";
            model28.FieldName = "specialPrice";
            model28.AutoSize = false;
            model28.IsDefault = true;
            model28.canshowversion = "0,1,2,3,4,5,6,7,";
            model28.CreateTime = DateTime.Now;
            list.Add(model28);

            // Limited to "3,7,", a list that no other entry uses.
            t_label_item_Model model29 = new t_label_item_Model();
            model29.DesignerType = DesignerElementType.FieldValue;
            model29.ProjectName = "生鲜价";
            model29.DisplayName = "生鲜价";
            model29.FieldName = "shengxianprice";
            model29.AutoSize = false;
            model29.IsDefault = true;
            model29.canshowversion = "3,7,";
            model29.CreateTime = DateTime.Now;
            list.Add(model29);

            // "0,1,3,4,5,6,7," lists every value except 2, and validday is the only entry with
            // this list.
            t_label_item_Model model31 = new t_label_item_Model();
            model31.DesignerType = DesignerElementType.FieldValue;
            model31.ProjectName = "有效期天数";
            model31.DisplayName = "有效期天数";
            model31.FieldName = "validday";
            model31.AutoSize = false;
            model31.IsDefault = true;
            model31.canshowversion = "0,1,3,4,5,6,7,";
            model31.CreateTime = DateTime.Now;
            list.Add(model31);

            // The eleven entries from colorcodevalue through cscodeother all use "2,4,".
            t_label_item_Model model32 = new t_label_item_Model();
            model32.DesignerType = DesignerElementType.FieldValue;
            model32.ProjectName = "色码";
            model32.DisplayName = "色码";
            model32.FieldName = "colorcodevalue";
            model32.AutoSize = false;
            model32.IsDefault = true;
            model32.canshowversion = "2,4,";
            model32.CreateTime = DateTime.Now;
            list.Add(model32);

            t_label_item_Model model33 = new t_label_item_Model();
            model33.DesignerType = DesignerElementType.FieldValue;
            model33.ProjectName = "颜色";
            model33.DisplayName = "颜色";
            model33.FieldName = "colorname";
            model33.AutoSize = false;
            model33.IsDefault = true;
            model33.canshowversion = "2,4,";
            model33.CreateTime = DateTime.Now;
            list.Add(model33);

            t_label_item_Model model34 = new t_label_item_Model();
            model34.DesignerType = DesignerElementType.FieldValue;
            model34.ProjectName = "尺码";
            model34.DisplayName = "尺码";
            model34.FieldName = "sizename";
            model34.AutoSize = false;
            model34.IsDefault = true;
            model34.canshowversion = "2,4,";
            model34.CreateTime = DateTime.Now;
            list.Add(model34);

            t_label_item_Model model35 = new t_label_item_Model();
            model35.DesignerType = DesignerElementType.FieldValue;
            model35.ProjectName = "里料";
            model35.DisplayName = "里料";
            model35.FieldName = "lining";
            model35.AutoSize = false;
            model35.IsDefault = true;
            model35.canshowversion = "2,4,";
            model35.CreateTime = DateTime.Now;
            list.Add(model35);

            t_label_item_Model model36 = new t_label_item_Model();
            model36.DesignerType = DesignerElementType.FieldValue;
            model36.ProjectName = "面料";
            model36.DisplayName = "面料";
            model36.FieldName = "fabric";
            model36.AutoSize = false;
            model36.IsDefault = true;
            model36.canshowversion = "2,4,";
            model36.CreateTime = DateTime.Now;
            list.Add(model36);

            t_label_item_Model model37 = new t_label_item_Model();
            model37.DesignerType = DesignerElementType.FieldValue;
            model37.ProjectName = "成分";
            model37.DisplayName = "成分";
            model37.FieldName = "component";
            model37.AutoSize = false;
            model37.IsDefault = true;
            model37.canshowversion = "2,4,";
            model37.CreateTime = DateTime.Now;
            list.Add(model37);

            t_label_item_Model model38 = new t_label_item_Model();
            model38.DesignerType = DesignerElementType.FieldValue;
            model38.ProjectName = "执行标准";
            model38.DisplayName = "执行标准";
            model38.FieldName = "executetag";
            model38.AutoSize = false;
            model38.IsDefault = true;
            model38.canshowversion = "2,4,";
            model38.CreateTime = DateTime.Now;
            list.Add(model38);

            t_label_item_Model model39 = new t_label_item_Model();
            model39.DesignerType = DesignerElementType.FieldValue;
            model39.ProjectName = "安全标准";
            model39.DisplayName = "安全标准";
            model39.FieldName = "safetystandards";
            model39.AutoSize = false;
            model39.IsDefault = true;
            model39.canshowversion = "2,4,";
            model39.CreateTime = DateTime.Now;
            list.Add(model39);

            t_label_item_Model model40 = new t_label_item_Model();
            model40.DesignerType = DesignerElementType.FieldValue;
            model40.ProjectName = "洗涤方式";
            model40.DisplayName = "洗涤方式";
            model40.FieldName = "washingmethod";
            model40.AutoSize = false;
            model40.IsDefault = true;
            model40.canshowversion = "2,4,";
            model40.CreateTime = DateTime.Now;
            list.Add(model40);

            t_label_item_Model model41 = new t_label_item_Model();
            model41.DesignerType = DesignerElementType.FieldValue;
            model41.ProjectName = "等级";
            model41.DisplayName = "等级";
            model41.FieldName = "qualitygrade";
            model41.AutoSize = false;
            model41.IsDefault = true;
            model41.canshowversion = "2,4,";
            model41.CreateTime = DateTime.Now;
            list.Add(model41);

            t_label_item_Model model42 = new t_label_item_Model();
            model42.DesignerType = DesignerElementType.FieldValue;
            model42.ProjectName = "色码辅助条码";
            model42.DisplayName = "色码辅助条码";
            model42.FieldName = "cscodeother";
            model42.AutoSize = false;
            model42.IsDefault = true;
            model42.canshowversion = "2,4,";
            model42.CreateTime = DateTime.Now;
            list.Add(model42);

            // shijinprice, productweight, weightspec and specprice use "0,1,3,7,", and productamt
            // further down uses the same list.
            t_label_item_Model model43 = new t_label_item_Model();
            model43.DesignerType = DesignerElementType.FieldValue;
            model43.ProjectName = "市斤价";
            model43.DisplayName = "市斤价";
            model43.FieldName = "shijinprice";
            model43.AutoSize = false;
            model43.IsDefault = true;
            model43.canshowversion = "0,1,3,7,";
            model43.CreateTime = DateTime.Now;
            list.Add(model43);

            t_label_item_Model model44 = new t_label_item_Model();
            model44.DesignerType = DesignerElementType.FieldValue;
            model44.ProjectName = "商品称重重量";
            model44.DisplayName = "商品称重重量";
            model44.FieldName = "productweight";
            model44.AutoSize = false;
            model44.IsDefault = true;
            model44.canshowversion = "0,1,3,7,";
            model44.CreateTime = DateTime.Now;
            list.Add(model44);

            t_label_item_Model model45 = new t_label_item_Model();
            model45.DesignerType = DesignerElementType.FieldValue;
            model45.ProjectName = "称重规格";
            model45.DisplayName = "称重规格";
            model45.FieldName = "weightspec";
            model45.AutoSize = false;
            model45.IsDefault = true;
            model45.canshowversion = "0,1,3,7,";
            model45.CreateTime = DateTime.Now;
            list.Add(model45);

            t_label_item_Model model46 = new t_label_item_Model();
            model46.DesignerType = DesignerElementType.FieldValue;
            model46.ProjectName = "规格单价";
            model46.DisplayName = "规格单价";
            model46.FieldName = "specprice";
            model46.AutoSize = false;
            model46.IsDefault = true;
            model46.canshowversion = "0,1,3,7,";
            model46.CreateTime = DateTime.Now;
            list.Add(model46);

            #region 餐饮8

            // The two entries before the PrnDishFlag check are added whatever that check finds,
            // and both are limited to "5,6,".
            t_label_item_Model model49 = new t_label_item_Model();
            model49.DesignerType = DesignerElementType.FieldValue;
            model49.ProjectName = "收银流水号";
            model49.DisplayName = "收银流水号";
            model49.FieldName = "prnserialno";
            model49.AutoSize = false;
            model49.IsDefault = true;
            model49.canshowversion = "5,6,";
            model49.CreateTime = DateTime.Now;
            list.Add(model49);

            // DisplayName repeats the one on the qty entry further down, while FieldName differs
            // (labelproductnums versus qty). Anything keyed on FieldName keeps them apart, but a
            // list that shows DisplayName shows the same text twice.
            t_label_item_Model model50 = new t_label_item_Model();
            model50.DesignerType = DesignerElementType.FieldValue;
            model50.ProjectName = "数量";
            model50.DisplayName = "数量";
            model50.FieldName = "labelproductnums";
            model50.AutoSize = false;
            model50.IsDefault = true;
            model50.canshowversion = "5,6,";
            model50.CreateTime = DateTime.Now;
            list.Add(model50);
            // Reads the PrnDishFlag parameter for CommBusiness.systemParam.sid, which is a
            // different source from the CommBusiness.GetSID call used for the store lookup above.
            Models.DBModels.t_bi_parameter_Model pmodel = DBBusiness.GetParameter(CommBusiness.systemParam.sid, "PrnDishFlag");
            int cloudVersion = CommBusiness.GetCloudVersion();
            // Either condition is enough to add five entries: a PrnDishFlag value of exactly "1",
            // or a cloud version of 5 or 6. For example, a missing parameter with cloud version 3
            // adds none. The string comparison means a value such as " 1" does not count.
            if ((pmodel != null && pmodel.value == "1") || cloudVersion == 5 || cloudVersion == 6)
            {
                // Inside this block canshowversion is the full list, although the two entries
                // before the check are limited to "5,6,".
                t_label_item_Model model51 = new t_label_item_Model();
                model51.DesignerType = DesignerElementType.FieldValue;
                model51.ProjectName = "实售价";
                model51.DisplayName = "实售价";
                model51.FieldName = "labelproductrrprice";
                model51.AutoSize = false;
                model51.IsDefault = true;
                model51.canshowversion = "0,1,2,3,4,5,6,7,";
                model51.CreateTime = DateTime.Now;
                list.Add(model51);

                t_label_item_Model model52 = new t_label_item_Model();
                model52.DesignerType = DesignerElementType.FieldValue;
                model52.ProjectName = "金额";
                model52.DisplayName = "金额";
                model52.FieldName = "labelproductrramt";
                model52.AutoSize = false;
                model52.IsDefault = true;
                model52.canshowversion = "0,1,2,3,4,5,6,7,";
                model52.CreateTime = DateTime.Now;
                list.Add(model52);
                //20210623
                t_label_item_Model model55 = new t_label_item_Model();
                model55.DesignerType = DesignerElementType.FieldValue;
                model55.ProjectName = "杯贴序列号";
                model55.DisplayName = "杯贴序列号";
                model55.FieldName = "prnorderno";
                model55.AutoSize = false;
                model55.IsDefault = true;
                model55.canshowversion = "0,1,2,3,4,5,6,7,";
                model55.CreateTime = DateTime.Now;
                list.Add(model55);

                t_label_item_Model model56 = new t_label_item_Model();
                model56.DesignerType = DesignerElementType.FieldValue;
                model56.ProjectName = "做法口味";
                model56.DisplayName = "做法口味";
                model56.FieldName = "prnlabelmemo";
                model56.AutoSize = false;
                model56.IsDefault = true;
                model56.canshowversion = "0,1,2,3,4,5,6,7,";
                model56.CreateTime = DateTime.Now;
                list.Add(model56);

                t_label_item_Model model57 = new t_label_item_Model();
                model57.DesignerType = DesignerElementType.FieldValue;
                model57.ProjectName = "桌台";
                model57.DisplayName = "桌台";
                model57.FieldName = "prnlabeltableno";
                model57.AutoSize = false;
                model57.IsDefault = true;
                model57.canshowversion = "0,1,2,3,4,5,6,7,";
                model57.CreateTime = DateTime.Now;
                list.Add(model57);


            }
            #endregion

            // prncurrenttime and validdate follow the conditional block, so when the block is
            // skipped they come right after labelproductnums.
            t_label_item_Model model30 = new t_label_item_Model();
            model30.DesignerType = DesignerElementType.Date;
            model30.ProjectName = "当前时间";
            model30.DisplayName = "当前时间";
            model30.FieldName = "prncurrenttime";
            model30.AutoSize = false;
            model30.IsDefault = true;
            model30.canshowversion = "0,1,2,3,4,5,6,7,";
            model30.CreateTime = DateTime.Now;
            list.Add(model30);

            t_label_item_Model model12 = new t_label_item_Model();
            model12.DesignerType = DesignerElementType.Date;
            model12.ProjectName = "有效期";
            model12.DisplayName = "有效期";
            model12.FieldName = "validdate";
            model12.AutoSize = true;
            model12.IsDefault = true;
            model12.canshowversion = "0,1,2,3,4,5,6,7,";
            model12.CreateTime = DateTime.Now;
            list.Add(model12);

            //批发和配送单字段
            t_label_item_Model model47 = new t_label_item_Model();
            // Unlike the pfprice entries, these entries are added whatever the store's wholesale
            // flag is. From pfbillno through shelves they share "0,3,7,", except qty and
            // productamt, which use "0,3,5,6,7," and "0,1,3,7,".
            model47.DesignerType = DesignerElementType.FieldValue;
            model47.ProjectName = "业务单号";
            model47.DisplayName = "业务单号";
            model47.FieldName = "pfbillno";
            model47.AutoSize = false;
            model47.IsDefault = true;
            model47.canshowversion = "0,3,7,";
            model47.CreateTime = DateTime.Now;
            list.Add(model47);

            t_label_item_Model model48 = new t_label_item_Model();
            model48.DesignerType = DesignerElementType.FieldValue;
            model48.ProjectName = "客户名称";
            model48.DisplayName = "客户名称";
            model48.FieldName = "pfcustname";
            model48.AutoSize = false;
            model48.IsDefault = true;
            model48.canshowversion = "0,3,7,";
            model48.CreateTime = DateTime.Now;
            list.Add(model48);

            t_label_item_Model model53 = new t_label_item_Model();
            model53.DesignerType = DesignerElementType.FieldValue;
            model53.ProjectName = "订货数量";
            model53.DisplayName = "订货数量";
            model53.FieldName = "pforderedqty";
            model53.AutoSize = false;
            model53.IsDefault = true;
            model53.canshowversion = "0,3,7,";
            model53.CreateTime = DateTime.Now;
            list.Add(model53);

            t_label_item_Model model54 = new t_label_item_Model();
            model54.DesignerType = DesignerElementType.FieldValue;
            model54.ProjectName = "拣货数量";
            model54.DisplayName = "拣货数量";
            model54.FieldName = "pfqty";
            model54.AutoSize = false;
            model54.IsDefault = true;
            model54.canshowversion = "0,3,7,";
            model54.CreateTime = DateTime.Now;
            list.Add(model54);

            t_label_item_Model model58 = new t_label_item_Model();
            model58.DesignerType = DesignerElementType.FieldValue;
            model58.ProjectName = "单据金额";
            model58.DisplayName = "单据金额";
            model58.FieldName = "pfamt";
            model58.AutoSize = false;
            model58.IsDefault = true;
            model58.canshowversion = "0,3,7,";
            model58.CreateTime = DateTime.Now;
            list.Add(model58);

            t_label_item_Model model62 = new t_label_item_Model();
            model62.DesignerType = DesignerElementType.FieldValue;
            model62.ProjectName = "优惠率";
            model62.DisplayName = "优惠率";
            model62.FieldName = "discounts";
            model62.AutoSize = false;
            model62.IsDefault = true;
            model62.canshowversion = "0,3,7,";
            model62.CreateTime = DateTime.Now;
            list.Add(model62);

            t_label_item_Model model67 = new t_label_item_Model();
            model67.DesignerType = DesignerElementType.FieldValue;
            model67.ProjectName = "入库数量";
            model67.DisplayName = "入库数量";
            model67.FieldName = "stockinqty";
            model67.AutoSize = false;
            model67.IsDefault = true;
            model67.canshowversion = "0,3,7,";
            model67.CreateTime = DateTime.Now;
            list.Add(model67);

            t_label_item_Model model68 = new t_label_item_Model();
            model68.DesignerType = DesignerElementType.FieldValue;
            model68.ProjectName = "要货门店";
            model68.DisplayName = "要货门店";
            model68.FieldName = "shopallotstore";
            model68.AutoSize = false;
            model68.IsDefault = true;
            model68.canshowversion = "0,3,7,";
            model68.CreateTime = DateTime.Now;
            list.Add(model68);

            t_label_item_Model model69 = new t_label_item_Model();
            model69.DesignerType = DesignerElementType.FieldValue;
            model69.ProjectName = "要货数量";
            model69.DisplayName = "要货数量";
            model69.FieldName = "shopallotorderqty";
            model69.AutoSize = false;
            model69.IsDefault = true;
            model69.canshowversion = "0,3,7,";
            model69.CreateTime = DateTime.Now;
            list.Add(model69);

            t_label_item_Model model70 = new t_label_item_Model();
            model70.DesignerType = DesignerElementType.FieldValue;
            model70.ProjectName = "要货分拣数量";
            model70.DisplayName = "要货分拣数量";
            model70.FieldName = "shopallotqty";
            model70.AutoSize = false;
            model70.IsDefault = true;
            model70.canshowversion = "0,3,7,";
            model70.CreateTime = DateTime.Now;
            list.Add(model70);

            t_label_item_Model model63 = new t_label_item_Model();
            model63.DesignerType = DesignerElementType.FieldValue;
            model63.ProjectName = "批次号";
            model63.DisplayName = "批次号";
            model63.FieldName = "batchno";
            model63.AutoSize = false;
            model63.IsDefault = true;
            model63.canshowversion = "0,3,7,";
            model63.CreateTime = DateTime.Now;
            list.Add(model63);

            // qty is the only entry whose list is "0,3,5,6,7,".
            t_label_item_Model model64 = new t_label_item_Model();
            model64.DesignerType = DesignerElementType.FieldValue;
            model64.ProjectName = "数量";
            model64.DisplayName = "数量";
            model64.FieldName = "qty";
            model64.AutoSize = false;
            model64.IsDefault = true;
            model64.canshowversion = "0,3,5,6,7,";
            model64.CreateTime = DateTime.Now;
            list.Add(model64);

            t_label_item_Model model65 = new t_label_item_Model();
            model65.DesignerType = DesignerElementType.FieldValue;
            model65.ProjectName = "商品金额";
            model65.DisplayName = "商品金额";
            model65.FieldName = "productamt";
            model65.AutoSize = false;
            model65.IsDefault = true;
            model65.canshowversion = "0,1,3,7,";
            model65.CreateTime = DateTime.Now;
            list.Add(model65);

            t_label_item_Model model66 = new t_label_item_Model();
            model66.DesignerType = DesignerElementType.FieldValue;
            model66.ProjectName = "货架";
            model66.DisplayName = "货架";
            model66.FieldName = "shelves";
            model66.AutoSize = false;
            model66.IsDefault = true;
            model66.canshowversion = "0,3,7,";
            model66.CreateTime = DateTime.Now;
            list.Add(model66);


            // FieldName "createtime" names a data field for the label. It is separate from the
            // entry's own CreateTime property set below.
            t_label_item_Model model71 = new t_label_item_Model();
            model71.DesignerType = DesignerElementType.FieldValue;
            model71.ProjectName = "建档时间";
            model71.DisplayName = "建档时间";
            model71.FieldName = "createtime";
            model71.AutoSize = false;
            model71.IsDefault = true;
            model71.canshowversion = "0,1,2,3,4,5,6,7,";
            model71.CreateTime = DateTime.Now;
            list.Add(model71);

            t_label_item_Model model72 = new t_label_item_Model();
            model72.DesignerType = DesignerElementType.FieldValue;
            model72.ProjectName = "备注";
            model72.DisplayName = "备注";
            model72.FieldName = "remark";
            model72.AutoSize = false;
            model72.IsDefault = true;
            model72.canshowversion = "0,1,2,3,4,5,6,7,";
            model72.CreateTime = DateTime.Now;
            list.Add(model72);

            // GetLQHXParmFlag must return exactly "1". Any other value, including null, skips the
            // three coupon entries.
            if (CommBusiness.GetLQHXParmFlag() == "1")
            {
                //券属性
                t_label_item_Model model73 = new t_label_item_Model();
                model73.DesignerType = DesignerElementType.FieldValue;
                model73.ProjectName = "券号";
                model73.DisplayName = "券号";
                // Reuses FieldName productcode from the first entry. When this block runs, the
                // list holds two entries with that FieldName, both BarCode with AutoSize true,
                // told apart only by their display text.
                model73.FieldName = "productcode";
                model73.PresentType = DesignerElementPresentType.BarCode;
                model73.AutoSize = true;
                model73.IsDefault = true;
                model73.canshowversion = "0,1,2,3,4,5,6,7,";
                model73.CreateTime = DateTime.Now;
                list.Add(model73);

                t_label_item_Model model74 = new t_label_item_Model();
                model74.DesignerType = DesignerElementType.FieldValue;
                model74.ProjectName = "券名称";
                model74.DisplayName = "券名称";
                model74.FieldName = "fname";
                model74.AutoSize = false;
                model74.IsDefault = true;
                model74.canshowversion = "0,1,2,3,4,5,6,7,";
                model74.CreateTime = DateTime.Now;
                list.Add(model74);

                t_label_item_Model model75 = new t_label_item_Model();
                model75.DesignerType = DesignerElementType.FieldValue;
                model75.ProjectName = "验证码";
                model75.DisplayName = "验证码";
                model75.FieldName = "secret";
                model75.AutoSize = false;
                model75.IsDefault = true;
                model75.canshowversion = "0,1,2,3,4,5,6,7,";
                model75.CreateTime = DateTime.Now;
                list.Add(model75);

            }

            // TransverseLine and VerticalLine come after every conditional block, so they are the
            // last two entries of every list returned.
            t_label_item_Model model76 = new t_label_item_Model();
            model76.DesignerType = DesignerElementType.FieldValue;
            model76.ProjectName = "横线";
            model76.DisplayName = "横线";
            model76.FieldName = "TransverseLine";
            model76.AutoSize = false;
            model76.IsDefault = true;
            model76.canshowversion = "0,1,2,3,4,5,6,7,";
            model76.CreateTime = DateTime.Now;
            list.Add(model76);

            t_label_item_Model model77 = new t_label_item_Model();
            model77.DesignerType = DesignerElementType.FieldValue;
            model77.ProjectName = "竖线";
            model77.DisplayName = "竖线";
            model77.FieldName = "VerticalLine";
            model77.AutoSize = false;
            model77.IsDefault = true;
            model77.canshowversion = "0,1,2,3,4,5,6,7,";
            model77.CreateTime = DateTime.Now;
            list.Add(model77);

            // The caller receives a new list each time and nothing is cached, so changes to the
            // store, the parameter or the flags take effect on the next call.
            return list;
        }

        /// <summary>
        /// Returns the largest id in t_label_item as converted by execSqlInt. There is no try/catch
        /// here, so a database error reaches the caller instead of being logged as in the other
        /// database methods.
        /// </summary>
        public int GetMaxId()
        {
            return SeviceLayer.DbService.DbHelper.execSqlInt("select max(id) from t_label_item ");
        }
    }
}
