using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Microsoft.Common;
using Microsoft.WinControls.AppFace.Environment;
using WinModules.LabelBuilder.AppFace.Child.CollectSet;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeSet.AppProxy
{
    /// <summary>
    /// 打印单（PrintSets）代理
    /// </summary>
    public class PrintSetProxy : PrintSetProxyBase
    {
        public override SQLResult<PrintSetPresentData> GetPresent()
        {
            return new SQLResult<PrintSetPresentData>() { Data = PresentHelper.GetSetPresent() };
        }

        public override SQLResult<List<object>> Select()
        {
            var res = new SQLResult<List<object>>();
            var conn = SystemConnection.GetSQLiteConnectionSQL();
            try
            {
                var sql = new SQLStatementData() { SQL = "select * from PrintSets where TenantId=@TenantId order by SetId" };
                sql.Parameters.Add(new SQLiteParameter("@TenantId", AppCache.LoginData.TenantId));
                var list = Table.ConvertTableToList<PrintSetData>(ComEntityBase.Select(sql.SQL, sql.Parameters, conn, false).Table, "");
                res.Data = Entity.ConvertObjectToList<object>(list);
            }
            catch (Exception err)
            {
                res.ErrMessage = "error from PrintSetProxy.Select():" + err.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return res;
        }

        public override SQLResult<object> Create(string _setName)
        {
            var data = new PrintSetData()
            {
                TenantId = AppCache.LoginData.TenantId,
                BranchId = AppCache.LoginData.BranchId,
                SetName = _setName,
                CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            return Insert(data, null);
        }

        public override SQLResult<object> Insert(object _setData, object _detail)
        {
            var res = new SQLResult<object>();
            var data = _setData as PrintSetData;
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL();
            try
            {
                var row = ComEntityBase.CreateRow("PrintSets", "SetId", null, trans);
                FillRow(row, data);
                var dt = row.Table;
                dt.Rows.Add(row);
                ComEntityBase.SaveTable(dt, trans);
                using (var cmd = trans.Connection.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandText = "select last_insert_rowid()";
                    data.SetId = Convert.ToInt64(cmd.ExecuteScalar());
                }
                trans.Commit();
                res.Data = data;
            }
            catch (Exception err)
            {
                res.ErrMessage = "error from PrintSetProxy.Insert():" + err.Message;
            }
            finally
            {
                trans.Dispose();
            }
            return res;
        }

        public override SQLResult<object> Update(object _setData, object _detail)
        {
            var res = new SQLResult<object>();
            var data = _setData as PrintSetData;
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL();
            try
            {
                data.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                var row = ComEntityBase.CreateRow("PrintSets", "SetId", null, trans);
                FillRow(row, data);
                ComEntityBase.Update(row, "SetId=@SetId", trans, new SQLiteParameter("@SetId", data.SetId));
                trans.Commit();
                res.Data = data;
            }
            catch (Exception err)
            {
                res.ErrMessage = "error from PrintSetProxy.Update():" + err.Message;
            }
            finally
            {
                trans.Dispose();
            }
            return res;
        }

        public override SQLResult<object> Delete(object _setData)
        {
            var res = new SQLResult<object>();
            var data = _setData as PrintSetData;
            SQLiteTransaction trans = SystemConnection.GetSQLiteTransactionSQL();
            try
            {
                ComEntityBase.Delete("PrintSetDetails", "SetId=@SetId", trans, new SQLiteParameter("@SetId", data.SetId));
                ComEntityBase.Delete("PrintSets", "SetId=@SetId", trans, new SQLiteParameter("@SetId", data.SetId));
                trans.Commit();
                res.Data = data;
            }
            catch (Exception err)
            {
                trans.Rollback();
                res.ErrMessage = "error from PrintSetProxy.Delete():" + err.Message;
            }
            finally
            {
                trans.Dispose();
            }
            return res;
        }

        private static void FillRow(System.Data.DataRow _row, PrintSetData _data)
        {
            Table.SetValue(_row, "TenantId", _data.TenantId);
            Table.SetValue(_row, "BranchId", _data.BranchId);
            Table.SetValue(_row, "SetName", _data.SetName);
            Table.SetValue(_row, "CreatorId", _data.CreatorId);
            Table.SetValue(_row, "CreatorName", _data.CreatorName);
            Table.SetValue(_row, "CreateTime", _data.CreateTime);
            Table.SetValue(_row, "UpdatorId", _data.UpdatorId);
            Table.SetValue(_row, "UpdatorName", _data.UpdatorName);
            Table.SetValue(_row, "UpdateTime", _data.UpdateTime);
        }
    }
}
