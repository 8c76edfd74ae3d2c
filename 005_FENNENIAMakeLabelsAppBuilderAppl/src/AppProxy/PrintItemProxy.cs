/*
 * Reads and writes the detail lines of a label print set stored in SQLite, and supplies the grid
 * layouts for the label screens. Queries build a SQL string in GetSQL or GetItemSQL, whose filter
 * helpers add named parameters and a WHERE clause; the string is run through ComEntityBase.Select
 * and the rows are mapped into PrintSetDetailData. Both queries left-join the promotion rows that
 * match the current date, time and weekday to fill special prices. Writes open a SQLite
 * transaction, build rows through CreateSetDetailRow and commit. Errors are returned in ErrMessage
 * rather than thrown, except in Select(long), which returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using Microsoft.Common;
using System.Data;
using System.Windows.Forms;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using Microsoft.WinControls.AppFace.Environment;
using WinModules;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.AppFace;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using FENNENIA.MakeLabels.AppBuilder.Services;
using System.Data.Common;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy
{
	/// <summary>
	/// Each query method opens its own connection and disposes it in a finally block, so no
	/// connection is held between calls.
	/// </summary>
	public class PrintItemProxy : PrintItemProxyBase
	{
        /// <summary>
        /// Fills seven grid layouts into one result: the label and search lists are picked by style
        /// type, and the others come from dedicated PresentHelper methods.
        /// </summary>
        public override SQLResult<PrintItemPresentData> GetPresent()
        {
            SQLResult<PrintItemPresentData> res = new SQLResult<PrintItemPresentData>();
            res.Data = new PrintItemPresentData();
            //商品选择列表
            res.Data.PrintListPresent = PresentHelper.GetGridPresent(LabelBuilderGridStyleType.LABEL_LIST);

            //检索结果列表
            res.Data.SearchingPresent = PresentHelper.GetGridPresent(LabelBuilderGridStyleType.SEARCHING_LIST);
            //选择商品列表
            res.Data.SelectProductPresent = PresentHelper.GetDataSelectProductGridViewColumn();
            //单据导入列表
            res.Data.DocumentsimportPresent = PresentHelper.GetDocumentsImportGridViewColumn();
            //促销导入列表
            res.Data.PromotionExpiredProductPresent = PresentHelper.GetPromotionExpiredProductGridViewColumn();
            //自动按单生单
            res.Data.ImportMasterPresent = PresentHelper.GetImportMasterGridViewColumn();
            res.Data.ImportMasterDetailsPresent = PresentHelper.GetImportMasterDetailsGridViewColumn();

            return res;
        }

        /// <summary>
        /// Passed as the column mapping when set-detail rows are converted to PrintSetDetailData;
        /// nothing in this class reassigns it, so the conversion always receives an empty mapping.
        /// </summary>
        private string m_setMapping = "";

        /// <summary>
        /// 得到明细列表
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        public override SQLResult<List<object>> Select(PrintItemQuery _para)
        {
            SQLResult<List<object>> res = new SQLResult<List<object>>();

            // One connection serves the whole call and is disposed in finally, whether the query
            // succeeds or fails.
            DbConnection conn = SystemConnection.GetSQLiteConnectionSQL();
          
            try
            {
                // The query object is created without setting any fields, so GetFilter adds only
                // the conditions that its default values allow.
                PrintSetDetailQuery paraSetDetailQuery = new PrintSetDetailQuery();

                SQLStatementData sqlSetDetail = GetSQL(paraSetDetailQuery, conn);

                // The table returned by ComEntityBase.Select is mapped to PrintSetDetailData and
                // then converted to List<object>, the shape the base signature returns.
                List<PrintSetDetailData> list = Table.ConvertTableToList<PrintSetDetailData>(
                    ComEntityBase.Select(sqlSetDetail.SQL, sqlSetDetail.Parameters, conn, false).Table,
                    this.m_setMapping);
                res.Data = Entity.ConvertObjectToList<object>(list);

                return res;
            }
            catch (Exception err)
            {
                // On failure Data stays unset and the message carries a fixed prefix before the
                // exception text.
                res.ErrMessage = "error from SetDetailDao.Select():" + err.Message;
                return res;
            }
            finally
            {
                conn.Dispose();
            }
        }

        /// <summary>
        /// 根据查询文本得到数据
        /// </summary>
        /// <param name="_para"></param>
        /// <returns></returns>
        public override SQLResult<List<object>> SelectBySearchText(PrintItemQuery _para)
        {

            SQLResult<List<object>> result = new SQLResult<List<object>>();
            DbConnection conn = SystemConnection.GetSQLiteConnectionSQL();
         
            try
            {
                // If the login TenantId is 0 or less, GetItemFilter adds no tenant condition and
                // the search covers every tenant's items.
                PrintSetDetailQuery paraSetDetailQuery = new PrintSetDetailQuery()
                {
                    //单据导入和促销 商品查询需要根据商品的租户id
                    TenantId = AppCache.LoginData.TenantId,
                    SearchText = _para.SearchText 
                };
                SQLStatementData sqlItem = GetItemSQL(paraSetDetailQuery, conn);
                List<PrintSetDetailData> list = Table.ConvertTableToList<PrintSetDetailData>(
                   ComEntityBase.Select(sqlItem.SQL, sqlItem.Parameters, conn, false).Table,
                   this.m_itemMapping);
                result.Data = Entity.ConvertObjectToList<object>(list);

                return result;
            }
            catch (Exception err)
            {
                result.ErrMessage = "error from ItemData.Select():" + err.Message;
                return result;
            }
            finally
            {
                conn.Dispose();
            }
        }

        /// <summary>
        /// 查询此标价单的明细
        /// </summary>
        /// <param name="setId"></param>
        public List<PrintSetDetailData> Select(long setId)
        {
            SysParam.CurrentSetId = setId;
            List<PrintSetDetailData> setDetailList = new List<PrintSetDetailData>();
            DbConnection conn = SystemConnection.GetSQLiteConnectionSQL();
            try
            {
                // GetFilter adds a set condition only when SetId is above 0, so a setId of 0
                // returns the details of every set.
                PrintSetDetailQuery query = new PrintSetDetailQuery()
                {
                    SetId = setId,
                    TenantId = AppCache.LoginData.TenantId,
                };
                SQLStatementData sql = GetSQL(query, conn);
                setDetailList = Table.ConvertTableToList<PrintSetDetailData>(
                    ComEntityBase.Select(sql.SQL, sql.Parameters, conn, false).Table,
                    this.m_setMapping);

                // Each loaded row goes through PirntSetDetailService.ProcessData, the same step
                // that Insert runs before saving.
                foreach (PrintSetDetailData item in setDetailList)
                {
                    PirntSetDetailService.ProcessData(item);
                }

                return setDetailList;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                conn.Dispose();
            }
        }

        #region 保存


        /// <summary>
        /// Replaces the given items within their set: rows of the same SetId whose ItemCode is in
        /// the list are deleted, then the whole list is written as new rows, all in one
        /// transaction. Null entries are dropped first, and an empty list returns at once with that
        /// empty list as Data.
        /// </summary>
        public override SQLResult<object> Insert(object _list, object _importOptions, ImportSourceData _sourceData)
        {
            SQLResult<object> res = new SQLResult<object>();
            List<PrintSetDetailData> list = Entity.ConvertObjectToList<PrintSetDetailData>(_list);
            list = list.Where(s => s != null).ToList();
            if (list.Count == 0)
            {
                res.Data = list;
                return res;
            }

            // The transaction opens only after the empty check, so an empty input never reaches
            // the database.
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL();
            try
            {
                foreach (PrintSetDetailData detail in list)
                {
                    PirntSetDetailService.ProcessData(detail);
                }

                // The delete uses the SetId of the first detail only, so every detail is expected
                // to belong to that set; rows under other SetIds are not cleared.
                long setId = list[0].SetId;
                // GetIDS builds the comma-separated ItemCode values that go into the IN clause
                // below.
                string iDS = Entity.GetIDS<PrintSetDetailData>(list, "ItemCode",true);
                string strWhere = string.Format("SetId={0} and ItemCode in({1})", setId, iDS);


                // Deleting first means an item added again replaces its earlier row instead of
                // appearing twice in the set.
                ComEntityBase.Delete("PrintSetDetails", strWhere, trans);

                // No fields are excluded, so every column is filled, and _sourceData decides the
                // ImportType of each row.
                ComEntityBase.SaveTable(CreateSetDetailTable(list, "", null, trans, _sourceData), trans);

                trans.Commit();

                // On success Data stays unset; only the empty-list path fills it.
                return res;
            }
            catch (Exception err)
            {
                res.ErrMessage = err.Message;
                return res;
            }
            finally
            {
                trans.Dispose();
            }
            
        }

        /// <summary>
        /// Updates each detail row in place, matched by SetId and Id, and limits the written fields
        /// to those named in udfields.
        /// </summary>
        public override SQLResult<object> Update(object _detail)
        {
            SQLResult<object> res = new SQLResult<object>();
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL(); 
            // A null argument and an empty conversion give different messages (#1 and #2), so the
            // two cases can be told apart.
            if (_detail == null)
            {
                res.ErrMessage = "#1没有对应的明细数据";
                return res;
            }
            else
            {
                List<PrintSetDetailData> details = Entity.ConvertObjectToList<PrintSetDetailData>(_detail);
                if (details == null || details.Count <= 0)
                {
                    res.ErrMessage = "#2没有对应的明细数据";
                    return res;
                }
                else
                {
                    try
                    {
                        string strWhere = string.Empty;
                        string udfields = "TenantId,BranchId,SetId,ItemId,ItemCode,Multcode,ItemName,Producer,Specification,UnitName,SalePrice,WeighSalePrice,SpecialPrice,WeighSpecialPrice,SpecialBeginDate,SpecialEndDate,VipPrice,VipSpecialPrice,VipSpecialBeginDate,VipSpecialEndDate,BrandName,SelfCode,Level,ValidityDays,MeasureFlag,Checked,Size,Color";
                        string[] udList = udfields.Split(',');
                        DataTable schema = ComEntityBase.CreateRow("PrintSetDetails", "", null, trans).Table;
                        // The PrintSetDetails schema is read at run time, and every column not in
                        // udfields, compared without regard to case, joins the exclusion list;
                        // PrintCount and ImportType are not in udfields, so they are excluded
                        // whenever the table has them.
                        string exfields = string.Join(",", schema.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(n => !udList.Contains(n, StringComparer.OrdinalIgnoreCase)).ToArray());

                        foreach (PrintSetDetailData item in details)
                        {
                            // Each row is matched by its own SetId and Id, so details from several
                            // sets can be updated in one call.
                            strWhere = string.Format("SetId={0} and Id='{1}'", item.SetId, item.Id);

                            // No table is passed, so CreateSetDetailRow makes a fresh schema row
                            // for each detail, and the exclusions apply to that row alone.
                            ComEntityBase.Update(CreateSetDetailRow(item, exfields, null, trans, null), strWhere, trans);
                        }

                        trans.Commit();
                        res.ErrMessage = string.Empty;
                        // On success Data returns the converted list that was passed in.
                        res.Data = details;
                        return res;
                    }
                    catch (Exception err)
                    {
                        res.ErrMessage = "update PrintDetail error：" + err.Message;
                        return res;
                    }
                    finally {
                        // finally runs after both return paths and only disposes the transaction,
                        // so the error text set in catch is kept.
                        trans.Dispose();
                    }
                }
            }            
        }

        /// <summary>
        /// Removes checked items from the set held in the query's OwnerData; _values is a
        /// comma-separated list of item codes, and an empty one is refused before any transaction
        /// opens.
        /// </summary>
        public override SQLResult<object> Delete(object _data,String _values)
        {
            SQLResult<object> res = new SQLResult<object>();
            if(String.IsNullOrEmpty(_values))
            {
                res.ErrMessage = "请先勾选数据！";
                return res;
            }
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL();
            try
            {
                PrintItemQuery items = _data as PrintItemQuery;
                // Both casts use as, so a _data that is not a PrintItemQuery, or an OwnerData that
                // is not a PrintSetData, ends in a null reference that the catch turns into an
                // error message.
                PrintSetData setData = items.OwnerData as PrintSetData;
                long setId = setData.SetId;
                // Each code is quoted for SQL: single quotes are doubled, then every comma becomes
                // ',' so that A,B becomes 'A','B' and O'K becomes 'O''K'.
                String codes = "'"+_values.Replace("'", "''").Replace(",","','" )+ "'";
                String where = string.Format("setId='{0}' and itemCode in({1})", setId, codes);
                ComEntityBase.Delete("PrintSetDetails", where, trans);

                trans.Commit();
                return res;
            }
            catch (Exception err)
            {
                // The rollback runs before the message is set, so a failed delete leaves the set's
                // rows as they were.
                trans.Rollback();
                res.ErrMessage = "error from PrintItemProxy.Delete()" + err.Message;
                return res;
            }
            finally
            {
                trans.Dispose();
            }
        }
        #endregion
		#region 查询标价单明细
        /// <summary>
        /// 查询标价单明细列表的SQL语句
        /// </summary>
        /// <returns>续写的SQL语句</returns>
        private SQLStatementData GetSQL(PrintSetDetailQuery _setDetailQuery, DbConnection _conn)
        {

            SQLFilterData sqlFilter = this.GetFilter(_setDetailQuery, _conn);
            // Now is read once, so the date, time and weekday in the promotion join all come from
            // the same moment: 09:05 becomes the number 905, and the weekday mask is 1 <<
            // DayOfWeek, from 1 for Sunday up to 64 for Saturday, ANDed with the Week column.
            DateTime now = DateTime.Now;

            // For ImportType '0' the special price and dates come from the live promotion, with
            // 0.00 when there is none; any other ImportType keeps the values stored in
            // PrintSetDetails. For MeasureFlag 'Z' the weigh special price is half the promotion
            // price, so 10.00 becomes 5.00. max(id) with GROUP BY ItemId keeps one promotion row
            // per item, so the join adds no extra detail rows.
            string strSQL = string.Format(
            @"
                               select c.Name as Color,d.Name as Size, b.ShortName as ItemShortName,
                                b.Code as ItemCode, 
                                b.name as ItemName, 
                                b.Producer, 
                                b.Specification, 
                                b.UnitName,
                                b.SalePrice,
                                b.MeasureFlag,
                                b.VipPrice,
                                f.Name as BrandName,
                                b.SelfCode,
                                b.Level,
                                b.ValidityDays,
                                b.Mnemonic,
                                cast(case when ImportType='0' then (case when e.SpecialPrice is null then 0.00 else e.SpecialPrice end) else PrintSetDetails.SpecialPrice end as double) as SpecialPrice,
                                cast(case when ImportType='0' then (case when e.SpecialPrice is null then 0.00 else (case when b.MeasureFlag == 'Z' then e.SpecialPrice/2.0 else e.SpecialPrice end) end) else PrintSetDetails.WeighSpecialPrice end as double) as WeighSpecialPrice,
                                case when ImportType='0' then (case when e.BeginDate is null then null else e.BeginDate end) else PrintSetDetails.SpecialBeginDate end as SpecialBeginDate,
                                case when ImportType='0' then (case when e.EndDate is null then null else e.EndDate end) else PrintSetDetails.SpecialEndDate end as SpecialEndDate, 
                                g.Code as VendorCode, 
                                PrintSetDetails.* 
                                from PrintSetDetails
                                inner join items b on PrintSetDetails.tenantId=b.tenantId and PrintSetDetails.ItemId=b.Id 
                                left join ItemColors c on b.ItemColorId = c.Id 
                                left join ItemSizes d on b.ItemSizeId = d.Id  
                                left join Brands f on b.BrandId = f.Id 
                                left join Vendors g on b.VendorId = g.Id 
                                left join(  SELECT max(id) MaxId, ItemId, SpecialPrice, MemberCategoryId, BeginDate, EndDate 
                                             FROM PromotionWorkings 
                                             WHERE ModeType = 20 
                                                   and MemberCategoryId = -1 
                                                   AND (date('{0}') between BeginDate and EndDate)
                                                   AND ('{1}' between BeginTime and EndTime)
                                                   AND (({2} & [Week]) != 0)                                                   
                                             GROUP BY ItemId) e                                              
                                     ON b.Id = e.ItemId", now.ToString("yyyy-MM-dd"), Convert.ToInt16(now.ToString("HHmm")), (byte)(1 << (((int)now.DayOfWeek))));

            // The conditions are appended after the whole join, so they can name columns from
            // PrintSetDetails and from the joined tables.
            if (sqlFilter != null && !String.IsNullOrEmpty(sqlFilter.Where))
            {
                strSQL += " WHERE " + sqlFilter.Where;
            }

            strSQL += " Order By PrintSetDetails.TenantId,PrintSetDetails.SetId";

            SQLStatementData sqlStatement = new SQLStatementData();
            sqlStatement.SQL = strSQL;
            // Parameters are copied only when a filter exists, and GetFilter returns null only for
            // a null query.
            if (sqlFilter != null)
            {
                sqlStatement.Parameters = sqlFilter.Parameters;
            }
            return sqlStatement;
        }

        /// <summary>
        /// Adds a named parameter and an AND condition for each criterion: BranchId and SetId count
        /// only when they are above 0, and search text only when it is non-empty.
        /// </summary>
        private SQLFilterData GetFilter(PrintSetDetailQuery _setDetailQuery, DbConnection _conn)
        {
            if (_setDetailQuery == null)
            {
                return null;
            }

            SQLFilterData sqlFilter = new SQLFilterData();
            StringBuilder sbWhere = new StringBuilder();
            if (_setDetailQuery.BranchId > 0)
            {
                sqlFilter.Parameters.Add(new SQLiteParameter("@BranchId", _setDetailQuery.BranchId));
                sbWhere.Append(" and PrintSetDetails.BranchId = @BranchId ");
            }

            if (_setDetailQuery.SetId > 0)
            {
                sqlFilter.Parameters.Add(new SQLiteParameter("@SetId", _setDetailQuery.SetId));
                sbWhere.Append(" and PrintSetDetails.SetId = @SetId ");
            }

            if (!String.IsNullOrEmpty(_setDetailQuery.SearchText))
            {
                sqlFilter.Parameters.Add(new SQLiteParameter("@SearchText", _setDetailQuery.SearchText));
                // Unlike GetItemFilter, this binds the text without % wildcards, so LIKE matches
                // the whole value unless the caller supplies them.
                sbWhere.Append(" and (ItemName like @SearchText or ItemCode like @SearchText or SelfCode like @SearchText or Multcode like @SearchText) ");
            }


            string strWhere = sbWhere.ToString();
            // Every condition begins with " and", so dropping the first four characters removes
            // only the leading one, turning " and A and B" into " A and B"; with no conditions
            // Where stays empty and GetSQL adds no WHERE.
            if (strWhere != "") strWhere = strWhere.Substring(4);
            sqlFilter.Where = strWhere;

            return sqlFilter;
        }
        #endregion
        #region 搜索条件
        /// <summary>
        /// Set once when the class is first used. m_itemSQL_search compares promotions against
        /// this moment; GetSQL and GetItemSQL use the current time of each call.
        /// </summary>
        private static DateTime dtNow = System.DateTime.Now;
        /// <summary>
        /// Item search template: items with their brand, category, vendor, extra codes and matching
        /// promotion, each marked Checked '1' with a print count of 1; {0}, {1} and {2} take the
        /// date, time and weekday mask built the same way as in GetSQL.
        /// </summary>
        private const string m_itemSQL_format =
        @"select 
                                        Items.BrandId,
                                        Brands.Name as BrandName,
                                        Items.CategoryId as CategoryId,
                                        Categories.Name as CategoryName,
                                        Items.Id as ItemId,
                                        Items.Name as ItemName,
                                        Items.ShortName as ItemShortName,
                                        Items.Code as ItemCode,
                                        Items.Code as BarCode,
                                        Items.Mnemonic as Mnemonic,
                                        Items.MeasureFlag,  
                                        Items.SalePrice, 
                                        Items.VipPrice, 
                                        Items.UnitName,
                                        Items.Specification,
                                        Items.ValidityDays,
                                        Items.SelfCode,
                                        Items.Level,
                                        Items.Producer,
                                        '1' as Checked,
                                        1 as PrintCount,
                                        case when e.SpecialPrice is null then 0.00 else e.SpecialPrice end as SpecialPrice,
                                        case when e.SpecialPrice is null then 0.00 else (case when Items.MeasureFlag == 'Z' then e.SpecialPrice/2.0 else e.SpecialPrice end) end as WeighSpecialPrice,
                                        case when e.BeginDate is null then null else e.BeginDate end as SpecialBeginDate,
                                        case when e.EndDate is null then null else e.EndDate end as SpecialEndDate,
                                        d.Code as VendorCode
                                     from Items
                                     left join Brands on Items.BrandId = Brands.Id
                                     left join Categories on Items.CategoryId = Categories.Id
                                     left join ItemMultcodes b on Items.Id=b.ItemId 
                                     left join Vendors d on Items.VendorId = d.Id
                                     left join ( SELECT max(id) MaxId, ItemId, SpecialPrice, MemberCategoryId, BeginDate, EndDate
                                            FROM PromotionWorkings 
                                            WHERE ModeType = 20 
                                                  and MemberCategoryId = -1
                                                  AND (date('{0}') between BeginDate and EndDate)
                                                  AND('{1}' between BeginTime and EndTime)
                                                  AND(({2} & [Week]) != 0)
                                            GROUP BY ItemId ) e 
                                     ON Items.Id = e.ItemId ";
        /// <summary>
        /// Static initializers run in textual order, so dtNow is already set when this line runs;
        /// moving this field above dtNow would format DateTime.MinValue instead.
        /// </summary>
        public static string m_itemSQL_search = string.Format(m_itemSQL_format, dtNow.ToString("yyyy-MM-dd"), Convert.ToInt16(dtNow.ToString("HHmm")), (byte)(1 << (((int)dtNow.DayOfWeek))));
        /// <summary>
        /// The mapping used when item search rows are converted; nothing in this class reassigns
        /// it.
        /// </summary>
        private string m_itemMapping = "";
        #endregion
        #region 查询itemSQL
        /// <summary>
        /// Formats the item template with the current date, time and weekday, appends the filter,
        /// orders by name and keeps the first 20 rows before removing duplicates.
        /// </summary>
        private SQLStatementData GetItemSQL(PrintSetDetailQuery _setDetailQuery, DbConnection _conn)
        {

            DateTime now = DateTime.Now;
            string strSQL = string.Format(PrintItemProxy.m_itemSQL_format, now.ToString("yyyy-MM-dd"), Convert.ToInt16(now.ToString("HHmm")), (byte)(1 << (((int)now.DayOfWeek))));
            SQLFilterData sqlFilter = this.GetItemFilter(_setDetailQuery, _conn);
            if (sqlFilter != null && !String.IsNullOrEmpty(sqlFilter.Where))
            {
                strSQL += " WHERE " + sqlFilter.Where;
            }
            strSQL += " Order By ItemName Limit 20";
            // Order By and Limit sit inside the derived table t, so the 20-row cap applies first;
            // the outer select distinct then collapses rows repeated by the ItemMultcodes join,
            // whose columns are not selected.
            strSQL = "select distinct * from (" + strSQL + " ) t ";
            SQLStatementData sqlStatement = new SQLStatementData();
            sqlStatement.SQL = strSQL;
            if (sqlFilter != null)
            {
                sqlStatement.Parameters = sqlFilter.Parameters;
            }
            return sqlStatement;
        }

        /// <summary>
        /// Always excludes items with Status 3, then adds tenant and text conditions when they are
        /// given; the status condition is always present, so the WHERE clause is never empty.
        /// </summary>
        private SQLFilterData GetItemFilter(PrintSetDetailQuery _setDetailQuery, DbConnection _conn)
        {
            if (_setDetailQuery == null)
            {
                return null;
            }

            SQLFilterData sqlFilter = new SQLFilterData();
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" and Items.Status != 3 ");

            if (_setDetailQuery.TenantId > 0)
            {
                sqlFilter.Parameters.Add(new SQLiteParameter("@TenantId", _setDetailQuery.TenantId));
                sbWhere.Append(" and Items.TenantId = @TenantId ");
            }

            if (!String.IsNullOrEmpty(_setDetailQuery.SearchText))
            {
                // The text is wrapped in %, so milk matches any name, code, self code, mnemonic or
                // extra code that contains it.
                sqlFilter.Parameters.Add(new SQLiteParameter("@SearchText", "%" + _setDetailQuery.SearchText + "%"));
                sbWhere.Append(" and (Items.Name like @SearchText or Items.Code like @SearchText or Items.SelfCode like @SearchText or Items.Mnemonic like @SearchText                        or b.Code like @SearchText) ");
            }


            string strWhere = sbWhere.ToString();
            // Same trimming as in GetFilter: the leading " and" of the first condition is dropped.
            if (strWhere != "") strWhere = strWhere.Substring(4);
            sqlFilter.Where = strWhere;

            return sqlFilter;
        }
        #endregion
        #region 数据库操作

        /// <summary>
        /// 创建一个临时表，用于保存时使用
        /// </summary>
        /// <param name="_setDetailList">新要保存的明细集合</param>
        /// <param name="_exFields">要排除的字段：,号分隔</param>
        /// <param name="_conn">连接对象</param>
        /// <param name="_trans">事务</param>
        private DataTable CreateSetDetailTable(List<PrintSetDetailData> _setDetailList, string _exFields, DbConnection _conn, DbTransaction _trans, ImportSourceData _sourceData)
        {
            DataTable dt = ComEntityBase.CreateRow("PrintSetDetails", "", _conn, _trans).Table;
            foreach (PrintSetDetailData item in _setDetailList)
            {
                // Passing dt makes CreateSetDetailRow call dt.NewRow(), and DataTable.Rows.Add
                // accepts only rows that belong to that table.
                DataRow row = CreateSetDetailRow(item, _exFields, _conn, _trans, dt, _sourceData);
                dt.Rows.Add(row);
            }
            return dt;
        }
        #endregion
		/// <summary>
		/// 去掉_exFields中的字段，然后赋值操作
		/// </summary>
		/// <param name="_setDetailData"></param>
		/// <param name="_exFields"></param>
		/// <param name="_conn"></param>
		/// <param name="_trans"></param>
		/// <returns></returns>
		private DataRow CreateSetDetailRow(PrintSetDetailData _setDetailData, string _exFields, DbConnection _conn, DbTransaction _trans, DataTable _dt, ImportSourceData _sourceData=null)
		{
			DataRow row = _dt==null?ComEntityBase.CreateRow("PrintSetDetails", "", _conn, _trans):_dt.NewRow();

			// Columns are removed from the row's whole table, so when _dt is shared the exclusion
			// affects every row built on it.
			Table.RemoveColumns(row.Table, _exFields);
			Table.SetValue(row, "TenantId", AppCache.LoginData.TenantId);
			Table.SetValue(row, "BranchId", AppCache.LoginData.BranchId);
            Table.SetValue(row, "SetId", _setDetailData.SetId);
			Table.SetValue(row, "ItemId", _setDetailData.ItemId);
            Table.SetValue(row, "PrintCount", _setDetailData.PrintCount);
            // A null ItemCode is stored as an empty string, which matters because Insert's delete
            // matches rows by ItemCode.
            Table.SetValue(row, "ItemCode", _setDetailData.ItemCode ?? "");
            Table.SetValue(row, "Multcode", _setDetailData.Multcode);
			Table.SetValue(row, "ItemName", _setDetailData.ItemName);
			Table.SetValue(row, "Producer", _setDetailData.Producer);
			Table.SetValue(row, "Specification", _setDetailData.Specification);
			Table.SetValue(row, "UnitName", _setDetailData.UnitName);
			Table.SetValue(row, "SalePrice", _setDetailData.SalePrice);
            Table.SetValue(row, "WeighSalePrice", _setDetailData.WeighSalePrice);
			Table.SetValue(row, "SpecialPrice", _setDetailData.SpecialPrice);
			Table.SetValue(row, "WeighSpecialPrice", _setDetailData.WeighSpecialPrice);
			Table.SetValue(row, "SpecialBeginDate", _setDetailData.SpecialBeginDate);
			Table.SetValue(row, "SpecialEndDate", _setDetailData.SpecialEndDate);
			Table.SetValue(row, "VipPrice", _setDetailData.VipPrice);
			Table.SetValue(row, "VipSpecialPrice", _setDetailData.VipSpecialPrice);
			Table.SetValue(row, "VipSpecialBeginDate", _setDetailData.VipSpecialBeginDate);
			Table.SetValue(row, "VipSpecialEndDate", _setDetailData.VipSpecialEndDate);
			Table.SetValue(row, "BrandName", _setDetailData.BrandName);
			Table.SetValue(row, "SelfCode", _setDetailData.SelfCode);
			Table.SetValue(row, "Level", _setDetailData.Level);
			Table.SetValue(row, "ValidityDays", _setDetailData.ValidityDays);
			Table.SetValue(row, "MeasureFlag", _setDetailData.MeasureFlag);
			// ImportType is "1" only when a source is given and its Group is "order"; no source,
			// or any other group, gives "0", and GetSQL then shows live promotion prices instead
			// of the stored ones.
			Table.SetValue(row, "ImportType", _sourceData == null ? "0" : (_sourceData.Group == "order" ? "1" : "0"));
			return row;
		}

    }
}
