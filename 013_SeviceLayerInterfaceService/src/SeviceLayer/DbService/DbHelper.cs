/*
 * Static data-access helper over two SQLite files under the application base directory: a main
 * database, built from an embedded schema script the first time it is missing or empty, and a
 * separate label database. Every query method first refreshes the shared main connection from
 * getConnection, runs its SQL directly or through Dapper, and converts the result into a scalar,
 * DataTable, entity or list. Failures are not thrown: they are logged, passed to
 * DistinguishIsCorruptionWithErrorMsg, which can broadcast a messenger notification, and turned
 * into a fallback value such as false, null, 0, 10000 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight.Messaging;
using System.Data;
using Dapper;
using System.Reflection;
using System.IO;

namespace SeviceLayer.DbService
{
    public class DbHelper
    {
        /// <summary>
        /// One connection is shared by every method and the main connection getter, and each call
        /// reassigns it from the getter. The label getter keeps its own connection.
        /// </summary>
        private static SQLiteConnection connection;
        /// <summary>
        /// Lazily created by getLableConnection and never touched by the query methods; only Close
        /// and Dispose also act on it.
        /// </summary>
        private static SQLiteConnection labelConnection;
        private static object _lock = new object();

        /// <summary>
        /// Returns the cached main connection, creating and opening it on the first call, or after
        /// Dispose, and reopening it if it is found in any state other than Open; returns null
        /// after logging when anything throws.
        /// </summary>
        public static SQLiteConnection getConnection()
        {
            try
            {
                String CONNECTION_REPORT = string.Format("Data Source={0}Data/CGFS.db3;Version=3;Synchronous=Full;Journal Mode=Off;UTF8Encoding=True;Password=YOUR_DB_PASSWORD", AppDomain.CurrentDomain.BaseDirectory);
                //打开连接
                if (connection == null)
                {
                    //数据库文件不存在（首次运行）时，按基础表结构脚本建库，再由 DBSyntaxService 升级
                    string dbFile = AppDomain.CurrentDomain.BaseDirectory + "Data/CGFS.db3";
                    // A zero-length file counts as a new database too, so an empty file left by an
                    // earlier failed start also gets the base schema.
                    bool isNewDataBase = !File.Exists(dbFile) || new FileInfo(dbFile).Length == 0;
                    if (isNewDataBase)
                    {
                        // SQLite creates the database file on Open but not its folder, so the Data
                        // directory must exist beforehand.
                        Directory.CreateDirectory(Path.GetDirectoryName(dbFile));
                    }
                    connection = new SQLiteConnection(CONNECTION_REPORT);
                    connection.Open();
                    if (isNewDataBase)
                    {
                        // Runs only when the file was new, after Open has created it; an existing
                        // file is never re-scripted here.
                        CreateBaseSchema(connection, "SeviceLayer.Data.CGFS.sql");
                    }
                }
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                // Covers states other than Closed, such as Broken, by calling Open again.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                return connection;
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("连接代码数据库有问题" + AppDomain.CurrentDomain.BaseDirectory + "错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 执行随程序集发布的基础表结构脚本（Data/CGFS.sql、Data/ElecLBSystem.sql）
        /// </summary>
        internal static void CreateBaseSchema(SQLiteConnection conn, string resourceName)
        {
            // Loads the whole embedded script as UTF-8 text and runs it as a single command, so
            // every statement in it executes in order inside one transaction.
            string script;
            using (Stream stream = typeof(DbHelper).Assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                script = reader.ReadToEnd();
            }
            // If any statement fails, the exception leaves before Commit and disposing the
            // transaction discards the partial schema; the caller receives the exception.
            using (SQLiteTransaction transaction = conn.BeginTransaction())
            using (SQLiteCommand cmd = new SQLiteCommand(script, conn, transaction))
            {
                cmd.ExecuteNonQuery();
                transaction.Commit();
            }
            Log4NetService.NotesToFile("按基础表结构新建数据库：" + conn.FileName);
        }

        /// <summary>
        /// 获取条码表数据库
        /// </summary>
        /// <returns></returns>
        public static SQLiteConnection getLableConnection()
        {
            // Works like getConnection but on its own field and file, with no existence check and
            // no schema creation, so a missing file is simply opened as SQLite allows.
            try
            {
                String dirPath = AppDomain.CurrentDomain.BaseDirectory;
                var path = System.IO.Path.GetFullPath(System.IO.Path.Combine(dirPath, @"Data\LabelPrinter.db3"));

                String CONNECTION_REPORT = string.Format("Data Source={0};Version=3;Synchronous=Full;Journal Mode=Off;UTF8Encoding=True;Password=YOUR_LABEL_DB_PASSWORD", path);
                //打开连接
                if (labelConnection == null)
                {
                    labelConnection = new SQLiteConnection(CONNECTION_REPORT);
                    labelConnection.Open();
                }
                if (labelConnection.State == ConnectionState.Closed)
                {
                    labelConnection.Open();
                }
                if (labelConnection.State != ConnectionState.Open)
                {
                    labelConnection.Open();
                }
                return labelConnection;
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("连接条码数据库有问题" + AppDomain.CurrentDomain.BaseDirectory + "错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Only closes; both connection objects stay cached, so the next getter call reopens the
        /// same instances.
        /// </summary>
        public static void Close()
        {
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
            if (labelConnection != null && labelConnection.State == ConnectionState.Open)
            {
                labelConnection.Close();
            }
        }

        /// <summary>
        /// 释放内存.
        /// </summary>
        public static void Dispose()
        {
            // Unlike Close, this drops both cached objects, so the next getConnection call builds
            // a new connection and repeats the new-file check.
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
            if (labelConnection != null)
            {
                labelConnection.Dispose();
                labelConnection = null;
            }
        }

        /// <summary>
        /// Counts sqlite_master rows whose name matches, with no type filter, so an index, view or
        /// trigger with that name also makes this return true.
        /// </summary>
        public static bool TableExist(string sTableName)
        {
            int recordCount = 0;
            try
            {
                string sql = "select count(*) as recordCount from sqlite_master where name=@sTableName";

                connection = getConnection();
                // The table name is passed as a Dapper parameter, not spliced into the SQL text.
                object tmp = connection.ExecuteScalar(sql, new { sTableName = sTableName });

                if (tmp != null)
                {
                    recordCount = int.Parse(tmp.ToString());
                }

                if (recordCount > 0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("TableExist:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                return false;
            }
        }

        public static bool FieldExist(string sTableName, string sFieldName)
        {
            try
            {
                // Selecting the column from the table succeeds even when the table has no rows, so
                // any successful run means the column exists; a missing table or column throws and
                // yields false.
                string sql = "select [" + sFieldName.Replace("]", "") + "] from [" + sTableName.Replace("]", "") + "]";
                connection = getConnection();
                connection.ExecuteScalar(sql);
                return true;
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("FieldExist:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs one statement with no parameters and reports only whether it ran without throwing;
        /// affected-row counts are discarded.
        /// </summary>
        public static bool ExecuteSql(String Sqlstr)
        {
            bool result = false;
            try
            {
                connection = getConnection();
                DbCommand cmd = new SQLiteCommand(connection);
                cmd.CommandText = Sqlstr;
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same contract as the single-statement overload, with the given parameters bound to the
        /// command before it executes.
        /// </summary>
        public static bool ExecuteSql(String Sqlstr, SQLiteParameter[] param)
        {
            bool result = false;
            try
            {
                connection = getConnection();
                SQLiteCommand cmd = new SQLiteCommand(connection) { CommandText = Sqlstr };
                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (System.Exception ex)
            {
                Log4NetService.NotesToFile("执行数据库无返回值语句sql发生异常：" + Sqlstr + " 错误:" + ex.Message);
                DistinguishIsCorruptionWithErrorMsg(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Matches raw error text. The first branch needs all three names, Cataloguephase, CEBIND
        /// and ClassJudge, in the same message and sends the newDataBase token. Otherwise a
        /// malformed-image message sends DataBaseError. Any other text sends nothing.
        /// </summary>
        private static void DistinguishIsCorruptionWithErrorMsg(string errorMsg)
        {
            //数据库不完整	database disk image is malformed
            //如果发现sql语句是因为替换代码的几个表发生错误，就重新创建join code数据库
            if (errorMsg.Contains("Cataloguephase")
                  && errorMsg.Contains("CEBIND")
                  && errorMsg.Contains("ClassJudge"))
            {
                // Posted through the MVVM Light default messenger with an empty string payload;
                // only subscribers registered for this token receive it.
                Messenger.Default.Send("", "newDataBase");
            }
            else if (errorMsg.Contains("database disk image is malformed"))
            {
                Messenger.Default.Send("", "DataBaseError");
            }
        }

        /// <summary>
        /// Executes one SQL text once per parameter set inside a single transaction, so three sets
        /// mean three inserts committed together, and a failure on the second rolls back the first.
        /// </summary>
        public static bool ExecuteSql(String Sqlstr, List<SQLiteParameter[]> paramList)
        {
            bool result = false;
            try
            {
                // If getConnection returns null, the command setup below throws and lands in the
                // outer catch, so the inner rollback path is skipped.
                connection = getConnection();
                using (var cmd = new SQLiteCommand(connection))
                {
                    using (var transaction = connection.BeginTransaction())
                    {
                        cmd.Transaction = transaction;
                        try
                        {
                            cmd.CommandText = Sqlstr;
                            foreach (var param in paramList)
                            {
                                // Clearing first stops parameters from the previous set from
                                // staying bound to the reused command.
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddRange(param);
                                cmd.ExecuteNonQuery();
                            }
                            // An empty paramList reaches here with nothing executed and still
                            // returns true.
                            transaction.Commit();
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            Log4NetService.NotesToFile("执行事务发生异常：" + Sqlstr + " 错误:" + ex.ToString());
                            DistinguishIsCorruptionWithErrorMsg(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("执行数据库无返回值语句sql发生异常：" + Sqlstr + " 错误:" + ex.ToString());
                DistinguishIsCorruptionWithErrorMsg(ex.Message);
            }
            if (!result)
            {
                Log4NetService.NotesToFile("执行事务发生异常，事务回滚 ,sql:" + Sqlstr);
            }
            return result;
        }

        /// <summary>
        /// Returns the first column of the first row as an int. Errors, no row, NULL and empty text
        /// all give 0; for example, max(id) over an empty table yields DBNull and returns 0.
        /// </summary>
        public static int execSqlInt(String Sqlstr)
        {
            object resultobj = null;
            int i = 0;
            try
            {
                connection = getConnection();
                DbCommand cmd = new SQLiteCommand(connection);
                cmd.CommandText = Sqlstr;
                resultobj = cmd.ExecuteScalar();
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回int语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            if (resultobj != null && resultobj != DBNull.Value && resultobj.ToString().Length > 0)
            {
                i = Convert.ToInt32(resultobj);
            }
            return i;
        }


        /// <summary>
        /// 查询条数，无结果时返回10000。
        /// </summary>
        public static int execSqlIntOne(String Sqlstr)
        {
            object resultobj = null;
            int i = 0;
            try
            {
                connection = getConnection();
                DbCommand cmd = new SQLiteCommand(connection);
                cmd.CommandText = Sqlstr;
                resultobj = cmd.ExecuteScalar();
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回int语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            // An exception also leaves resultobj null, so a failed query returns 10000 just like a
            // query with no result, while an empty-string result stays 0.
            if (resultobj == null || resultobj == DBNull.Value)
            {
                i = 10000;
            }
            else if (resultobj.ToString().Length > 0)
            {
                i = Convert.ToInt32(resultobj);
            }
            return i;
        }

        /// <summary>
        /// Dapper scalar with no parameters; null covers both an error and a genuinely empty
        /// result, and callers cannot tell them apart.
        /// </summary>
        public static object ExecuteScalar(string sql)
        {
            object res = null;
            try
            {
                connection = getConnection();
                res = connection.ExecuteScalar(sql);
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回object语句sql发生异常：" + sql + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            return res;
        }

        /// <summary>
        /// Same as the overload above, with obj supplying named parameters to Dapper.
        /// </summary>
        public static object ExecuteScalar(string sql, object obj)
        {
            object res = null;
            try
            {
                connection = getConnection();
                res = connection.ExecuteScalar(sql, obj);
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回object语句sql发生异常：" + sql + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            return res;
        }

        /// <summary>
        /// Probes the main database by reading its table list. Returns -1 only when the error text
        /// reports a malformed image; success and every other failure, including a connection that
        /// could not be opened, return 1.
        /// </summary>
        public static int CheckCorruption()
        {
            try
            {
                connection = getConnection();
                SQLiteDataAdapter dbadap = new SQLiteDataAdapter("select * from sqlite_master where type=\"table\"", connection);
                DataSet ds = new DataSet();
                dbadap.Fill(ds);
            }
            catch (System.Exception e)
            {
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                if (e.Message.Contains("database disk image is malformed"))
                {
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// ExecuteList catches its own errors and returns null, so a failed query normally shows up
        /// as the null check below rather than in this catch.
        /// </summary>
        public static T ExecuteObject<T>(String Sqlstr)
        {
            List<T> result = new List<T>();
            try
            {
                result = ExecuteList<T>(Sqlstr);
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回实体类型语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                return default(T);
            }
            if (result != null && result.Count > 0)
            {
                return result.First();
            }
            return default(T);
        }

        /// <summary>
        /// Maps rows with Dapper rather than DataSetToList, so column matching follows Dapper's
        /// rules; it keeps only the first mapped row and returns default(T) on error or no rows.
        /// </summary>
        public static T ExecuteObject<T>(String Sqlstr, object Param)
        {
            List<T> result = new List<T>();
            try
            {
                connection = getConnection();
                foreach (T coderuleModel in connection.Query<T>(Sqlstr, Param))
                {
                    result.Add(coderuleModel);
                }
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回T类型语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            if (result.Count > 0)
            {
                return result.First();
            }
            return default(T);

        }

        /// <summary>
        /// On failure this returns an empty list, while the parameterless overload returns null, so
        /// callers must handle both forms.
        /// </summary>
        public static List<T> ExecuteList<T>(String Sqlstr, object Param)
        {
            List<T> result = new List<T>();
            try
            {
                connection = getConnection();
                foreach (T coderuleModel in connection.Query<T>(Sqlstr, Param))
                {
                    result.Add(coderuleModel);
                }
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回列表语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            return result;
        }

        /// <summary>
        /// A statement that produces no result set leaves the DataSet with no tables, so indexing
        /// Tables[0] throws and the method returns null.
        /// </summary>
        public static DataTable ExecuteDataTable(String SqlStr)
        {

            try
            {
                connection = getConnection();
                SQLiteDataAdapter dbadap = new SQLiteDataAdapter(SqlStr, connection);
                DataSet ds = new DataSet();
                dbadap.Fill(ds);
                return ds.Tables[0];
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回DataTable语句sql发生异常：" + SqlStr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a DataSet and maps its first table through DataSetToList; returns null after
        /// logging on error.
        /// </summary>
        public static List<T> ExecuteList<T>(String Sqlstr)
        {

            try
            {
                connection = getConnection();
                SQLiteDataAdapter dbadap = new SQLiteDataAdapter(Sqlstr, connection);
                DataSet ds = new DataSet();
                dbadap.Fill(ds);
                return DataSetToList<T>(ds, 0);
            }
            catch (System.Exception e)
            {
                Log4NetService.NotesToFile("执行数据库返回列表语句sql发生异常：" + Sqlstr + " 错误:" + e.Message);
                DistinguishIsCorruptionWithErrorMsg(e.Message);
            }
            return null;
        }

        /// <summary>
        /// 执行查询，将返回的参数行赋值给对象的同名属性
        /// </summary>
        /// <param name="Sqlstr"></param>
        /// <param name="obj"></param>
        public static void ExecuteParamModel(String Sqlstr, object obj)
        {

            // No try block: connection, query and reader errors propagate to the caller, unlike
            // the other query methods.
            connection = getConnection();
            SQLiteCommand command = new SQLiteCommand(Sqlstr, connection);
            IDataReader reader = command.ExecuteReader();
            ConvertToParamModel(reader, obj);
        }

        /// <summary>
        /// Applies a key/value result set onto an existing object; the reader must expose columns
        /// named code and value. For example, a row with code Port and value 9100 sets an int or
        /// int? property Port to 9100.
        /// </summary>
        public static void ConvertToParamModel(IDataReader reader, object obj)
        {
            Type t = obj.GetType();
            string name = "";
            PropertyInfo[] list = t.GetProperties();
            while (reader.Read())
            {
                foreach (PropertyInfo pi in list)
                {
                    name = pi.Name;
                    if (!pi.CanWrite) continue;
                    // Each reader row is a name/value pair. A row applies only to the writable
                    // property whose name exactly equals its code text, and the comparison
                    // is case-sensitive.
                    if (reader["code"]?.ToString() == name)
                    {
                        try
                        {
                            object v = reader["value"];
                            // NULL or empty values leave the property unchanged instead of
                            // clearing it.
                            if ((v != DBNull.Value) && v != null && v.ToString() != "")
                            {
                                // For a Nullable property the conversion targets the underlying
                                // type, so int? receives a converted int.
                                pi.SetValue(obj, Convert.ChangeType(v, Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType), null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A conversion failure is logged and skipped, so later rows and
                            // properties are still applied.
                            Log4NetService.NotesToFile("赋值列：" + name + "时发生异常" + ex.Message);
                        }
                    }
                }
            }
        }

        //判断某个datareader 里面是否存在某个字段
        private static bool ContainsColumn(IDataReader dr, string sFieldName)
        {
            // Name comparison uses string.Equals with the default ordinal rule, so it is
            // case-sensitive.
            int count = dr.FieldCount;
            for (int i = 0; i < count; i++)
            {
                if (dr.GetName(i).Equals(sFieldName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 将DataRow转换为指定类型的实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DataRow"></param>
        /// <returns></returns>
        public static T DataRowToModel<T>(DataRow DataRow)
        {
            // A null row yields default(T) without creating an instance.
            if (DataRow == null)
            {
                return default(T);
            }
            // T needs a public parameterless constructor; only properties with a same-named column
            // are touched.
            T t = Activator.CreateInstance<T>();
            foreach (PropertyInfo item in typeof(T).GetProperties())
            {
                if (DataRow.Table.Columns.Contains(item.Name))
                {
                    try
                    {
                        // 如果值不为空，就赋值
                        if (DataRow[item.Name] != DBNull.Value)
                        {
                            item.SetValue(t, Convert.ChangeType(DataRow[item.Name], Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType), null);

                        }
                        else
                        {
                            // A DBNull cell writes null into the property.
                            item.SetValue(t, null, null);

                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed assignment is logged and the loop moves on to the next
                        // property, so the returned object may be partly filled.
                        Log4NetService.NotesToFile("赋值" + item.ToString() + "时发生异常" + ex.Message);
                        DistinguishIsCorruptionWithErrorMsg(ex.Message);
                    }
                }
            }
            return (t);
        }

        /// <summary>
        /// 将DataSet的第index个DataTable 转换为指定类型的泛型集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ds"></param>
        /// <param name="tableIndext"></param>
        /// <returns></returns>
        public static List<T> DataSetToList<T>(DataSet ds, int tableIndext)
        {
            // Null input, a DataSet with no tables or a negative index returns null; an index past
            // the last table is not checked here.
            if (ds == null || ds.Tables.Count <= 0 || tableIndext < 0)
            {
                return null;
            }
            DataTable dt = ds.Tables[tableIndext];
            IList<T> list = new List<T>();
            PropertyInfo[] piArry = typeof(T).GetProperties();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                T t = Activator.CreateInstance<T>();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // 与属性名相同的列名才赋值
                    foreach (PropertyInfo p in piArry)
                    {
                        // Names are compared after ToUpper, so a column ID fills a property Id;
                        // the break below stops after the first matching property for each column.
                        if (dt.Columns[j].ColumnName.ToUpper().Equals(p.Name.ToUpper()))
                        {
                            try
                            {
                                // NULL, null and blank or whitespace-only cells are skipped, so
                                // the property keeps whatever value the new instance was
                                // constructed with.
                                if (dt.Rows[i][j] != DBNull.Value && dt.Rows[i][j] != null && !string.IsNullOrWhiteSpace(dt.Rows[i][j].ToString()))
                                {
                                    if (p.PropertyType.IsEnum)
                                    {
                                        // Enum properties receive the cell value unboxed as an int
                                        // instead of going through Convert.ChangeType.
                                        p.SetValue(t, (int)dt.Rows[i][j], null);
                                    }
                                    else
                                    {
                                        p.SetValue(t, Convert.ChangeType(dt.Rows[i][j], Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType), null);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors are logged per cell and the row is still added, so one
                                // bad column does not drop the whole record.
                                Log4NetService.NotesToFile("赋值" + t.ToString() + "中属性：" + p.ToString() + "时发生异常" + ex.Message);
                                DistinguishIsCorruptionWithErrorMsg(ex.Message);
                            }
                            break;
                        }
                    }
                }
                list.Add(t);
            }
            // Returns a new List built from the accumulated items.
            return list.ToList();
        }
    }
}
