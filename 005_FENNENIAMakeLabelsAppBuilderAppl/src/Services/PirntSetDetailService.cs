using System;
using System.Data.SQLite;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;

namespace FENNENIA.MakeLabels.AppBuilder.Services
{
    /// <summary>
    /// 打印明细服务
    /// </summary>
    public static class PirntSetDetailService
    {
        /// <summary>
        /// 删除指定打印单的全部明细
        /// </summary>
        public static int DeleteBySetId(long _setId)
        {
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL();
            try
            {
                using (var cmd = trans.Connection.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandText = "delete from PrintSetDetails where SetId=@SetId";
                    cmd.Parameters.Add(new SQLiteParameter("@SetId", _setId));
                    int count = cmd.ExecuteNonQuery();
                    trans.Commit();
                    return count;
                }
            }
            finally
            {
                var conn = trans.Connection;
                trans.Dispose();
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// 规范明细数据：价格保留两位小数；没有特价时清空特价日期；日期统一为 yyyy-MM-dd
        /// </summary>
        public static void ProcessData(PrintSetDetailData _data)
        {
            _data.SalePrice = Math.Round(_data.SalePrice, 2);
            _data.SpecialPrice = Math.Round(_data.SpecialPrice, 2);
            _data.VipPrice = Math.Round(_data.VipPrice, 2);
            _data.VipSpecialPrice = Math.Round(_data.VipSpecialPrice, 2);
            if (_data.SpecialPrice <= 0)
            {
                _data.SpecialBeginDate = string.Empty;
                _data.SpecialEndDate = string.Empty;
            }
            else
            {
                _data.SpecialBeginDate = FormatDate(_data.SpecialBeginDate);
                _data.SpecialEndDate = FormatDate(_data.SpecialEndDate);
            }
            if (_data.VipSpecialPrice <= 0)
            {
                _data.VipSpecialBeginDate = string.Empty;
                _data.VipSpecialEndDate = string.Empty;
            }
            else
            {
                _data.VipSpecialBeginDate = FormatDate(_data.VipSpecialBeginDate);
                _data.VipSpecialEndDate = FormatDate(_data.VipSpecialEndDate);
            }
        }

        private static string FormatDate(string _value)
        {
            DateTime date;
            return DateTime.TryParse(_value, out date) ? date.ToString("yyyy-MM-dd") : (_value ?? string.Empty);
        }
    }
}
