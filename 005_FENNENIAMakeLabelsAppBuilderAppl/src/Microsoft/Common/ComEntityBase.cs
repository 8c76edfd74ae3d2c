using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace Microsoft.Common
{
    /// <summary>
    /// SQL 语句及其参数
    /// </summary>
    public class SQLStatementData
    {
        public string SQL { get; set; }

        public List<SQLiteParameter> Parameters { get; set; } = new List<SQLiteParameter>();
    }

    /// <summary>
    /// 筛选条件（不含 WHERE）及其参数
    /// </summary>
    public class SQLFilterData
    {
        public string Where { get; set; }

        public List<SQLiteParameter> Parameters { get; set; } = new List<SQLiteParameter>();
    }

    /// <summary>
    /// 查询结果
    /// </summary>
    public class EntitySelectResult
    {
        public DataTable Table { get; set; }
    }

    /// <summary>
    /// 通用数据存取（SQLite）：查询、按表结构建行、整表插入、按条件更新/删除
    /// </summary>
    public static class ComEntityBase
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="_isCloseConnection">查询后是否关闭连接</param>
        public static EntitySelectResult Select(string _sql, List<SQLiteParameter> _parameters, DbConnection _conn, bool _isCloseConnection)
        {
            try
            {
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.CommandText = _sql;
                    AddParameters(cmd, _parameters);
                    DataTable dt = new DataTable();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        dt.Load(reader);
                    }
                    return new EntitySelectResult() { Table = dt };
                }
            }
            finally
            {
                if (_isCloseConnection)
                {
                    _conn.Close();
                }
            }
        }

        /// <summary>
        /// 按表结构建一行（不加入表），去掉 _exFields 列出的列
        /// </summary>
        public static DataRow CreateRow(string _tableName, string _exFields, DbConnection _conn, DbTransaction _trans)
        {
            DbConnection conn = _conn ?? _trans.Connection;
            DataTable dt;
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = _trans;
                cmd.CommandText = string.Format("select * from {0} where 1=2", _tableName);
                dt = new DataTable(_tableName);
                using (DbDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    dt.Load(reader);
                }
            }
            dt.TableName = _tableName;
            foreach (DataColumn col in dt.Columns)
            {
                col.AllowDBNull = true;
                col.ReadOnly = false;
                col.AutoIncrement = false;
            }
            dt.PrimaryKey = new DataColumn[0];
            Table.RemoveColumns(dt, _exFields);
            return dt.NewRow();
        }

        /// <summary>
        /// 把表中各行插入到同名表（空值列不写，由数据库取默认值）
        /// </summary>
        public static void SaveTable(DataTable _dt, DbTransaction _trans)
        {
            foreach (DataRow row in _dt.Rows)
            {
                var cols = _dt.Columns.Cast<DataColumn>().Where(c => row[c] != DBNull.Value).ToList();
                if (cols.Count == 0)
                    continue;
                using (DbCommand cmd = _trans.Connection.CreateCommand())
                {
                    cmd.Transaction = _trans;
                    cmd.CommandText = string.Format("insert into {0}({1}) values({2})", _dt.TableName,
                        string.Join(",", cols.Select(c => "[" + c.ColumnName + "]")),
                        string.Join(",", cols.Select(c => "@" + c.ColumnName)));
                    foreach (var c in cols)
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@" + c.ColumnName, row[c]));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 按条件更新：只写行中有值的列
        /// </summary>
        public static int Update(DataRow _row, string _where, DbTransaction _trans, params SQLiteParameter[] _whereParameters)
        {
            var cols = _row.Table.Columns.Cast<DataColumn>().Where(c => _row[c] != DBNull.Value).ToList();
            if (cols.Count == 0)
                return 0;
            using (DbCommand cmd = _trans.Connection.CreateCommand())
            {
                cmd.Transaction = _trans;
                cmd.CommandText = string.Format("update {0} set {1} where {2}", _row.Table.TableName,
                    string.Join(",", cols.Select(c => "[" + c.ColumnName + "]=@" + c.ColumnName)), _where);
                foreach (var c in cols)
                {
                    cmd.Parameters.Add(new SQLiteParameter("@" + c.ColumnName, _row[c]));
                }
                AddParameters(cmd, _whereParameters.ToList());
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        public static int Delete(string _tableName, string _where, DbTransaction _trans, params SQLiteParameter[] _whereParameters)
        {
            using (DbCommand cmd = _trans.Connection.CreateCommand())
            {
                cmd.Transaction = _trans;
                cmd.CommandText = string.Format("delete from {0} where {1}", _tableName, _where);
                AddParameters(cmd, _whereParameters.ToList());
                return cmd.ExecuteNonQuery();
            }
        }

        private static void AddParameters(DbCommand _cmd, List<SQLiteParameter> _parameters)
        {
            if (_parameters == null)
                return;
            foreach (var p in _parameters)
            {
                _cmd.Parameters.Add(p);
            }
        }
    }
}
