/*
 * Opens one shared SQLite connection to ElecLBSystem.db in the application's base directory and
 * provides static helpers for schema checks, non-query execution, scalar reads and mapping query
 * results to objects or DataTables. Each helper that runs SQL first calls getConnection and stores
 * the result back in the static conn field, so all of them share that one connection. Failures are
 * caught, written through Log4NetService.NotesToFile and turned into a fallback result such as
 * false, 0, 10000, null or default(T) instead of being thrown. Results come either from Dapper's
 * Query and ExecuteScalar extensions or from a SQLiteDataAdapter followed by the reflection
 * mappers DataSetToList and DataRowToModel.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;

namespace SeviceLayer.DbService
{
    public class ElecLabelDbHelper
    {
        /// <summary>
        /// The one connection used by every SQL helper. It is set to null only by Dispose, or by a
        /// helper assigning back a null from a failed getConnection, and either way the next call
        /// builds a new connection.
        /// </summary>
        private static SQLiteConnection conn = null;

        private static Object tableLockObj = new object();

        /// <summary>
        /// Creates and opens the shared connection on first use, builds the schema when the
        /// database file is new, and reopens a connection that has since been closed.
        /// </summary>
        public static SQLiteConnection getConnection()
        {
            try
            {
                String sConnectionString = string.Format("Data Source={0}ElecLBSystem.db", System.AppDomain.CurrentDomain.BaseDirectory);
                if (conn == null)
                {
                    //数据库文件不存在时按基础表结构脚本建库
                    string dbFile = System.AppDomain.CurrentDomain.BaseDirectory + "ElecLBSystem.db";
                    // The file is checked before Open because opening a SQLite connection creates
                    // a missing file. A zero-length file is also treated as new, so it still gets
                    // the base schema.
                    bool isNewDataBase = !System.IO.File.Exists(dbFile) || new System.IO.FileInfo(dbFile).Length == 0;
                    conn = new SQLiteConnection(sConnectionString);
                    conn.Open();
                    if (isNewDataBase)
                    {
                        // The script runs only when this call created the connection and found the
                        // file missing or empty. Reopening after Close never reruns it, and
                        // neither does recreating after Dispose unless the file is still empty.
                        DbHelper.CreateBaseSchema(conn, "SeviceLayer.Data.ElecLBSystem.sql");
                    }
                }

                // A connection left closed by Close is reused and reopened here rather than
                // replaced.
                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                if (conn.State != ConnectionState.Open)
                    conn.Open();

                return conn;
            }
            catch (Exception ex)
            {
                // Returning null does not throw to the caller. Callers then fail inside their own
                // try blocks when they use the null connection, and they log and return their own
                // fallback.
                Log4NetService.NotesToFile("数据库连接错误." + AppDomain.CurrentDomain.BaseDirectory + "：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 关闭链接
        /// </summary>
        public static void Close()
        {
            // Close keeps the object in conn, so the next getConnection reopens it without
            // checking the file again.
            if (conn != null && conn.State == ConnectionState.Open)
                conn.Close();
        }

        /// <summary>
        /// 关闭链接，释放资源
        /// </summary>
        public static void Dispose()
        {
            // Dispose closes and then releases the connection and clears the field, so the next
            // getConnection creates a fresh connection and checks again whether the file is new.
            if (conn != null && conn.State == ConnectionState.Open)
                conn.Close();
            if (conn != null)
            {
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="sTableName"></param>
        /// <returns></returns>
        public static bool TableExist(string sTableName)
        {
            int nRowCount = 0;
            try
            {
                // Counts sqlite_master rows of type table with exactly this name. Dapper binds the
                // name from the anonymous object.
                string sSql = @"select Count(name) from sqlite_master where Type='table' and name = @tableName;";
                conn = getConnection();
                //查询是否存在表
                object obj = conn.ExecuteScalar(sSql, new { tableName = sTableName });
                if (obj != null)
                    nRowCount = int.Parse(obj.ToString());
                if (nRowCount > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("查询是否存在表汽体出错:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 判断字段是否存在
        /// </summary>
        /// <param name="sTableName"></param>
        /// <returns></returns>
        public static bool FieldExist(string sTableName, string sFieldName)
        {
            try
            {
                string sSql = @" Select col.name from sqlite_master tab inner join pragma_table_info(tab.name) col where type = 'table' and col.name = @fieldName and tab.name = @tableName ";
                conn = getConnection();
                //查询是否存在字段
                object objVal = conn.ExecuteScalar(sSql, new { fieldName = sFieldName, tableName = sTableName });
                // A query error also returns false, so a failure looks the same as a missing
                // column.
                return objVal != null;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("查询是否存在字段汽体出错:" + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 增、删、改
        /// </summary>
        /// <param name="Sqlstr"></param>
        /// <returns></returns>
        public static bool ExecuteSql(string Sqlstr)
        {
            // True only means ExecuteNonQuery did not throw. The affected-row count is not
            // checked, so an UPDATE that matches nothing still returns true.
            bool TorF = false;
            try
            {
                conn = getConnection();
                SQLiteCommand command = new SQLiteCommand(conn);
                command.CommandText = Sqlstr;
                command.ExecuteNonQuery();
                TorF = true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("增、删、改sql语句出错:" + Sqlstr + "/n/r/r" + ex.Message);
                TorF = false;
            }
            return TorF;
        }

        /// <summary>
        /// Same as the unparameterised overload, but binds the given parameter array to a new
        /// command before executing.
        /// </summary>
        public static bool ExecuteSql(string Sqlstr, SQLiteParameter[] param)
        {
            bool TorF = false;
            try
            {
                conn = getConnection();
                SQLiteCommand command = new SQLiteCommand(conn);
                command.CommandText = Sqlstr;
                command.Parameters.AddRange(param);
                command.ExecuteNonQuery();
                TorF = true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("增、删、改sql语句出错:" + Sqlstr + "/n/r/r" + ex.Message);
                TorF = false;
            }
            return TorF;
        }

        /// <summary>
        /// 插入批量修改记录
        /// </summary>
        /// <param name="Sqlstr"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static bool ExecuteSql(string Sqlstr, List<SQLiteParameter[]> paramList)
        {
            bool isOk = false;
            try
            {
                conn = getConnection();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    using (System.Data.SQLite.SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        cmd.Transaction = tran;
                        try
                        {
                            cmd.CommandText = Sqlstr;
                            foreach (SQLiteParameter[] param in paramList)
                            {
                                // The same command is reused on each pass. Its parameter collection
                                // is cleared first, so each execution sees only its own set.
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddRange(param);
                                cmd.ExecuteNonQuery();
                            }
                            tran.Commit();
                            isOk = true;
                        }
                        catch (Exception ex)
                        {
                            // Rolling back here keeps the table from holding part of a batch.
                            tran.Rollback();
                            Log4NetService.NotesToFile("增、删、改sql语句出错:" + Sqlstr + "/n/r/r" + ex.ToString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // This outer catch handles failures before the loop starts, such as a null
                // connection or BeginTransaction throwing.
                Log4NetService.NotesToFile("增、删、改sql语句出错:" + Sqlstr + "/n/r/r" + ex.ToString());
            }
            if (!isOk)
            {
                // Every failed batch also gets this second, shorter log entry after the detailed
                // one.
                Log4NetService.NotesToFile("增、删、改sql语句出错:" + Sqlstr);
            }
            return isOk;
        }

        /// <summary>
        /// 执行sql语句并返回指定的第一行第一列的值,返回类型为DBNull时转换为int 的0返回
        /// </summary>
        /// <param name="Sqlstr">SQL语句</param>
        /// <returns>返回的类型</returns>
        public static int execSqlInt(string Sqlstr)
        {
            // Returns 0 when the query fails, yields no row, yields NULL or yields empty text. For
            // example, select max(id) on an empty table gives DBNull and returns 0.
            object sResult = null;
            int nResult = 0;
            try
            {
                conn = getConnection();
                SQLiteCommand command = new SQLiteCommand(conn);
                command.CommandText = Sqlstr;
                sResult = command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句并返回第一个值出错:" + Sqlstr + ":" + ex.Message);
            }
            // The conversion runs outside the try, so a non-numeric value, or a number outside the
            // Int32 range, throws to the caller instead of being logged.
            if (sResult != null && sResult != System.DBNull.Value)
            {
                if (sResult.ToString().Length > 0)
                    nResult = Convert.ToInt32(sResult);
            }
            return nResult;
        }
        /// <summary>
        /// 执行sql语句并返回指定的第一行第一列的值,返回类型为DBNull时转换为int 的10000返回
        /// </summary>
        /// <param name="Sqlstr">SQL语句</param>
        /// <returns>返回的类型</returns>
        public static int execSqlIntOne(string Sqlstr)
        {
            // The value stays 0 only when the result is empty text. A failed query or a NULL or
            // missing result falls to the else branch.
            object sResult = null;
            int nResult = 0;
            try
            {
                conn = getConnection();
                SQLiteCommand command = new SQLiteCommand(conn);
                command.CommandText = Sqlstr;
                sResult = command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句并返回第一个值出错:" + Sqlstr + ":" + ex.Message);
            }
            if (sResult != null && sResult != System.DBNull.Value)
            {
                if (sResult.ToString().Length > 0)
                    nResult = Convert.ToInt32(sResult);
            }
            else
            {
                // For example, select max(seq) on an empty table gives DBNull, so this returns
                // 10000. A failed query leaves sResult null and also returns 10000.
                nResult = 10000;
            }
            return nResult;
        }

        /// <summary>
        /// 执行sql语句并返回指定的第一行第一列的值
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回的类型</returns>
        public static Object ExecuteScalar(string sql)
        {
            Object sResult = null;
            try
            {
                // Runs through Dapper's ExecuteScalar. A query error and a query with no rows both
                // come back as null.
                conn = getConnection();
                sResult = conn.ExecuteScalar(sql.ToString());
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句并返回第一个值出错:" + sql + ":" + ex.Message);
            }
            return sResult;
        }

        /// <summary>
        /// 执行sql语句并返回指定的第一行第一列的值
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回的类型</returns>
        public static Object ExecuteScalar(string sql, object obj)
        {
            Object sResult = null;
            try
            {
                conn = getConnection();
                // Parameters come from the given object, matched by Dapper to @names in the SQL.
                sResult = conn.ExecuteScalar(sql.ToString(), obj);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句并返回第一个值出错:" + sql + ":" + ex.Message);
            }
            return sResult;
        }

        #region 执行查询语句，返回出对象集
        /// <summary>
        /// 执行sql语句，返回实体T对象
        /// </summary>
        /// <typeparam name="T">结果集对应的类</typeparam>
        /// <param name="Sqlstr">SQL语句</param>
        /// <returns>实体对象</returns>
        public static T ExecuteObject<T>(string Sqlstr)
        {
            // Takes the first row that the adapter path of ExecuteList maps by reflection. That
            // path returns null on error instead of throwing, so the null check below is what
            // yields default(T).
            List<T> listResult = new List<T>();
            try
            {
                listResult = ExecuteList<T>(Sqlstr);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句查询出对象集出错:" + Sqlstr + ":" + ex.Message);
                return default(T);
            }
            if (listResult != null && listResult.Count > 0)
                return listResult.First();
            return default(T);
        }

        /// <summary>
        /// 执行sql语句，返回实体T对象
        /// </summary>
        /// <typeparam name="T">结果集对应的类</typeparam>
        /// <param name="Sqlstr">SQL语句</param>
        /// <returns>实体对象</returns>
        public static T ExecuteObject<T>(string Sqlstr, object Param)
        {
            // Dapper builds the whole result list before the first element is taken. An error
            // leaves the list empty, so the method returns default(T).
            List<T> listResult = new List<T>();
            try
            {
                conn = getConnection();
                IEnumerable<T> iEnumerable = conn.Query<T>(Sqlstr, Param);
                foreach (T tEntity in iEnumerable)
                    listResult.Add(tEntity);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句查询出对象集出错:" + Sqlstr + ":" + ex.Message);
            }
            if (listResult.Count > 0)
                return listResult.First();
            return default(T);
        }
        #endregion

        #region 查询返回ListT对象
        /// <summary>
        /// 查询返回ListT对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Sqlstr"></param>
        /// <returns></returns>
        public static List<T> ExecuteList<T>(string Sqlstr, object Param)
        {
            // Unlike the unparameterised overload, this one returns an empty list on error, never
            // null.
            List<T> listResult = new List<T>();
            try
            {
                conn = getConnection();
                IEnumerable<T> iEnumerable = conn.Query<T>(Sqlstr, Param);
                foreach (T tEntity in iEnumerable)
                    listResult.Add(tEntity);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句查询出List对象出错:" + Sqlstr + ":" + ex.Message);
            }
            return listResult;
            
        }

        /// <summary>
        /// 查询返回DataTable对象
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string SqlStr)
        {
            try
            {
                conn = getConnection();

                // The adapter fills a new DataSet and only the first table is returned. A
                // statement that returns no result set leaves Tables empty, so indexing throws and
                // the method returns null.
                SQLiteDataAdapter ada = new SQLiteDataAdapter(SqlStr, conn);
                DataSet ds = new DataSet();
                ada.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句查询出List对象出错:" + SqlStr + ":" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 查询返回ListT对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Sqlstr"></param>
        /// <returns></returns>
        public static List<T> ExecuteList<T>(string Sqlstr)
        {
            try
            {
                conn = getConnection();
                // Rows are mapped by DataSetToList on table 0. The method returns null on error,
                // or an empty list when the query matches no rows.
                SQLiteDataAdapter ada = new SQLiteDataAdapter(Sqlstr, conn);
                DataSet ds = new DataSet();
                ada.Fill(ds);
                return DataSetToList<T>(ds, 0);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行sql语句查询出List对象出错:" + Sqlstr + ":" + ex.Message);
                return null;
            }
        }
        #endregion

        #region 工具方法,返回dataset DataReader
        /// <summary>
        /// 读DataRow取得实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DataRow"></param>
        public static T DataRowToModel<T>(DataRow DataRow)
        {
            if (DataRow == null)
            {
                return default(T);
            }
            T model = (T)Activator.CreateInstance(typeof(T));
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                if (DataRow.Table.Columns.Contains(property.Name))
                {
                    try
                    {
                        if (DataRow[property.Name] != System.DBNull.Value)
                        {
                            // Converting to the underlying type lets nullable properties receive
                            // values. For example, an Int64 5 from SQLite going into an int?
                            // property converts to Int32 5 before SetValue.
                            property.SetValue(model, Convert.ChangeType(DataRow[property.Name], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
                        }
                        else
                        { property.SetValue(model, null, null); }
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile("DataRow行与对象转换出错:对象类型:" + property.ToString() + ":" + ex.Message);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// DataSet转换为对象集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ds"></param>
        /// <param name="tableIndext"></param>
        /// <returns></returns>
        public static List<T> DataSetToList<T>(DataSet ds, int tableIndext)
        {
            // Returns null for a missing DataSet, no tables or a negative index.
            if (ds == null || ds.Tables.Count <= 0 || tableIndext < 0)
            {
                return null;
            }
            DataTable dt = ds.Tables[tableIndext];
            IList<T> resultList = new List<T>();
            PropertyInfo[] propertys = typeof(T).GetProperties();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                T _t = (T)Activator.CreateInstance(typeof(T));
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    foreach (PropertyInfo pp in propertys)
                    {
                        // Column and property names are compared case-insensitively. The break
                        // stops at the first match, so each column fills at most one property;
                        // columns with no property are ignored, and properties with no column keep
                        // their defaults.
                        if (dt.Columns[j].ColumnName.ToUpper().Equals(pp.Name.ToUpper()))
                        {
                            try
                            {
                                // NULL, DBNull and blank or whitespace-only values are skipped, so
                                // the property keeps its constructed value. This differs from
                                // DataRowToModel, which writes null for DBNull.
                                if (dt.Rows[i][j] != System.DBNull.Value && dt.Rows[i][j] != null && !string.IsNullOrWhiteSpace(dt.Rows[i][j].ToString()))
                                {
                                    pp.SetValue(_t, Convert.ChangeType(dt.Rows[i][j], Nullable.GetUnderlyingType(pp.PropertyType) ?? pp.PropertyType), null);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log4NetService.NotesToFile("DataRow行与对象转换出错:对象类型:" + _t.ToString() + ":" + pp.ToString() + ":" + ex.Message);
                            }
                            break;
                        }
                    }
                }

                resultList.Add(_t);
            }
            // ToList copies the collected items into a new List<T> for the return type.
            return resultList.ToList<T>();
        }
        #endregion
    }
}
