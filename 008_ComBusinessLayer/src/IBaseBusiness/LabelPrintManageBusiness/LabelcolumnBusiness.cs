/*
 * Replaces and reads the label column settings kept in the SQLite table t_label_column through
 * DbHelper. AddLabelColum clears the table and then writes the given list, so a later
 * GetLabelColumn returns that list; both methods log failures through Log4NetService instead of
 * throwing.
 */
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Models.LabelModel;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness
{
    public class LabelcolumnBusiness: ILabelcolumnBusiness
    {
        /// <summary>
        /// 上传列表
        /// </summary>
        /// <param name="t_Label_Column_Models"></param>
        /// <returns></returns>
        public bool AddLabelColum(List<t_label_column_Model> t_Label_Column_Models)
        {
            // The whole table is emptied first, so the list passed in becomes the full set of rows
            // rather than being merged; an empty list leaves the table empty and still returns
            // true.
            var bo_flag = DbHelper.ExecuteSql("delete from t_label_column");
            if (bo_flag == false)
            {
                Log4NetService.ErrorLog("LabelColum删除失败");
                return false;
            }

            try
            {

                var sql_string = @"insert into t_label_column (sid,spid,Column,IsDisplay) values(@sid,@spid,@Column,@IsDisplay) ";

                var lst_t_label_column_Model_obj = new List<SQLiteParameter[]>();

                // A null list throws here and is caught below, returning false after the delete
                // has already run.
                foreach (var t_Label_Column_Model_obj in t_Label_Column_Models)
                {
                    SQLiteParameter[] parameters = {

                    new SQLiteParameter("@sid",t_Label_Column_Model_obj.sid ),
                    new SQLiteParameter("@spid",t_Label_Column_Model_obj.spid),
                    new SQLiteParameter("@Column",t_Label_Column_Model_obj.Column),
                    new SQLiteParameter("@IsDisplay",t_Label_Column_Model_obj.IsDisplay)

                     };

                    lst_t_label_column_Model_obj.Add(parameters);
                }

                // One parameter array per model goes with the same statement, so each model
                // becomes one inserted row.
                DbHelper.ExecuteSql(sql_string, lst_t_label_column_Model_obj);
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("LabelColum添加失败" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Label列展示
        /// </summary>
        /// <returns></returns>
        public List<t_label_column_Model> GetLabelColumn()
        {
            try
            {
              return  DbHelper.ExecuteList<t_label_column_Model>("select *from t_label_column");
            }
            catch (Exception ex)
            {
                Log4NetService.ErrorLog("获取GetLabelColum失败" + ex.Message);
                // Callers get null, not an empty list, when the query throws.
                return null;
            }
        }

    }
}
