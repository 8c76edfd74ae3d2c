/*
 * Keeps print label templates in the local SQLite table t_label_print_label, and the printer
 * chosen for each label in t_label_print_label_printer. The constructor caches sid, spid and the
 * current user. Insert, Update, Select, SelectById, Delete and InitLabelTemplate use those cached
 * values, while CheckPrintName and GetLabelPrinter read CommBusiness directly. appupdateflag
 * tracks sync state: Insert, Update and Delete set it nonzero, GetNotUploadLabel collects shared
 * rows whose flag is nonzero, and the two upload methods set it back to 0. InitLabelTemplate seeds
 * six preset templates under fixed LabelIds, and UpdateLabelTemplate and UpdateLabelItemUserId
 * rewrite values in rows that are already stored.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Models.LabelModel;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness
{
    public partial class PrintLabelBusiness : IPrintLabelBusiness
    {
        /// <summary>
        /// Captured once in the constructor. If systemParam was null at construction, these keep 0
        /// and null, and every query and insert below that uses them runs with those values.
        /// </summary>
        int sid;
        int spid;
        string creatorId;
        string creatorName;

        /// <summary>
        /// 预设标签1
        /// </summary>
        static string content1 = "{'Width':160,'Height':120,'PageRowCount':1,'PageColCount':1,'ElementList':[{'ElementType':3,'PresentType':0,'FieldName':'productname','Text':'商品名称','Left':8,'Top':8,'Width':144,'Height':24,'Font':'宋体, 10pt','Bold':true},{'ElementType':3,'PresentType':0,'FieldName':'sellprice','Text':'价格','Left':8,'Top':36,'Width':144,'Height':24,'Font':'宋体, 12pt','Bold':true},{'ElementType':3,'PresentType':1,'FieldName':'productcode','Text':'商品条形码','Left':8,'Top':64,'Width':144,'Height':48,'Font':'宋体, 8pt','Bold':false}]}";
        /// <summary>
        /// 预设标签2
        /// </summary>
        static string content2 = "{'Width':240,'Height':160,'PageRowCount':1,'PageColCount':1,'ElementList':[{'ElementType':3,'PresentType':0,'FieldName':'productname','Text':'商品名称','Left':8,'Top':8,'Width':224,'Height':24,'Font':'宋体, 11pt','Bold':true},{'ElementType':3,'PresentType':0,'FieldName':'productsize','Text':'规格','Left':8,'Top':36,'Width':108,'Height':20,'Font':'宋体, 9pt','Bold':false},{'ElementType':3,'PresentType':0,'FieldName':'productunit','Text':'单位','Left':124,'Top':36,'Width':100,'Height':20,'Font':'宋体, 9pt','Bold':false},{'ElementType':3,'PresentType':0,'FieldName':'home','Text':'产地','Left':8,'Top':60,'Width':216,'Height':20,'Font':'宋体, 9pt','Bold':false},{'ElementType':3,'PresentType':0,'FieldName':'sellprice','Text':'价格','Left':8,'Top':84,'Width':108,'Height':28,'Font':'宋体, 14pt','Bold':true},{'ElementType':3,'PresentType':1,'FieldName':'productcode','Text':'商品条形码','Left':124,'Top':84,'Width':100,'Height':64,'Font':'宋体, 8pt','Bold':false}]}";
        /// <summary>
        /// 预设标签3
        /// </summary>
        static string content3 = "{'Width':200,'Height':120,'PageRowCount':1,'PageColCount':1,'ElementList':[{'ElementType':3,'PresentType':0,'FieldName':'productname','Text':'商品名称','Left':8,'Top':6,'Width':184,'Height':22,'Font':'宋体, 10pt','Bold':true},{'ElementType':3,'PresentType':0,'FieldName':'mprice1','Text':'会员价1','Left':8,'Top':32,'Width':90,'Height':22,'Font':'宋体, 10pt','Bold':false},{'ElementType':3,'PresentType':0,'FieldName':'sellprice','Text':'价格','Left':104,'Top':32,'Width':88,'Height':22,'Font':'宋体, 10pt','Bold':false},{'ElementType':3,'PresentType':1,'FieldName':'productcode','Text':'商品条形码','Left':8,'Top':58,'Width':184,'Height':54,'Font':'宋体, 8pt','Bold':false}]}";
        /// <summary>
        /// 预设标签4
        /// </summary>
        static string content4 = "{'Width':160,'Height':120,'PageRowCount':1,'PageColCount':1,'ElementList':[{'ElementType':3,'PresentType':0,'FieldName':'productname','Text':'商品名称','Left':8,'Top':6,'Width':144,'Height':20,'Font':'宋体, 9pt','Bold':true},{'ElementType':3,'PresentType':0,'FieldName':'sellprice','Text':'价格','Left':8,'Top':28,'Width':70,'Height':20,'Font':'宋体, 9pt','Bold':false},{'ElementType':3,'PresentType':0,'FieldName':'productweight','Text':'重量','Left':82,'Top':28,'Width':70,'Height':20,'Font':'宋体, 9pt','Bold':false},{'ElementType':2,'PresentType':0,'FieldName':'','Text':'','Left':8,'Top':50,'Width':144,'Height':18,'Font':'宋体, 8pt','Bold':false,'TimeFormat':'yyyy-MM-dd'},{'ElementType':3,'PresentType':1,'FieldName':'baractvalue','Text':'商品条码','Left':8,'Top':70,'Width':144,'Height':44,'Font':'宋体, 8pt','Bold':false}]}";
        /// <summary>
        /// 预设标签5
        /// </summary>
        static string content5 = "{'Width':160,'Height':120,'PageRowCount':1,'PageColCount':1,'ElementList':[{'ElementType':3,'PresentType':0,'FieldName':'productname','Text':'商品名称','Left':8,'Top':8,'Width':144,'Height':26,'Font':'宋体, 11pt','Bold':true},{'ElementType':3,'PresentType':0,'FieldName':'comment','Text':'备注','Left':8,'Top':38,'Width':144,'Height':40,'Font':'宋体, 9pt','Bold':false},{'ElementType':2,'PresentType':0,'FieldName':'','Text':'','Left':8,'Top':86,'Width':144,'Height':22,'Font':'宋体, 8pt','Bold':false,'TimeFormat':'MM-dd HH:mm'}]}";
        /// <summary>
        /// 预设标签6
        /// </summary>
        static string content6 = "{'Width':128,'Height':76,'PageRowCount':1,'PageColCount':1,'ElementList':[{'ElementType':3,'PresentType':0,'FieldName':'productname','Text':'商品名称','Left':4,'Top':4,'Width':120,'Height':22,'Font':'宋体, 9pt','Bold':true},{'ElementType':3,'PresentType':0,'FieldName':'comment','Text':'备注','Left':4,'Top':28,'Width':120,'Height':22,'Font':'宋体, 8pt','Bold':false},{'ElementType':2,'PresentType':0,'FieldName':'','Text':'','Left':4,'Top':54,'Width':120,'Height':18,'Font':'宋体, 7pt','Bold':false,'TimeFormat':'MM-dd HH:mm'}]}";

        /// <summary>
        /// Copies the store ids and the logged-in user from CommBusiness.systemParam. A change to
        /// systemParam after construction is not seen by this instance, except in CheckPrintName
        /// and GetLabelPrinter, which read CommBusiness on each call.
        /// </summary>
        public PrintLabelBusiness()
        {
            if (CommBusiness.systemParam != null)
            {
                this.sid = CommBusiness.systemParam.sid;
                this.spid = CommBusiness.systemParam.spid;
                this.creatorId = CommBusiness.systemParam.SysUserModel.userid;
                this.creatorName = CommBusiness.systemParam.SysUserModel.name;
            }


        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil, and null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns false when an active row (status=1) with the same LabelName already exists for
        /// the current sid and spid, and true otherwise. It also returns true when the scalar comes
        /// back null.
        /// </summary>
        public bool CheckPrintName(string LabelName)
        {
            int sid = CommBusiness.systemParam.sid;
            int spid = CommBusiness.systemParam.spid;
            // sid and spid are read from systemParam at call time, not from the cached fields, so
            // this throws if systemParam is null.
            object ob = DbHelper.ExecuteScalar(string.Format("select count(1) from t_label_print_label where status=1 and LabelName='{0}' and sid={1} and spid={2}", EscapeSql(LabelName),sid,spid));
            if (ob!=null&&int.Parse(ob.ToString())>=1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills in the keys and audit fields itself and ignores any LabelId, id, sid, spid or
        /// creator values the caller set. It returns the completed model on success and null on
        /// failure or on any exception.
        /// </summary>
        public t_label_print_label_Model Insert(t_label_print_label_Model model)
        {
            try
            {
                // Both maxima are taken over the whole table, across all sid values, so a new row
                // always gets a number above every existing one. For example, once the presets
                // exist, a max LabelId of 99972290000106 makes the new LabelId 99972290000107.
                string sql1 = string.Format("select max(LabelId) from t_label_print_label");
                string sql2 = string.Format("select max(id) from t_label_print_label");
                long ss = (long)DbHelper.ExecuteScalar(sql1);
                object ob = DbHelper.ExecuteScalar(sql2);

                // The cast to long expects the scalar to be a long. If the cast throws, the catch
                // block logs the error and the method returns null.
                model.LabelId = ss + 1;
                model.sid = sid;
                model.spid = spid;
                model.CreateTime = DateTime.Now;
                model.CreatorId = creatorId;
                model.CreatorName = creatorName;
                model.appupdateflag = 1;
                // A null or blank max(id), as happens with no rows, starts id at 1. Otherwise id
                // is one more than the maximum, so a maximum of 41 gives 42.
                if (ob != null && !string.IsNullOrWhiteSpace(ob.ToString()))
                {
                    model.id = int.Parse(ob.ToString()) + 1;
                }
                else
                {
                    model.id = 1;
                }
                
                // appupdateflag=1 marks the new row as pending, and GetNotUploadLabel picks it up
                // if isshare is 1. UpdateTime and the updator fields are bound from whatever the
                // caller left on the model.
                string sql = @"INSERT INTO t_label_print_label (                                    
                                     sid,
                                     spid,
                                     LabelId,
                                     LabelName,
                                     Content,
                                     CreateTime,
                                     CreatorId,
                                     CreatorName,
                                     UpdateTime,
                                     UpdatorId,
                                     UpdatorName,
                                     id,
                                     appupdateflag,
                                     isshare
                                 )
                                 values(
                                        @sid,
                                        @spid,
                                        @LabelId,
                                        @LabelName,
                                        @Content,
                                        @CreateTime,
                                        @CreatorId,
                                        @CreatorName,
                                        @UpdateTime,
                                        @UpdatorId,
                                        @UpdatorName,
                                        @id,
                                        @appupdateflag,
                                        @isshare)
                                    ";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@sid",model.sid),
                    new SQLiteParameter("@spid",model.spid),
                    new SQLiteParameter("@LabelId",model.LabelId),
                    new SQLiteParameter("@LabelName",model.LabelName),
                    new SQLiteParameter("@Content",model.Content),
                    new SQLiteParameter("@CreateTime",model.CreateTime),
                    new SQLiteParameter("@CreatorId",model.CreatorId),
                    new SQLiteParameter("@CreatorName",model.CreatorName),
                    new SQLiteParameter("@UpdateTime",model.UpdateTime),
                    new SQLiteParameter("@UpdatorId",model.UpdatorId),
                    new SQLiteParameter("@UpdatorName",model.UpdatorName),
                    new SQLiteParameter("@id",model.id),
                    new SQLiteParameter("@appupdateflag",model.appupdateflag),
                    new SQLiteParameter("@isshare",model.isshare)
                                     };
                // The model is returned only when DbHelper reports success, so callers can read
                // the generated LabelId and id from the result.
                if (DbHelper.ExecuteSql(sql, parameters))
                {
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Log4NetService.ErrorLog("PrintLabelBusiness Insert 异常:" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Rows are matched by LabelId alone, not by sid or spid. A label that was uploaded before
        /// (IsUpload == 1) gets flag 3, and one never uploaded keeps flag 1, so the upload step can
        /// tell edits from new rows.
        /// </summary>
        public t_label_print_label_Model Update(t_label_print_label_Model model)
        {
            try
            {
                model.UpdateTime = DateTime.Now;
                model.UpdatorId = creatorId;
                model.UpdatorName = creatorName;
                if (model.IsUpload == 1)
                {
                    model.appupdateflag = 3;
                }
                else {
                    model.appupdateflag = 1;
                }

                // CreateTime and the creator columns are not touched, so only the updator fields
                // and the label's data change.
                string sql = @"update t_label_print_label set LabelName=@LabelName,Content=@Content,
                                 UpdateTime=@UpdateTime,UpdatorId=@UpdatorId,UpdatorName=@UpdatorName,appupdateflag=@appupdateflag,isshare=@isshare   
                                 where LabelId=@LabelId";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@LabelId",model.LabelId),
                    new SQLiteParameter("@LabelName",model.LabelName),
                    new SQLiteParameter("@Content",model.Content),
                    new SQLiteParameter("@UpdateTime",model.UpdateTime),
                    new SQLiteParameter("@UpdatorId",model.UpdatorId),
                    new SQLiteParameter("@UpdatorName",model.UpdatorName),
                    new SQLiteParameter("@appupdateflag",model.appupdateflag),
                    new SQLiteParameter("@isshare",model.isshare)
                                     };
                if (DbHelper.ExecuteSql(sql, parameters))
                {
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Log4NetService.ErrorLog("PrintLabelBusiness Insert 异常:" + e.ToString());
                 return null;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the query fails.
        /// </summary>
        public List<t_label_print_label_Model> Select()
        {
            // Because AND binds tighter than OR, this reads as (active and this spid and this sid)
            // or (shared and active). The list therefore also includes shared labels from any
            // store.
            string sql =string.Format("select *from t_label_print_label where status=1 and  spid={0}  and sid={1} or (isshare=1 and status=1)",spid,sid);
            try
            {
                return DbHelper.ExecuteList<t_label_print_label_Model>(sql);
            }
            catch (Exception e)
            {
                Log4NetService.ErrorLog("PrintLabelBusiness Select 异常:" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The parameter is matched against LabelId, not the id column. Only spid is checked, so a
        /// LabelId that spid shares with another sid can match that row.
        /// </summary>
        public t_label_print_label_Model SelectById(long id)
        {
            string sql = string.Format("select * from t_label_print_label where status=1 and  spid = {0} and LabelId = {1}", spid, id);
            try
            {
                return DbHelper.ExecuteObject<t_label_print_label_Model>(sql);
            }
            catch (Exception e)
            {
                Log4NetService.ErrorLog("PrintLabelBusiness Select 异常:" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// A soft delete: the row stays in the table with status=0, so Select, SelectById and
        /// CheckPrintName no longer see it. appupdateflag=2 marks it as a pending deletion, and
        /// UpdateTime takes SQLite's current local time.
        /// </summary>
        public bool Delete(long labelId)
        {
            return DbHelper.ExecuteSql(string.Format("update  t_label_print_label set status=0,appupdateflag=2,UpdateTime=datetime(CURRENT_TIMESTAMP,'localtime') where LabelId={0}  and spid={1}", labelId, spid));
        }

        /// <summary>
        /// 初始化预设标签模板
        /// </summary>
        /// <returns></returns>
        public bool InitLabelTemplate()
        {
            //判断是否有预设标签1
            if (this.ExistData("select count(1) from  t_label_print_label where labelId='99972290000001' and sid=" + sid).ToString() != "1")
            {
                // Each preset is checked by its fixed LabelId for the cached sid and inserted when
                // the count text is anything other than "1". The template's single quotes are
                // turned into double quotes, which gives valid JSON and keeps the string from
                // breaking the quoted SQL literal. No id or appupdateflag is written here.
                this.ExecuteSql("insert into t_label_print_label([sid],[spid],[LabelId],[LabelName],[Content],[CreateTime],[CreatorId],[CreatorName],[UpdateTime],[UpdatorId],[UpdatorName])Values('" + sid.ToString() + "','" + spid.ToString() + "','99972290000001','预设标签1','" + content1.Replace("'", "\"") + "','2019-07-04 14:02:02','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "','2019-09-12 17:10:49','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "')");
            }
            //判断是否有预设标签2
            if (this.ExistData("select count(1) from  t_label_print_label where labelid='99972290000002' and sid=" + sid).ToString() != "1")
            {
                this.ExecuteSql("insert into t_label_print_label([sid],[spid],[LabelId],[LabelName],[Content],[CreateTime],[CreatorId],[CreatorName],[UpdateTime],[UpdatorId],[UpdatorName])Values('" + sid.ToString() + "','" + spid.ToString() + "','99972290000002','预设标签2','" + content2.Replace("'", "\"") + "','2019-07-04 14:02:02','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "','2019-09-12 17:10:49','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "')");
            }
            //判断是否有预设标签3
            if (this.ExistData("select count(1) from  t_label_print_label where labelid='99972290000003' and sid=" + sid).ToString() != "1")
            {
                this.ExecuteSql("insert into t_label_print_label([sid],[spid],[LabelId],[LabelName],[Content],[CreateTime],[CreatorId],[CreatorName],[UpdateTime],[UpdatorId],[UpdatorName])Values('" + sid.ToString() + "','" + spid.ToString() + "','99972290000003','预设标签3','" + content3.Replace("'", "\"") + "','2019-07-04 14:02:02','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "','2019-09-12 17:10:49','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "')");
            }
            //判断是否有预设标签4
            if (this.ExistData("select count(1) from  t_label_print_label where labelid='99972290000004' and sid=" + sid).ToString() != "1")
            {
                // Presets 4 to 6 are stored under descriptive names instead of 预设标签N.
                // GetNotUploadLabel excludes the two 杯贴 names but not this one.
                this.ExecuteSql("insert into t_label_print_label([sid],[spid],[LabelId],[LabelName],[Content],[CreateTime],[CreatorId],[CreatorName],[UpdateTime],[UpdatorId],[UpdatorName])Values('" + sid.ToString() + "','" + spid.ToString() + "','99972290000004','称重标签（40*30）','" + content4.Replace("'", "\"") + "','2019-07-04 14:02:02','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "','2019-09-12 17:10:49','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "')");
            }
            //判断是否有预设标签5
            if (this.ExistData("select count(1) from  t_label_print_label where labelid='99972290000105' and sid=" + sid).ToString() != "1")
            {
                this.ExecuteSql("insert into t_label_print_label([sid],[spid],[LabelId],[LabelName],[Content],[CreateTime],[CreatorId],[CreatorName],[UpdateTime],[UpdatorId],[UpdatorName])Values('" + sid.ToString() + "','" + spid.ToString() + "','99972290000105','杯贴标签（40*30）','" + content5.Replace("'", "\"") + "','2019-07-04 14:02:02','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "','2019-09-12 17:10:49','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "')");
            }
            //判断是否有预设标签6
            if (this.ExistData("select count(1) from  t_label_print_label where labelid='99972290000106' and sid=" + sid).ToString() != "1")
            {
                this.ExecuteSql("insert into t_label_print_label([sid],[spid],[LabelId],[LabelName],[Content],[CreateTime],[CreatorId],[CreatorName],[UpdateTime],[UpdatorId],[UpdatorName])Values('" + sid.ToString() + "','" + spid.ToString() + "','99972290000106','杯贴标签（32*19）','" + content6.Replace("'", "\"") + "','2019-07-04 14:02:02','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "','2019-09-12 17:10:49','" + EscapeSql(creatorId) + "','" + EscapeSql(creatorName) + "')");
            }
           
            // Returns true whatever the inserts returned, so callers cannot use the result to
            // detect a failed seed.
            return true;
        }
        /// <summary>
        /// Returns the raw scalar. InitLabelTemplate compares its text with "1".
        /// </summary>
        private object ExistData(string sql)
        {
            return DbHelper.ExecuteScalar(sql);
        }
        private bool ExecuteSql(string sql)
        {
            return DbHelper.ExecuteSql(sql);
        }

        /// <summary>
        /// 获取未上传的模板的记录
        /// </summary>
        /// <returns></returns>
        public List<t_label_print_label_Model> GetNotUploadLabel()
        {

            // Picks shared rows that are still pending (flag 1, 2 or 3 as set above) and leaves
            // out rows created by '默认' and five of the preset names. The query has no sid or spid
            // filter.
            return DbHelper.ExecuteList<t_label_print_label_Model>("select *from t_label_print_label where isshare=1 and appupdateflag>0 and CreatorName!='默认' and LabelName!='预设标签1' and LabelName!='预设标签2'  and LabelName!='预设标签3'  and LabelName!='杯贴标签（40*30）' and LabelName!='杯贴标签（32*19）'");
        }

        /// <summary>
        /// 上传模板成功后 更新本地状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateLabelUpload(string oldid, string id)
        {
            // Called after an upload succeeds. It replaces the local id with the id given in the
            // id argument, clears the pending flag and sets IsUpload, so a later Update sets flag
            // 3 instead of 1.
            return DbHelper.ExecuteSql(string.Format("update t_label_print_label set appupdateflag=0,IsUpload=1,id ='{0}' where id='{1}'", EscapeSql(id), EscapeSql(oldid)));
        }

        /// <summary>
        /// 上传模板成功后 更新本地状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateOldLabelUpload(long oldlabalbelid, string id)
        {
            // Does the same as UpdateLabelUpload but finds the row by LabelId, for rows whose
            // local id is not usable as the key.
            return DbHelper.ExecuteSql(string.Format("update t_label_print_label set appupdateflag=0,IsUpload=1,id ='{0}' where LabelId='{1}'", EscapeSql(id), oldlabalbelid));
        }

        /// <summary>
        /// 更新下载下来的制卡人编号和名称
        /// </summary>
        public void UpdateLabelItemUserId()
        {
            // For rows whose CreatorId equals some sys_user.id, all four creator and updator
            // columns are set from that one user's userid and name. The updator fields therefore
            // end up naming the creator too.
            DbHelper.ExecuteSql(@"Update t_label_print_label 
                            set CreatorId = (select userid from sys_user where t_label_print_label.CreatorId = sys_user.id),
                                CreatorName = (select name from sys_user where t_label_print_label.CreatorId = sys_user.id),
                                UpdatorId = (select userid from sys_user where t_label_print_label.CreatorId = sys_user.id),
                                UpdatorName = (select name from sys_user where t_label_print_label.CreatorId = sys_user.id) 
                            where CreatorId = (select id from sys_user where t_label_print_label.CreatorId = sys_user.id)");

            // Runs after the mapping above, so it changes only rows whose CreatorId is still '1'.
            // It assigns them to the user named 系统管理员, and if no such user exists the subqueries
            // give null.
            DbHelper.ExecuteSql(@"Update t_label_print_label 
                            set CreatorId = (select userid from sys_user where name='系统管理员') ,
                                CreatorName = (select name from sys_user where name='系统管理员') ,
                                UpdatorId = (select userid from sys_user where name='系统管理员'),
                                UpdatorName = (select name from sys_user where name='系统管理员')  
                            where CreatorId = '1'");
        }
        /// <summary>
        /// 判断默认模板样式是否有变化
        /// </summary>
        /// <returns></returns> 
        public void UpdateLabelTemplate()
        {
            // Content  id 预设标签1
            t_label_print_label_Model model = DbHelper.ExecuteObject<t_label_print_label_Model>("select *from t_label_print_label where LabelId='99972290000001'");
            // If preset 1 is missing, the method returns here, and the preset 2 check below is
            // skipped as well.
            if (model==null)
            {
                return;
            }
            // Counts how many field-name renames were applied, so the row is written back at most
            // once. For example, content holding both Producer and VipPrice gives isupdate=2 and
            // still only one update.
            int isupdate=0;
            if (model.Content.Contains("Producer"))
            {
                model.Content = model.Content.Replace("Producer", "home");
                isupdate++;
            }
            if (model.Content.Contains("VipPrice"))
            {
                model.Content = model.Content.Replace("VipPrice", "mprice1");
                isupdate++;
            }
            if (isupdate>0)
            {
                // Writing back the renamed fields home and mprice1 brings the stored template in
                // line with the field names used in the built-in content strings.
                DbHelper.ExecuteSql("Update t_label_print_label set Content='"+EscapeSql(model.Content)+"' where LabelId='99972290000001'");
            }

            // Preset 2 is checked only for Producer. Neither lookup filters by sid, so
            // ExecuteObject works on whichever row the query yields for that LabelId.
            t_label_print_label_Model model1 = DbHelper.ExecuteObject<t_label_print_label_Model>("select *from t_label_print_label where LabelId='99972290000002'");
            if (model1 != null && model1.Content.Contains("Producer"))
            {
                model1.Content = model1.Content.Replace("Producer", "home");
                DbHelper.ExecuteSql("Update t_label_print_label set Content='" + EscapeSql(model1.Content) + "' where LabelId='99972290000002'");
            }

        }
        /// <summary>
        /// 更新或添加打印机
        /// </summary>
        /// <param name="labelprinter"></param>
        /// <returns></returns>
        public bool UpdateLabelPrinter(t_label_print_label_printer_Model labelprinter)
        {
            //判断是否已有
            if(DbHelper.execSqlInt(string.Format("select count(*) from t_label_print_label_printer where LabelId='{0}' and sid={1} and spid={2}", labelprinter.LabelId, labelprinter.sid,labelprinter.spid))>0)
            {
                // An existing assignment for this LabelId, sid and spid has only its Printer
                // replaced. sid and spid come from the passed model, not from the cached fields.
                return DbHelper.ExecuteSql(string.Format("update t_label_print_label_printer set Printer='{0}' where LabelId='{1}' and sid={2} and spid={3}", EscapeSql(labelprinter.Printer), labelprinter.LabelId, labelprinter.sid, labelprinter.spid));
            }
            // Reached only when the count above is zero, so each LabelId, sid and spid pair gets
            // at most one row from this method.
            string sql = @"INSERT INTO t_label_print_label_printer (                                    
                                     sid,
                                     spid,
                                     LabelId,
                                     Printer                                
                                 )
                                 values(
                                        @sid,
                                        @spid,
                                        @LabelId,
                                        @Printer
                                      )
                                    ";
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@sid",labelprinter.sid),
                    new SQLiteParameter("@spid",labelprinter.spid),
                    new SQLiteParameter("@LabelId",labelprinter.LabelId),
                    new SQLiteParameter("@Printer",labelprinter.Printer),
                                     };
            // Returns DbHelper's success flag for the insert.
            return DbHelper.ExecuteSql(sql,parameters);
        }
        /// <summary>
        /// 按ID获取打印机
        /// </summary>
        /// <param name="labelid"></param>
        /// <returns></returns>
        public t_label_print_label_printer_Model GetLabelPrinter(long labelid)
        {
            // Looks up the printer for the store given by CommBusiness.SID and CommBusiness.SPID
            // at call time. The result is whatever ExecuteObject yields when no row matches.
            return DbHelper.ExecuteObject<t_label_print_label_printer_Model>(string.Format("select *from t_label_print_label_printer where sid={0} and spid ={1} and LabelId='{2}'", CommBusiness.SID, CommBusiness.SPID, labelid));
        }
    }
}
