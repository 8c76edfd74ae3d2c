using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 销售单据表的写入：模型属性与本地表列的交集写入（与 UpdateDataBusiness.ReplaceData 同样的取列方式）
    /// </summary>
    internal static class SaleTableHelper
    {
        /// <summary>
        /// 表的列集合
        /// </summary>
        public static DataColumnCollection GetColumns(string table)
        {
            DataTable dt = DbHelper.ExecuteDataTable(string.Format("select * from {0} where 1=2 ", table));
            return dt == null ? null : dt.Columns;
        }

        /// <summary>
        /// 生成 replace into 语句及每行参数，一个事务内写入
        /// </summary>
        public static bool Replace<T>(string table, IEnumerable<T> list)
        {
            List<T> rows = list == null ? new List<T>() : list.ToList();
            if (rows.Count == 0)
            {
                return true;
            }
            DataColumnCollection columns = GetColumns(table);
            if (columns == null || columns.Count == 0)
            {
                SeviceLayer.Log4NetService.NotesToFile("保存" + table + "失败：本地表不存在");
                return false;
            }
            PropertyInfo[] propers = typeof(T).GetProperties().Where(p => columns.Contains(p.Name) && p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            string colStr = string.Join(",", propers.Select(p => "[" + p.Name + "]"));
            string values = string.Join(",", propers.Select(p => "@" + p.Name));
            List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
            foreach (T row in rows)
            {
                paraList.Add(propers.Select(p =>
                {
                    object v = p.GetValue(row, null);
                    return new SQLiteParameter("@" + p.Name, v == null ? DBNull.Value : v);
                }).ToArray());
            }
            return DbHelper.ExecuteSql(string.Format("replace into {0}({1}) values({2})", table, colStr, values), paraList);
        }

        /// <summary>
        /// 表中最大 id + 1
        /// </summary>
        public static long NextID(string table)
        {
            object obj = DbHelper.ExecuteScalar(string.Format("select ifnull(max(id),0) from {0}", table));
            return (obj == null || obj == DBNull.Value ? 0 : Convert.ToInt64(obj)) + 1;
        }
    }
}
