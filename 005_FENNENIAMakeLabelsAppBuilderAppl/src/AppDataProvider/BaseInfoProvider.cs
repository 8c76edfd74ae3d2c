/*
 * Reads brand rows and active category rows from a SQLite connection into typed lists, and builds
 * a fixed list of item records. Each public Select method opens its own connection and asks a
 * private Get...SQL builder for statement text and parameters. It runs that statement through
 * ComEntityBase.Select and converts the resulting table using a column-mapping string. The
 * connection is disposed in finally whether the query succeeds or throws. The builders append an
 * optional WHERE from a filter helper, then a fixed ORDER BY.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using Assistor.ModelData;
using Microsoft.Common;
using Microsoft.WinControls.AppFace.Environment;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppDataProvider
{
    public class BaseInfoProvider
    {
        #region ========查詢品牌資訊========
        /// <summary>
        /// Returns every Brands row ordered by name, because null is passed as the query and the
        /// brand filter then adds no WHERE.
        /// </summary>
        public List<BrandData> SelectBrand()
        {
            List<BrandData> datas = new List<BrandData>();
            DbConnection connection = SystemConnection.GetSQLiteConnectionSQL();

            try
            {
                SQLStatementData sqlData = GetBrandSQL(null, connection);
                // The mapping string renames columns into BrandData properties; for example,
                // column Name fills BrandName.
                datas = Table.ConvertTableToList<BrandData>(ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, connection, false).Table, this.m_brandMapping, null);
                return datas;
            }
            catch (Exception)
            {
                // datas is only reassigned after conversion succeeds, so any exception returns the
                // empty list created above, and callers cannot tell a failure from an empty table.
                return datas;
            }
            finally
            {
                // Disposing in finally releases the connection on both the return path and the
                // exception path.
                connection.Dispose();
            }
        }
        #endregion

        #region ========查詢商品分類資訊========
        /// <summary>
        /// Returns only the current tenant's categories with Status = 1, ordered by SortNo then
        /// Code. Unlike the brand path, this filter applies even though the query argument is null.
        /// </summary>
        public List<ClassData> SelectCategory()
        {
            List<ClassData> datas = new List<ClassData>();
            DbConnection connection = SystemConnection.GetSQLiteConnectionSQL();

            try
            {
                SQLStatementData sqlData = GetClassSQL(null, connection);
                datas = Table.ConvertTableToList<ClassData>(ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, connection, false).Table, this.m_classMapping, null);
                return datas;
            }
            catch (Exception)
            {
                // Any exception, including one from reading the login data, yields the empty list.
                return datas;
            }
            finally
            {
                connection.Dispose();
            }
        }
        #endregion

        #region ========查詢商品資料========
        /// <summary>
        /// Builds 20 ItemData records with ItemId 0 through 19. Every other field has the same
        /// value in each record, except the code and name, which come from the index.
        /// </summary>
        public SQLResult<List<object>> SelectItemBySearchText(string _searchText)
        {
            SQLResult<List<object>> result = new SQLResult<List<object>>();
            result.Data = new List<object>();

            for (int i = 0; i < 20; i++)
            {
                string strIndex = i.ToString();
                ItemData itemData = new ItemData();

                itemData.BrandId = 1;
                itemData.BrandName = "361度";

                itemData.ClassId = 11;
                itemData.ClassName = "上衣";

                itemData.ItemId = i;
                // The item code comes from the loop index, with 6 passed as the length argument to
                // Tool.ConvertToCode.
                itemData.ItemCode = Tool.ConvertToCode(strIndex, 6);
                // For example, when i is 3 the name ends in "3".
                itemData.ItemName = "运动T恤" + strIndex;

                itemData.SalePrice = 130;
                itemData.MemberPrice = 1;

                itemData.UnitName = "件";

                itemData.Spec = "红色160";

                itemData.Checked = "0";
                itemData.PrintCount = 1;

                result.Data.Add(itemData);
            }

            return result;
        }

        #endregion
        #region ========SQL========

        /// <summary>
        /// 查詢【品牌】SQL
        /// </summary>
        /// <param name="query"></param>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        private SQLStatementData GetBrandSQL(BrandAndClassQuery _query, DbConnection _conn)
        {
            string sql = m_brandSQL;

            // With a null query the filter is null, so the SQL is the base select plus ORDER BY,
            // and Parameters is left unassigned.
            SQLFilterData sqlFilterData = this.GetBrandFilter(_query, _conn);//篩選條件
            if (sqlFilterData != null)
                if (!string.IsNullOrEmpty(sqlFilterData.Where))
                    sql = sql + " WHERE " + sqlFilterData.Where;

            // Orders by alias a, which is defined in m_brandSQL; renaming that alias would break
            // this clause.
            sql = sql + " Order By a.Name";


            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = sql;
            if (sqlFilterData != null)
                sqlData.Parameters = sqlFilterData.Parameters;

            return sqlData;
        }

        /// <summary>
        /// 獲取查詢【品牌】SQL所對應的WHERE過濾條件和參數
        /// </summary>
        /// <param name="query"></param>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        private SQLFilterData GetBrandFilter(BrandAndClassQuery _query, DbConnection _conn)
        {
            // A non-null query also gets an empty Where, since nothing is appended, and
            // GetBrandSQL skips an empty Where as well.
            if (_query == null) { return null; }

            SQLFilterData data = new SQLFilterData();
            StringBuilder whereString = new StringBuilder();
            string where = "";

            where = whereString.ToString();
            // Substring(4) drops the leading "and " that begins each appended condition, and it
            // runs only when something was appended.
            if (where != "") where = where.Substring(4);//过滤掉第一段and
            data.Where = where;

            return data;
        }

        /// <summary>
        /// 查詢【商品分類】SQL
        /// </summary>
        /// <param name="query"></param>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        private SQLStatementData GetClassSQL(BrandAndClassQuery _query, DbConnection _conn)
        {
            string sql = m_classSQL;

            SQLFilterData sqlFilterData = this.GetClassFilter(_query, _conn);//篩選條件
            if (sqlFilterData != null)
                if (!string.IsNullOrEmpty(sqlFilterData.Where))
                    sql = sql + " WHERE " + sqlFilterData.Where;

            sql = sql + " order by SortNo asc,Code asc";


            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = sql;
            if (sqlFilterData != null)
                sqlData.Parameters = sqlFilterData.Parameters;

            return sqlData;
        }

        /// <summary>
        /// 獲取查詢【商品分類】SQL所對應的WHERE過濾條件和參數
        /// </summary>
        /// <param name="query"></param>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        private SQLFilterData GetClassFilter(BrandAndClassQuery _query, DbConnection _conn)
        {
            SQLFilterData data = new SQLFilterData();
            StringBuilder whereString = new StringBuilder();
            // The tenant id is read from AppCache.LoginData at call time and concatenated into the
            // text as a number rather than passed as a parameter.
            long tenantId = AppCache.LoginData.TenantId;
            whereString.Append("and TenantId = " + tenantId);
            whereString.Append(" and Status = 1");
            string where = whereString.ToString();
            // With tenant 7 the builder holds "and TenantId = 7 and Status = 1", and dropping the
            // first four characters leaves "TenantId = 7 and Status = 1".
            if (where != "") where = where.Substring(4);//过滤掉第一段and
            data.Where = where;
            return data;
        }


        #endregion
        #region ========欄位映射========

        /// <summary>
        /// 商品品牌欄位映射
        /// </summary>
        private string m_brandMapping = @"Id as BrandId,
          TenantId as TenantId,
          Code as BrandCode,
          Name as BrandName";


        /// <summary>
        /// 商品分類欄位映射
        /// </summary>
        private string m_classMapping = @"Id as ClassId,
          TenantId as TenantId,
          Code as ClassCode,
          Name as ClassName,
          ParentId as ParentId,
          Status as Status,
          SortNo as SortNo";



        #endregion
        #region ========SQL語句========
        /// <summary>
        /// 查詢【品牌】SQL
        /// </summary>
        private string m_brandSQL = @"select a.*        
        from Brands a";

        /// <summary>
        /// 查詢【商品分類】SQL
        /// </summary>
        private string m_classSQL = @"select a.*        
        from Categories a";

        #endregion
    }
}
