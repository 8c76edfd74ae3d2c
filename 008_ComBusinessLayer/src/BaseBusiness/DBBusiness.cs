/*
 * Reads and writes the point-of-sale terminal's settings in the t_bi_parameter table and maintains
 * printer, category, queue and business-data tables in the local SQLite database through DbHelper.
 * Settings rows are keyed by code and type plus the current store ids sid and spid, which are read
 * from CommBusiness.systemParam at every call. Most setters count the matching rows first, then
 * either insert a parameterized row or run an UPDATE built by concatenation, with text values
 * passed through EscapeSql. Most getters return the stored value or a fixed fallback, so callers
 * never have to tell a missing row from a blank one. The list loaders mostly catch and log errors
 * and return whatever they built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Models.DBModels;
using System.Data.SQLite;
using SeviceLayer.DbService;
using Models;
using Models.PrintModels;
using Models.LabelModel;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Static facade: it holds no per-call state of its own, and every method reaches the database
    /// directly through DbHelper.
    /// </summary>
    public static class DBBusiness
    {
        /// <summary>
        /// sid is an int and goes into the SQL as digits. code has each single quote doubled, so a
        /// code of ab'c is sent as 'ab''c'. DbHelper.ExecuteObject maps the row to the model.
        /// </summary>
        public static t_bi_parameter_Model GetParameter(int sid, string code)
        {
            string str = string.Format("select * From t_bi_parameter where sid={0} and code='{1}'", sid, EscapeSql(code));
            return DbHelper.ExecuteObject<t_bi_parameter_Model>(str);
        }

        /// <summary>
        /// Same lookup as the two-argument overload, with an added filter on type. type is escaped
        /// the same way as code.
        /// </summary>
        public static t_bi_parameter_Model GetParameter(int sid, string code, string type)
        {
            string str = string.Format("select * From t_bi_parameter where sid={0} and code='{1}' and type = '{2}'", sid, EscapeSql(code), EscapeSql(type));
            return DbHelper.ExecuteObject<t_bi_parameter_Model>(str);
        }

        /// <summary>
        /// Shared instance created once, when DBBusiness is first touched. Every caller reaches the
        /// same object through this public field.
        /// </summary>
        public static ProductDBBusiness ProductBusiness = new ProductDBBusiness();

        /// <summary>
        /// Shared SysUserBusiness instance, built during static initialization together with the
        /// other fields.
        /// </summary>
        public static SysUserBusiness UserBusiness = new SysUserBusiness();

        /// <summary>
        /// Shared MasterDBBusiness instance. The field is not readonly, so any code can reassign it
        /// for all callers.
        /// </summary>
        public static MasterDBBusiness MasterDBBusiness = new MasterDBBusiness();

        /// <summary>
        /// Shared DetailBusiness instance exposed through the facade.
        /// </summary>
        public static DetailBusiness DetailBusiness = new DetailBusiness();

        /// <summary>
        /// Shared StockBusiness instance exposed through the facade.
        /// </summary>
        public static StockBusiness StockBusiness = new StockBusiness();

        /// <summary>
        /// Shared ParamBusiness instance exposed through the facade.
        /// </summary>
        public static ParamBusiness ParamBusiness = new ParamBusiness();

        /// <summary>
        /// Declared by interface type, so code that reads this field only sees the
        /// IUpdateDataBusiness contract, while the object is an UpdateDataBusiness.
        /// </summary>
        public static ComBusinessLayer.IBaseBusiness.IUpdateDataBusiness UpdateDataBusiness = new UpdateDataBusiness();

        /// <summary>
        /// Exposed as IStoreBusiness and backed by a StoreBusiness created at static
        /// initialization.
        /// </summary>
        public static ComBusinessLayer.IBaseBusiness.IStoreBusiness StoreBusiness = new StoreBusiness();

        /// <summary>
        /// Exposed as ITurnWorkBusiness and backed by a TurnWorkBusiness instance.
        /// </summary>
        public static ComBusinessLayer.IBaseBusiness.ITurnWorkBusiness TurnWorkBusiness = new TurnWorkBusiness();

        /// <summary>
        /// Exposed as IMemberBusiness and backed by a MemberBusiness instance.
        /// </summary>
        public static ComBusinessLayer.IBaseBusiness.IMemberBusiness memberBusiness = new MemberBusiness();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Only single quotes are changed. it's becomes it''s, which closes the SQL literal
            // correctly. A null input returns null, and when that null is concatenated into a
            // query it becomes an empty string, so the SQL gets ''.
            return value == null ? null : value.Replace("'", "''");
        }
        
        /// <summary>
        /// 刷新NGBar参数 负库存参数 0 关闭 1 开启警告 2 开启禁止销售 四个类型
        /// 零售 A 批发 B 连锁 C 生鲜 D
        /// </summary>
        public static void RefreshNGBarParameter(int NGBar, string Paramtype)
        {
            // The row is located by sid, code and type. The update below filters by code, type, sid
            // and spid.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where sid= " +
                        CommBusiness.systemParam.sid.ToString() + " and code='NGBarParame' and type='" + EscapeSql(Paramtype) + "'");
            // Any of three results sends control to the insert: a null scalar, a blank string, or
            // a count of zero. Any count of one or more goes to the update branch.
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The insert binds parameters instead of splicing text, so Paramtype goes in
                // unescaped here. The value is the integer as text, so NGBar 2 is stored as "2".
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                  new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                  new SQLiteParameter("@code", "NGBarParame"), 
                                                  new SQLiteParameter("@value", NGBar.ToString()),
                                                  new SQLiteParameter("@type",Paramtype)};
                // This creates the first NGBarParame row for this sid, spid and type. Later calls
                // find it through the count query and take the update path.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + NGBar.ToString() + "' where code='NGBarParame' and type='" + EscapeSql(Paramtype) + "' and sid=" +
                        CommBusiness.systemParam.sid.ToString() + " and spid=" + CommBusiness.systemParam.spid.ToString();
                // NGBar is an int, so its ToString output contains no quote and is put into the
                // SQL directly. Only Paramtype needs escaping.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 刷新模糊查询参数 前台会员商品模糊查询 0 不启用 1启用
        /// 零售 A 批发 B 连锁 C 生鲜 D
        /// </summary>
        public static void RefreshFuzzyQueryParameter(bool FuzzyQuery, string Paramtype)
        {
            // Same count-then-insert-or-update flow as the NGBar setter, using the code
            // FuzzyQueryParame.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where sid= " +
                        CommBusiness.systemParam.sid.ToString() + " and code='FuzzyQueryParame' and type='" + EscapeSql(Paramtype) + "'");
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The value is bool.ToString(), so the stored text is "True" or "False", not a
                // digit.
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                  new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                  new SQLiteParameter("@code", "FuzzyQueryParame"), 
                                                  new SQLiteParameter("@value", FuzzyQuery.ToString()),
                                                  new SQLiteParameter("@type",Paramtype)};
                // Runs only when no FuzzyQueryParame row of this type exists for the sid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + FuzzyQuery.ToString() + "' where code='FuzzyQueryParame' and type='" + EscapeSql(Paramtype) + "' and sid=" +
                        CommBusiness.systemParam.sid.ToString() + " and spid=" + CommBusiness.systemParam.spid.ToString();
                // The update matches on sid and spid together, the same ids the insert branch
                // writes.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取前台会员模糊查询开关设置
        /// 零售 A 批发 B 连锁 C 生鲜 D
        /// </summary>
        public static bool GetFuzzyQueryParameter(string Paramtype)
        {
            // The answer comes from the in-memory field FuzzyQueryParaNew on systemParam, with no
            // database read. The result is true only for the exact string "1", so "True", " 1" or
            // null all give false.
            return CommBusiness.systemParam.FuzzyQueryParaNew == "1";
        }

        /// <summary>
        ///更新数据库 NGBar 是否提示
        /// </summary>
        public static void UpdateNGBarIsShowParameter(bool isShow)
        {
            // The bool is turned into "1" or "0" first, so both the insert and the update store
            // the same digit form.
            var strValue = isShow ? "1" : "0";

            // This reads the value itself, not a count. The insert runs only when the scalar is
            // null. A stored empty string is non-null, so it goes to the update instead.
            object count = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='IsShowNGBarFlag' and sid=" + CommBusiness.systemParam.sid.ToString()
                + " and spid=" + CommBusiness.systemParam.spid.ToString());
            if (count == null)
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The row gets type MemoryParam. The lookup above does not filter on type, so any
                // IsShowNGBarFlag row for this sid and spid counts as existing.
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                  new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                  new SQLiteParameter("@code", "IsShowNGBarFlag"), 
                                                  new SQLiteParameter("@value", strValue),
                                                  new SQLiteParameter("@type","MemoryParam")};
                // This creates the IsShowNGBarFlag row for the current sid and spid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {

                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + strValue + "' where code='IsShowNGBarFlag' and sid=" +
                        CommBusiness.systemParam.sid.ToString();
                // The update filters only by code and sid. It therefore rewrites every
                // IsShowNGBarFlag row for this sid, whatever its spid.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取NGBar 是否提示设置
        /// 零售 A 批发 B 连锁 C 生鲜 D
        /// </summary>
        public static bool GetNGBarIsShowParameter()
        {
            // Showing is the default. It stays true when there is no row or when the value is
            // anything other than the exact text "0".
            bool isShow = true;
            // The lookup uses the same code, sid and spid filter as the lookup in
            // UpdateNGBarIsShowParameter, so the two methods read the same row.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='IsShowNGBarFlag' and sid=" + CommBusiness.systemParam.sid.ToString()
                + " and spid=" + CommBusiness.systemParam.spid.ToString());

            // The check is exact. "0" hides the prompt, while "false", " 0" or a blank value all
            // keep it shown.
            if (config != null && config.ToString().Equals("0"))
            {
                isShow = false;
            }

            // Result: a missing row gives true, "1" gives true, and "0" gives false.
            return isShow;


        }

        /// <summary>
        /// 获取NGBar参数
        /// </summary>
        /// <param name="Paramtype"></param>
        public static int GetNGBarParameter(string Paramtype)
        {
            // Filters by type, sid and spid together. The existing-row check in
            // RefreshNGBarParameter counts without spid.
            object NGBar = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='NGBarParame' and type='" + EscapeSql(Paramtype) + "' and sid="
                + CommBusiness.systemParam.sid.ToString() + " and spid="
                + CommBusiness.systemParam.spid.ToString());
            //负库存为空或0 默认为公司的强制
            if (NGBar == null || (NGBar != null && string.IsNullOrWhiteSpace(NGBar.ToString())))
            {
                // -1 is the result for a missing or blank setting, so callers never see 0 from
                // this method.
                return -1;
            }
            // If TryParse fails, setssb stays 0. For example, "abc" falls through to the 0 case
            // below and returns -1.
            int setssb = 0;
            int.TryParse(NGBar.ToString(), out setssb);
            // A stored "0" and unparseable text both return -1. "2" returns 2. A negative value
            // such as "-3" is returned as it is.
            if (setssb == 0)
            {
                return -1;
            }
            else
            {
                return setssb;
            }
        }




        /// <summary>
        /// 获取内存参数支付宝刷卡小票打印表示
        /// </summary>
        public static string GetmemoryParameter()
        {
            // PayPrintflag is looked up by code, type MemoryParam and sid only. If several spid
            // rows share the sid, the row returned is whichever one the database yields first.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='PayPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            // A value made only of whitespace counts as missing, so "  " gives the empty string,
            // the same as no row.
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            // The empty string is the "never set" result. Callers decide what an unset flag means.
            return "";

        }

        /// <summary>
        /// 刷新支付宝刷卡小票打印表示
        /// </summary>
        public static void RefreshNGBarParameter(string PayPrintflag)
        {
            // This overload stores PayPrintflag, not NGBarParame; only the parameter type (a
            // string here) tells it apart from the int overload above. The count does not filter
            // on spid.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='PayPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The insert binds PayPrintflag as given, unescaped. The update branch below
                // escapes it because that branch builds SQL text.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "PayPrintflag"), 
                                                      new SQLiteParameter("@value",PayPrintflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // This creates the MemoryParam row that GetmemoryParameter reads back.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(PayPrintflag) + "' where code='PayPrintflag'and type='MemoryParam' and sid="
                    + CommBusiness.systemParam.sid.ToString();
                // If PayPrintflag is null, EscapeSql returns null and the concatenation stores
                // value='' (an empty string).
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }

            // The log wording is picked after the write, and the write happens whatever the log
            // says.
            string strShow = "";
            // Only the exact string "1" logs the open wording. "0", "", null or "true" all log the
            // closed wording.
            if (PayPrintflag == "1")
            {
                strShow = "打开";
            }
            else
            {
                strShow = "关闭";
            }
            // Writes a note to the log file through Log4NetService after each refresh. It does not
            // depend on how many rows the database changed.
            SeviceLayer.Log4NetService.NotesToFile("结算界面小票打印标识 - " + strShow);
        }

        /// <summary>
        /// 获取内存参数状态标识
        /// </summary>
        public static string GetBillShopApplyParam()
        {
            // Getter for BShopApplyPrintflag, keyed by code, type MemoryParam and sid. A missing
            // or whitespace-only value returns "".
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BShopApplyPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新状态标识
        /// </summary>
        public static void RefreshBillShopApplyParam(string Printflag)
        {
            // The flag is stored as one MemoryParam row per sid. The count ignores spid, so a row
            // written under any spid prevents another insert.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BShopApplyPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The insert records the current spid along with sid, but later lookups and
                // updates for this code match on sid only.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BShopApplyPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Writes the first BShopApplyPrintflag row for this sid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BShopApplyPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Updates every BShopApplyPrintflag MemoryParam row with this sid. Printflag is
                // escaped before it is spliced into the SQL.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取门店调拨内存参数状态标识
        /// </summary>
        public static string GetBillShopAllotParam()
        {
            // Reads the store-transfer flag BShopAllotPrintflag. It returns "" for a missing, null
            // or blank value, so "" means unset.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BShopAllotPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新门店调拨状态标识
        /// </summary>
        public static void RefreshBillShopAllotParam(string Printflag)
        {
            // Same count check as the other MemoryParam setters, with the code
            // BShopAllotPrintflag. Zero, null or blank counts go to the insert.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BShopAllotPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // All parameters are bound. Only code and type are constants.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BShopAllotPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Creates the BShopAllotPrintflag row that GetBillShopAllotParam reads.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BShopAllotPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // The update filters on code, type and sid. A null Printflag is stored as an empty
                // string.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取盘点预盘确认 内存参数状态标识
        /// </summary>
        public static string GetBillKCPreCheckParam()
        {
            // Reads BKCPreCheckPrintflag under type MemoryParam for the current sid. The stored
            // text is returned unchanged unless it is blank.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BKCPreCheckPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新盘点预盘确认状态标识
        /// </summary>
        public static void RefreshBillKCPreCheckParam(string Printflag)
        {
            // Count check for BKCPreCheckPrintflag. The later update changes as many rows as this
            // count found, which can be more than one if several spid rows exist.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BKCPreCheckPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // Parameter values come from systemParam at call time, so changing sid or spid
                // between calls writes to a different row.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BKCPreCheckPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Creates the BKCPreCheckPrintflag row for this sid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BKCPreCheckPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Printflag is escaped here. A value such as a'b is stored as a'b because the
                // doubled quote in the SQL reads back as a single quote.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取盘点修改 内存参数状态标识
        /// </summary>
        public static string GetBillKCModifyParam()
        {
            // Reads BKCModifyPrintflag for the current sid. The whitespace test means a stored " "
            // is reported as "".
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BKCModifyPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新盘点修改状态标识
        /// </summary>
        public static void RefreshBillKCModifyParam(string Printflag)
        {
            // The existence check for BKCModifyPrintflag uses the same code and type values as the
            // getter, so the setter and getter address the same rows.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BKCModifyPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The value is bound without EscapeSql because SQLite parameters carry quotes as
                // data.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BKCModifyPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts the BKCModifyPrintflag row on the first save.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BKCModifyPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Later saves overwrite the value in place. No new row is added.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取内存参数入库打印状态标识
        /// </summary>
        public static string GetBillStockInParam()
        {
            // Reads the stock-in print flag BStockInPrintflag, filtered by type MemoryParam and
            // sid, with "" for unset.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BStockInPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新入库状态标识
        /// </summary>
        public static void RefreshBillStockInParam(string Printflag)
        {
            // Count query for BStockInPrintflag. Its result only chooses between inserting and
            // updating.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BStockInPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The new row keeps the current spid, although the getter and the update ignore
                // spid.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BStockInPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Creates the BStockInPrintflag row.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BStockInPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Rewrites BStockInPrintflag for this sid, escaping Printflag first.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取内存参数出库打印状态标识
        /// </summary>
        public static string GetBillKCAdjustParam()
        {
            // Reads BKCAdjustPrintflag. The result is the raw stored text, or "" for a missing,
            // null or blank value.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BKCAdjustPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新出库状态标识
        /// </summary>
        public static void RefreshBillKCAdjustParam(string Printflag)
        {
            // Checks for BKCAdjustPrintflag rows under this sid before choosing insert or update.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BKCAdjustPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // Binds the five columns for a new BKCAdjustPrintflag row.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BKCAdjustPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Runs only the first time this flag is saved for the sid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BKCAdjustPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Updates BKCAdjustPrintflag for the sid. A null Printflag becomes '' in the SQL
                // text.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取内存参数采购进货打印状态标识
        /// </summary>
        public static string GetBillMPParam()
        {
            // Reads BMPPrintflag, the purchase print flag, for the current sid. There is no row
            // limit, so the first returned row wins if several exist.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BMPPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新采购进货状态标识
        /// </summary>
        public static void RefreshBillMPParam(string Printflag)
        {
            // Count for BMPPrintflag under MemoryParam and the sid, which decides the branch
            // below.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BMPPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // New BMPPrintflag row with the current sid and spid.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BMPPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts the BMPPrintflag row.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BMPPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Escaped update of BMPPrintflag.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取内存参数销售出库打印状态标识
        /// </summary>
        public static string GetBillPFSellParam()
        {
            // Reads BPFSellPrintflag, the sales-out print flag. "" means the flag was never set or
            // holds only whitespace.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='BPFSellPrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新销售出库状态标识
        /// </summary>
        public static void RefreshBillPFSellParam(string Printflag)
        {
            // Same count-based choice, for BPFSellPrintflag.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='BPFSellPrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // The parameters mirror the other MemoryParam setters, with only the code changed.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "BPFSellPrintflag"), 
                                                      new SQLiteParameter("@value",Printflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts BPFSellPrintflag.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(Printflag) + "' where code='BPFSellPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid.ToString();
                // Escaped update of BPFSellPrintflag for every matching row of the sid.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }




        /// <summary>
        /// 获取内存参数标识
        /// </summary>
        public static string GetmemoryERAtypeidParameter()
        {
            // Reads ERAtypeidflag as text, filtered by type and sid, and returns "" when it is
            // unset.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='ERAtypeidflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新标识
        /// </summary>
        public static void RefreshERAtypeidParameter(string ERAtypeidflag)
        {
            // Count check for ERAtypeidflag before the insert or update.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='ERAtypeidflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // Binds the raw ERAtypeidflag value. The update branch below escapes it instead.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "ERAtypeidflag"), 
                                                      new SQLiteParameter("@value",ERAtypeidflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // First save of ERAtypeidflag for this sid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(ERAtypeidflag) + "' where code='ERAtypeidflag'and type='MemoryParam' and sid="
                    + CommBusiness.systemParam.sid.ToString();
                // Later saves update ERAtypeidflag in place.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 清除销售数据
        /// </summary>
        /// <param name="delAll"></param>
        public static void DeleteSalesData(bool delAll = false)
        {
            // The cut-off time is chosen in order: the clear-all time when delAll is set,
            // otherwise RabbitDelDateTime, and the current time if the chosen value is blank.
            string time = "";

            // delAll true reads the clear-all time for the current sid from CommBusiness.
            if (delAll)
            {
                time = CommBusiness.GetClearAllTime(CommBusiness.GetSID());
            }
            else
            {
                // delAll false uses the time held in CommBusiness.RabbitDelDateTime.
                time = CommBusiness.RabbitDelDateTime;
            }

            //没默认就取当前时间
            if (string.IsNullOrWhiteSpace(time))
            {
                // The fallback is formatted as yyyy-MM-dd HH:mm:ss. For example, a call at 3:05:09
                // PM on the current day produces that day's date followed by 15:05:09.
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            // Placeholders are {0} sid, {1} the flag code, {2} the escaped cut-off and {3} spid.
            // Masters are deleted before the payway and detail rows, because those two go by NOT
            // EXISTS on t_sale_master and have no sid filter. The jkd details are deleted before
            // t_sale_jkd, since they are chosen by flowid from it. The last statement sets the
            // flag to '0' for every sid.
            string strSql = string.Format(@"delete from t_halfdraw_flow where spid = {3} and sid={0} and createtime <= '{2}';
                                           delete from t_sale_master where spid = {3} and sid={0} and createtime <= '{2}';
                                           delete from t_sale_payway where not exists(select 1 from t_sale_master master where t_sale_payway.saleid = master.saleid );
                                           delete from t_sale_detail where not exists(select 1 from t_sale_master master where t_sale_detail.saleid = master.saleid );
                                           delete from t_sale_jkd_detail where spid = {3} and sid={0} and flowid in (select flowid from t_sale_jkd where sid={0} and createtime <= '{2}');
                                           delete from t_sale_jkd where spid = {3} and sid={0} and createtime <= '{2}';
                                           delete from t_vip_money_detail_pc where spid = {3} and sid={0} and createtime <= '{2}';
                                              update t_bi_parameter set value = '0' where code = '{1}'; "
                                            , CommBusiness.GetSID(), Constants.RabbitDelSaleDataFlag, EscapeSql(time), CommBusiness.GetSPID());

            // The whole multi-statement script is passed to DbHelper in one ExecuteSql call.
            DbHelper.ExecuteSql(strSql);

            // Logs the cut-off actually used, after the deletes.
            SeviceLayer.Log4NetService.NotesToFile("前台清除营业数据" + time.ToString());

            // dtTemp is only needed to compare the cut-off's date with today.
            DateTime dtTemp;
            // If the text cannot be parsed, dtTemp stays at DateTime.MinValue, whose date is never
            // today, so the counter below is left alone.
            DateTime.TryParse(time, out dtTemp);
            // Only a cut-off dated today triggers the reset. A blank time that fell back to now
            // always does, while a cut-off from yesterday does not.
            if(dtTemp.Date == DateTime.Now.Date)
            {
                // Resets BillNoCounter to '0' for the current sid only, after the sales rows up to
                // today have been removed.
                DbHelper.ExecuteSql(string.Format("update t_bi_parameter set value = '0' where sid={0} and code = 'BillNoCounter'; ", CommBusiness.GetSID()));
            }
            
        }

        /// <summary>
        /// 清除会员数据
        /// </summary>
        /// <param name="delAll"></param>
        public static void DeleteVipData(bool delAll = false)
        {
            // The clear-all time is used only when delAll is true and the value is not blank;
            // otherwise the cut-off is CommBusiness.RabbitDelDateTime, as in DeleteSalesData, and
            // now when that is blank.
            string time = CommBusiness.GetClearAllTime(CommBusiness.GetSID());
            // Traced: delAll true with a clear-all time of T keeps T. delAll false first switches
            // to now and then takes RabbitDelDateTime if that is set.
            if (string.IsNullOrWhiteSpace(time) || (!delAll))
            {
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // This check runs after the one above, so for delAll false a non-blank
            // RabbitDelDateTime always replaces the current time.
            if (!delAll && !string.IsNullOrWhiteSpace(CommBusiness.RabbitDelDateTime))
            {
                time = CommBusiness.RabbitDelDateTime;
            }

            // Rows are matched by sid and cut-off only, with no spid filter, so every spid under
            // the sid loses member money and card-count rows up to the cut-off. {1} is the
            // member-data flag, which is reset to '0' for every sid.
            string strSql = string.Format(@"delete from t_vip_money_detail_pc where sid={0} and createtime <= '{2}'; 
                                            delete from t_vip_cardnum_detail where sid={0} and createtime <= '{2}'; 
                                            update t_bi_parameter set value = '0' where code = '{1}'; ",
                    CommBusiness.GetSID(), Constants.RabbitDelVIPDataFlag, EscapeSql(time));
            // Both deletes and the flag reset go to DbHelper in one ExecuteSql call.
            DbHelper.ExecuteSql(strSql);

            // Logs the cut-off used for the member-data clear.
            SeviceLayer.Log4NetService.NotesToFile("前台清除会员业务数据" + time.ToString());
        }

        /// <summary>
        /// 获取订单小票格式名称
        /// </summary>
        public static List<ComboxItemModel> GetPrinRepNameList(int iRepType, int SID)
        {
            // The list starts with the default-format entry, so it is never empty, even when the
            // query fails.
            List<ComboxItemModel> lstSour = new List<ComboxItemModel>();
            // The default entry always stays at index 0, ahead of the names from the table.
            lstSour.Add(new ComboxItemModel("默认格式"));
            try
            {
                //从数据库打印模版表获取订单格式名称列表
                List<PrnItemSet> lstPrintModelInfo = DbHelper.ExecuteList<PrnItemSet>(@"Select distinct(sRepName) from t_print_item_set where iRepType = " + iRepType + " and sStoreid = " + SID);
                // Names are appended in the order the query returns them. For example, formats A
                // and B give the default entry, then A, then B.
                for (int i = 0; i < lstPrintModelInfo.Count; i++)
                {
                    lstSour.Add(new ComboxItemModel(lstPrintModelInfo[i].sRepName));
                }

            }
            catch (Exception e)
            {
                // A failure is only logged. The caller still gets the list built so far, which is
                // at least the default entry.
                SeviceLayer.Log4NetService.NotesToFile("获取厨打单打印格式名称异常:" + e.Message);
            }
            // Returns the default entry plus any names loaded before an error.
            return lstSour;
        }

        /// <summary>
        /// 获取所有的价签打印设置信息
        /// </summary>
        public static ObservableCollection<t_bi_print_info_Model> GetLabelPrintInfoList(long sid)
        {
            // Starts with an empty collection, so a failed query yields an empty list rather than
            // null.
            ObservableCollection<t_bi_print_info_Model> _list = new ObservableCollection<t_bi_print_info_Model>();
            // Selects every row with PrintType 2.
            string strWhere = "select * from t_bi_print_info where PrintType = 2 ";

            try
            {
                // The list from ExecuteList is wrapped by BaseSevice.ToObservableCollection.
                _list = BaseSevice.ToObservableCollection<t_bi_print_info_Model>(DbHelper.ExecuteList<t_bi_print_info_Model>(strWhere));
            }
            catch (Exception e)
            {
                // The exception is logged and the empty collection from above is returned.
                SeviceLayer.Log4NetService.NotesToFile("GetPrintInfoList异常:" + e.Message);
            }

            // Returns the loaded rows, or the empty collection.
            return _list;
        }

        /// <summary>
        /// 获取所有的价签打印设置信息,添加"NONE"
        /// </summary>
        public static ObservableCollection<t_bi_print_info_Model> GetLabelPrintInfoListAddNONE(long sid)
        {
            // Same loading pattern as GetLabelPrintInfoList, followed by a NONE entry at the
            // front.
            ObservableCollection<t_bi_print_info_Model> _list = new ObservableCollection<t_bi_print_info_Model>();
            // Restricted to PrintType 2 and the given sid. sid is a long formatted as digits.
            string strWhere = string.Format("select * from t_bi_print_info where PrintType = 2 and sid = {0}", sid);
            try
            {
                // The collection from the query replaces the empty one created above.
                _list = BaseSevice.ToObservableCollection<t_bi_print_info_Model>(DbHelper.ExecuteList<t_bi_print_info_Model>(strWhere));
            }
            catch (Exception e)
            {
                // On error the method carries on with the empty collection, so the caller still
                // receives the NONE entry.
                SeviceLayer.Log4NetService.NotesToFile("GetPrintInfoList异常:" + e.Message);
            }
            // The sentinel has ID 0 and the name and printer name NONE, which lets callers tell it
            // apart from stored printers.
            t_bi_print_info_Model model = new t_bi_print_info_Model();
            model.Name = "NONE";
            model.ID = 0;
            model.sPrinterName = "NONE";
            // Inserted at index 0 in every case, so the list always has at least one item and NONE
            // is always first.
            _list.Insert(0, model);
            return _list;
        }

        /// <summary>
        /// 获取所有的厨打设置信息
        /// </summary>
        public static ObservableCollection<t_bi_print_info_Model> GetPrintInfoList(long sid)
        {
            // Loads kitchen printers; PrintType 1 marks them throughout the queries in this class.
            ObservableCollection<t_bi_print_info_Model> _list = new ObservableCollection<t_bi_print_info_Model>();
            // Only rows with status above 0 are returned, and stopflag is not checked here.
            string strWhere = "select * from t_bi_print_info where status > 0 and PrintType = 1 ";

            try
            {
                // Converts the loaded rows into the observable collection returned to the caller.
                _list = BaseSevice.ToObservableCollection<t_bi_print_info_Model>(DbHelper.ExecuteList<t_bi_print_info_Model>(strWhere));
            }
            catch (Exception e)
            {
                // Failures are logged, and the empty collection is returned.
                SeviceLayer.Log4NetService.NotesToFile("GetPrintInfoList异常:" + e.Message);
            }

            // Returns the kitchen printers with status above 0.
            return _list;
        }

        /// <summary>
        /// 获取所有的有效的厨打设置信息
        /// </summary>
        public static ObservableCollection<t_bi_print_info_Model> GetValidPrintInfoList(long sid)
        {
            // Like GetPrintInfoList, with an additional stop-flag filter.
            ObservableCollection<t_bi_print_info_Model> _list = new ObservableCollection<t_bi_print_info_Model>();
            // ifnull turns a NULL stopflag into 0, so rows that never had the flag set count as
            // active. Only a stopflag that is set to a non-zero value excludes a row.
            string strWhere = "select * from t_bi_print_info where (status > 0) and (ifnull(stopflag,0) = 0) and (PrintType = 1) ";

            try
            {
                // Converts the filtered rows into an observable collection.
                _list = BaseSevice.ToObservableCollection<t_bi_print_info_Model>(DbHelper.ExecuteList<t_bi_print_info_Model>(strWhere));
            }
            catch (Exception e)
            {
                // Logged on failure, which leaves the empty collection.
                SeviceLayer.Log4NetService.NotesToFile("GetPrintInfoList异常:" + e.Message);
            }

            // Returns the active kitchen printers that are not stopped.
            return _list;
        }

        /// <summary>
        /// 获取所有的废单的只打印在厨房的打印设备信息
        /// </summary>
        public static ObservableCollection<t_bi_print_info_Model> GetPrintInfoListAddNONE(long sid)
        {
            // Kitchen printers with printway 1 for the given sid, preceded by a NONE entry.
            ObservableCollection<t_bi_print_info_Model> _list = new ObservableCollection<t_bi_print_info_Model>();
            // The filters are printway 1, status above 0, PrintType 1 and the sid argument.
            string strWhere = string.Format(@"select * from t_bi_print_info where printway = 1 and status > 0 and PrintType = 1 and sid = {0}", sid);

            try
            {
                // Fills the collection before the sentinel is added.
                _list = BaseSevice.ToObservableCollection<t_bi_print_info_Model>(DbHelper.ExecuteList<t_bi_print_info_Model>(strWhere));
            }
            catch (Exception e)
            {
                // A failed load still leads to the NONE insert below.
                SeviceLayer.Log4NetService.NotesToFile("GetPrintInfoList异常:" + e.Message);
            }

            // Same NONE sentinel as in GetLabelPrintInfoListAddNONE: ID 0 and NONE names.
            t_bi_print_info_Model model = new t_bi_print_info_Model();
            model.Name = "NONE";
            model.ID = 0;
            model.sPrinterName = "NONE";
            // NONE is always placed first.
            _list.Insert(0, model);
            return _list;
        }

        /// <summary>
        /// 删除门店商品的品牌、类别信息
        /// </summary>
        public static void DelPrintTypeInfo(long sid)
        {
            try
            {
                // The sid value bound below is -1, so this deletes every printer-product row whose
                // sid is not -1. Rows whose sid is NULL stay, because a != comparison with NULL is
                // not true in SQL.
                string strSql = @"delete from  t_bi_print_product where sid != @sid ";
                SQLiteParameter[] inparameter = { 
                                                 new SQLiteParameter("@sid", -1) 
                                              };
                // The fixed -1 binding decides what is removed.
                DbHelper.ExecuteSql(strSql, inparameter);
            }
            catch (Exception e)
            {
                // Errors are logged, and nothing is rethrown to the caller.
                SeviceLayer.Log4NetService.NotesToFile("DelPrintTypeInfo异常:" + e.Message);
            }
        }

        /// <summary>
        /// 根据品类名称获取品类ID
        /// </summary>
        /// <param name="sProductType"></param>
        public static string GetTypeIDByName(string sProductType)
        {
            // The name must match exactly. The name is escaped, so a category name containing a
            // quote still forms valid SQL.
            string strSql = string.Format(" Select *  from t_bi_Type where name = '{0}'",EscapeSql(sProductType));
            // "" is returned when no category matches or the query fails.
            string strTypeID = "";
            List<t_bi_type_Model> lstType = new List<t_bi_type_Model>();
            try
            {
                // Loads every category with that name.
                lstType = DbHelper.ExecuteList<t_bi_type_Model>(strSql);
            }
            catch (Exception e)
            {
                // On failure lstType stays the empty list created above, so the count check below
                // returns "".
                SeviceLayer.Log4NetService.NotesToFile("GetTypeIDByName异常:" + e.Message);
            }
            // With several matches, the first row returned wins. Without ORDER BY, SQL leaves that
            // order unspecified.
            if (lstType.Count > 0)
            {
                strTypeID = lstType[0].typeid;
            }
            // Returns the typeid of the first match, or "".
            return strTypeID;
        }

        /// <summary>
        /// 添加打印厨打单设备商品对象
        /// </summary>
        public static void InsertPrintTypeInfo(t_bi_print_product_Model model)
        {
            try
            {
                // Maps one category to a printer. All six values are bound as parameters, so model
                // text needs no escaping.
                string strSql = @"insert into t_bi_print_product (sid,ProductName,printerid,itype,productid,ProductTypeID)  values (@SID,@ProductName,@PrinterID,@IType,@ProductID,@ProductTypeID)";
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@SID", model.SID), 
                                                  new SQLiteParameter("@ProductName", model.ProductName), 
                                                  new SQLiteParameter("@PrinterID", model.PrinterID), 
                                                  new SQLiteParameter("@IType", model.IType), 
                                                  new SQLiteParameter("@ProductID", model.ProductID), 
                                                  new SQLiteParameter("@ProductTypeID", model.ProductTypeID) 
                                              };
                // A new row is added on each call. This method does not check for an existing
                // mapping.
                DbHelper.ExecuteSql(strSql, inparameter);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed.
                SeviceLayer.Log4NetService.NotesToFile("InsertPrintTypeInfo异常:" + e.Message);
            }
        }

        /// <summary>
        /// 添加打印设备对象
        /// </summary>
        /// <param name="model"></param>
        public static void InsertPrintInfo(t_bi_print_info_Model model)
        {
            try
            {
                // The column list omits id, so each call adds a new row. The 24 columns line up
                // with the named parameters below, and a new column needs an entry in both lists.
                string strSql = @"insert into t_bi_print_info (sid,name,printtitle,ip,port,cut,freecount,pagetype,printtype,printway,printertype,stopflag,updateid,status,pagecharnum,beeptimes,beeptimelen,chkstatus,statuscmd,printtimes,sPrnRepName,PrinterPortType,sPrinterName,PrnGlassLabelModeID)  values (@SID,@Name,@PrintTitle,@IP,@Port,@Cut,@FreeCount,@PageType,@PrintType,@PrintWay,@PrinterType,@StopFlag,@UpdateID,@Status,@PageCharNum,@BeepTimes,@BeepTimeLen,@ChkStatus,@StatusCmd,@PrintTimes,@sPrnRepName,@PrinterPortType,@sPrinterName,@PrnGlassLabelModeID)";
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@SID", model.SID), 
                                                  new SQLiteParameter("@Name", model.Name), 
                                                  new SQLiteParameter("@PrintTitle", model.PrintTitle), 
                                                  new SQLiteParameter("@IP", model.IP), 
                                                  new SQLiteParameter("@Port", model.Port), 
                                                  new SQLiteParameter("@Cut", model.Cut), 
                                                  new SQLiteParameter("@FreeCount", model.FreeCount), 
                                                  new SQLiteParameter("@PageType", model.PageType), 
                                                  new SQLiteParameter("@PrintType", model.PrintType), 
                                                  new SQLiteParameter("@PrintWay", model.PrintWay), 
                                                  new SQLiteParameter("@PrinterType", model.PrinterType), 
                                                  new SQLiteParameter("@StopFlag", model.StopFlag),  
                                                  new SQLiteParameter("@UpdateID", model.UpdateID),
                                                  new SQLiteParameter("@Status", model.Status),
                                                  new SQLiteParameter("@PageCharNum", model.PageCharNum),
                                                  new SQLiteParameter("@BeepTimes", model.BeepTimes),
                                                  new SQLiteParameter("@BeepTimeLen", model.BeepTimeLen),
                                                  new SQLiteParameter("@ChkStatus", model.ChkStatus),
                                                  new SQLiteParameter("@StatusCmd", model.StatusCmd),  
                                                  new SQLiteParameter("@PrintTimes", model.PrintTimes),  
                                                  new SQLiteParameter("@sPrnRepName", model.sPrnRepName),
                                                  new SQLiteParameter("@PrinterPortType", model.PrinterPortType),
                                                  new SQLiteParameter("@sPrinterName", model.sPrinterName),
                                                  new SQLiteParameter("@PrnGlassLabelModeID", model.PrnGlassLabelModeID) 
                                              };
                // Runs the insert with the bound model values.
                DbHelper.ExecuteSql(strSql, inparameter);
            }
            catch (Exception e)
            {
                // Insert errors are logged and not rethrown.
                SeviceLayer.Log4NetService.NotesToFile("InsertPrintInfo异常:" + e.Message);
            }
        }
        
        /// <summary>
        /// 更新打印设备参数(ID需要有值)
        /// </summary>
        /// <param name="model"></param>
        public static void EditPrintInfo(t_bi_print_info_Model model)
        {
            try
            {
                // REPLACE INTO deletes any row that clashes on a unique key, such as id when id is
                // the key, and then inserts the full row. If no row has this id, the call adds a
                // new one.
                string strSql = @"replace into t_bi_print_info (id,sid,name,printtitle,ip,port,cut,freecount,pagetype,printtype,printway,printertype,stopflag,updateid,status,pagecharnum,beeptimes,beeptimelen,chkstatus,statuscmd,printtimes,sPrnRepName,PrinterPortType,sPrinterName,PrnGlassLabelModeID)  values (@id,@SID,@Name,@PrintTitle,@IP,@Port,@Cut,@FreeCount,@PageType,@PrintType,@PrintWay,@PrinterType,@StopFlag,@UpdateID,@Status,@PageCharNum,@BeepTimes,@BeepTimeLen,@ChkStatus,@StatusCmd,@PrintTimes,@sPrnRepName,@PrinterPortType,@sPrinterName,@PrnGlassLabelModeID)";
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@id", model.ID),
                                                  new SQLiteParameter("@SID", model.SID), 
                                                  new SQLiteParameter("@Name", model.Name), 
                                                  new SQLiteParameter("@PrintTitle", model.PrintTitle), 
                                                  new SQLiteParameter("@IP", model.IP), 
                                                  new SQLiteParameter("@Port", model.Port), 
                                                  new SQLiteParameter("@Cut", model.Cut), 
                                                  new SQLiteParameter("@FreeCount", model.FreeCount), 
                                                  new SQLiteParameter("@PageType", model.PageType), 
                                                  new SQLiteParameter("@PrintType", model.PrintType), 
                                                  new SQLiteParameter("@PrintWay", model.PrintWay), 
                                                  new SQLiteParameter("@PrinterType", model.PrinterType), 
                                                  new SQLiteParameter("@StopFlag", model.StopFlag),  
                                                  new SQLiteParameter("@UpdateID", model.UpdateID),
                                                  new SQLiteParameter("@Status", model.Status),
                                                  new SQLiteParameter("@PageCharNum", model.PageCharNum),
                                                  new SQLiteParameter("@BeepTimes", model.BeepTimes),
                                                  new SQLiteParameter("@BeepTimeLen", model.BeepTimeLen),
                                                  new SQLiteParameter("@ChkStatus", model.ChkStatus),
                                                  new SQLiteParameter("@StatusCmd", model.StatusCmd),  
                                                  new SQLiteParameter("@PrintTimes", model.PrintTimes),  
                                                  new SQLiteParameter("@sPrnRepName", model.sPrnRepName),
                                                  new SQLiteParameter("@PrinterPortType", model.PrinterPortType),
                                                  new SQLiteParameter("@sPrinterName", model.sPrinterName),
                                                  new SQLiteParameter("@PrnGlassLabelModeID", model.PrnGlassLabelModeID) 
                                              };
                // Writes the full row. Every listed column takes the model's value, including
                // properties the caller left at their defaults.
                DbHelper.ExecuteSql(strSql, inparameter);
            }
            catch (Exception e)
            {
                // The failure is logged and swallowed, as in the insert.
                SeviceLayer.Log4NetService.NotesToFile("InsertPrintInfo异常:" + e.Message);
            }
        }

        /// <summary>
        /// 删除打印设备参数(ID需要有值)
        /// </summary>
        /// <param name="model"></param>
        public static void DelPrintInfo(t_bi_print_info_Model model)
        {
            try
            {
                // Removes exactly the printer row with model.ID. Mappings in t_bi_print_product
                // are not touched by this statement.
                string strSql = @"delete from  t_bi_print_info where id = @id ";
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@id", model.ID)
                                              };
                // If no row has this id, nothing is deleted and no error is raised.
                DbHelper.ExecuteSql(strSql, inparameter);
            }
            catch (Exception e)
            {
                // Errors are only logged.
                SeviceLayer.Log4NetService.NotesToFile("InsertPrintInfo异常:" + e.Message);
            }
        }

        /// <summary>
        /// 获取所有的打印商品列表
        /// </summary>
        public static ObservableCollection<t_bi_print_product_Model> GetPrintProductList(long sid)
        {
            // Lists every active top-level category with its printer mapping, if one exists.
            ObservableCollection<t_bi_print_product_Model> _list = new ObservableCollection<t_bi_print_product_Model>();
            // The left join keeps categories that have no mapping, and their b columns are null. A
            // category mapped to two printers appears twice. The category name is returned as
            // ProductName, and sid is compared with spid. A NULL stopflag fails stopflag <> 1, so
            // that category is dropped.
            string strWhere = string.Format(" Select a.name as ProductName,b.* from t_bi_type a left join  t_bi_print_product b on a.typeid = b.ProductTypeID where a.level = 1 "
                + " and a.status > 0 and a.spid = {0} and a.stopflag <> 1 ", sid);
            try
            {
                // Rows are mapped onto t_bi_print_product_Model, with ProductName taken from the
                // category.
                _list = BaseSevice.ToObservableCollection<t_bi_print_product_Model>(DbHelper.ExecuteList<t_bi_print_product_Model>(strWhere));
            }
            catch (Exception e)
            {
                // On error the empty collection stays, and the numbering loop below does nothing.
                SeviceLayer.Log4NetService.NotesToFile("GetPrintProductList异常:" + e.Message);
            }

            // SortNo is assigned after loading, in query order and starting at 1. Three rows get
            // 1, 2 and 3.
            for (int i = 0; i < _list.Count; i++)
            {
                _list[i].SortNo = i + 1;
            }

            // Returns the numbered collection.
            return _list;
        }

        /// <summary>
        /// 获取商品品类列表
        /// </summary>
        public static ObservableCollection<t_bi_type_Model> GetProductTypeList(long sid)
        {
            // Top-level categories only. The same status, level and stopflag filters as the join
            // above apply, and the sid argument is compared with spid.
            ObservableCollection<t_bi_type_Model> _list = new ObservableCollection<t_bi_type_Model>();
            // level 1 and stopflag <> 1 keep only top-level categories whose stopflag is set and
            // is not 1, the same rows the join in GetPrintProductList starts from.
            string strWhere = string.Format("select * from t_bi_type where spid = {0} and status > 0 and level = 1 and stopflag <> 1 ", sid);

            try
            {
                // Converts the category list into an observable collection.
                _list = BaseSevice.ToObservableCollection<t_bi_type_Model>(DbHelper.ExecuteList<t_bi_type_Model>(strWhere));
            }
            catch (Exception e)
            {
                // Logged on failure, and the empty collection is returned.
                SeviceLayer.Log4NetService.NotesToFile("GetProductTypeList异常:" + e.Message);
            }

            // Returns the categories.
            return _list;
        }

        /// <summary>
        /// 更新全部废单格式中的打印模式和打印机名称(目前只有厨打有此参数,如果格式中含有打机机Name则更新为指定Name
        /// </summary>
        public static void UpdateAllUserRep()
        {
            // The four PrnModelBusiness calls below run in a fixed order, and their results are
            // not used here.
            List<PrnItemSet> lstModellocal = new List<PrnItemSet>();

            //更新全部厨打单
            PrnModelBusiness.GetCDDRepName();

            //更新全部开台单
            PrnModelBusiness.GetKTDRepName();

            //更新全部结账单
            PrnModelBusiness.GetJZDRepName();

            //更新全部标签格式
            PrnModelBusiness.GetBQDRepName();
        }

        /// <summary>
        /// 获取内存参数标签打印是否开启标识
        /// </summary>
        public static string GetLabelAutoStartFlag()
        {
            // Reads LabelAutoStartFlag for the current sid and returns "" when it is missing or
            // blank.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='LabelAutoStartFlag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新标签打印是否开启标识
        /// </summary>
        public static void UpdateLabelAutoStartFlag(string sLabelAutoStartFlag)
        {
            // Count check for LabelAutoStartFlag.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='LabelAutoStartFlag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type) values (@sid,@spid,@code,@value,@type)";
                // Bound values for a new LabelAutoStartFlag row.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "LabelAutoStartFlag"), 
                                                      new SQLiteParameter("@value",sLabelAutoStartFlag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts the first LabelAutoStartFlag row for this sid.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(sLabelAutoStartFlag) + "' where code='LabelAutoStartFlag'and type='MemoryParam' and sid="
                    + CommBusiness.systemParam.sid.ToString();
                // Updates the existing LabelAutoStartFlag row, with the value escaped.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取银行信息
        /// </summary>
        public static List<t_bi_bank_Model> GetBankList()
        {
            // The empty list is replaced by the query result.
            List<t_bi_bank_Model> _list = new List<t_bi_bank_Model>();
            // Banks with status above 0 for the current spid and sid.
            string strWhere = string.Format("select * from t_bi_bank where spid = {0} and sid = {1} and status > 0"
                , CommBusiness.GetSPID(), CommBusiness.GetSID());
            // There is no try here, so errors from DbHelper reach the caller.
            _list = DbHelper.ExecuteList<t_bi_bank_Model>(strWhere);
            return _list;
        }

        /// <summary>
        /// 删除自动电子秤下传中下传成功的信息和保留近三天下传失败的数据或促销数据
        /// </summary>
        public static void DeleteAutoSendDownInfo()
        {
            try
            {
                // datetime('now','localtime','start of day','-3 day') is local midnight three days
                // ago. On any run during day D, rows with operatetime before D-3 at 00:00:00 are
                // deleted, whatever their send status.
                string strSql = @"delete from t_download_queue_info where operatetime < datetime('now','localtime','start of day','-3 day') ";
                // The extra condition applies only when GetPromotionPriceByBill is exactly "1".
                if (CommBusiness.systemParam.GetPromotionPriceByBill == "1")
                {
                    // With the flag set, old rows are removed only if they have no mpbillid (NULL
                    // or empty), or if their promotion has already ended and their sendstatus is
                    // 3.
                    strSql += " and (ifnull(mpbillid,'') = '' or  (promotionendtime < strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime') and sendstatus = 3) ) ";
                }
                // Runs the delete, with or without the promotion condition.
                DbHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {

                // A failed cleanup is logged, and the caller continues.
                SeviceLayer.Log4NetService.NotesToFile("删除电子秤自动下传列表异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 删除自动价签下传中下传成功的信息和保留近10天下传失败的数据
        /// </summary>
        public static void DeleteAutoSendLabelInfo()
        {
            try
            {
                // The cut-off is local midnight ten days ago, and only rows with sendstatus 1 are
                // deleted. Rows with any other status are kept whatever their age.
                string strSql = @"delete from t_label_queue_info where operatetime < datetime('now','localtime','start of day','-10 day')  and sendstatus = 1 ";
                // Runs the delete on the label queue.
                DbHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {

                // Errors are logged and not rethrown.
                SeviceLayer.Log4NetService.NotesToFile("删除价签自动下传列表异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取上次全量下传时间
        /// </summary>
        public static string GetLastDownTimeParam()
        {
            // Stored under type OtherParam, not MemoryParam.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='ElecLastDownTime' and type='OtherParam' and sid="
                                        + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            // Returns a fixed early timestamp when the value is missing or blank, so callers
            // always get a parseable date string.
            return "2010-01-01 00:00:01";
        }

        /// <summary>
        /// 刷新上次电子秤下传最新时间
        /// </summary>
        public static void RefreshLastDownTimeParam(string sLastTime)
        {
            // Existence check for ElecLastDownTime under type OtherParam and the sid.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='ElecLastDownTime' and type='OtherParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // New ElecLastDownTime row carrying the given time text.
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                  new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                  new SQLiteParameter("@code", "ElecLastDownTime"), 
                                                  new SQLiteParameter("@value", sLastTime),
                                                  new SQLiteParameter("@type","OtherParam")};
                // First save of the last download time.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(sLastTime) + "' where code='ElecLastDownTime'and type='OtherParam' and sid=" +
                        CommBusiness.systemParam.sid.ToString();
                // Later saves overwrite the time in place.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }

        /// <summary>
        /// 获取内存参数菜品打印状态标识
        /// </summary>
        public static string GetDishPrintFlagParam()
        {
            // Reads DishPrintFlag for the current sid, with "" meaning unset.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='DishPrintFlag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新菜品在前台是否显示-标识
        /// </summary>
        public static void RefreshDishPrintFlagParam(string tmpflag)
        {
            // Count check for DishPrintFlag.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='DishPrintFlag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // Bound values for a new DishPrintFlag row.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "DishPrintFlag"), 
                                                      new SQLiteParameter("@value",tmpflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts the DishPrintFlag row.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(tmpflag) + "' where code='DishPrintFlag'and type='MemoryParam' and sid="
                    + CommBusiness.systemParam.sid.ToString();
                // Updates DishPrintFlag, with tmpflag escaped.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }


        }


        /// <summary>
        /// 获取内存参数玻璃格子图打印状态标识
        /// </summary>
        public static string GetGlassPrintFlagParam()
        {
            // Reads GlassPrintFlag and returns "" when it is missing or blank.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='GlassPrintFlag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 刷新玻璃格子图在前台是否显示-标识
        /// </summary>
        public static void RefreshGlassPrintFlagParam(string tmpflag)
        {
            // Count check for GlassPrintFlag.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='GlassPrintFlag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // Bound values for a new GlassPrintFlag row.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "GlassPrintFlag"), 
                                                      new SQLiteParameter("@value",tmpflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts the GlassPrintFlag row.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(tmpflag) + "' where code='GlassPrintFlag'and type='MemoryParam' and sid="
                    + CommBusiness.systemParam.sid.ToString();
                // Updates GlassPrintFlag, with tmpflag escaped.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }

        }

        /// <summary>
        /// 获取本地所有有效会员
        /// </summary>
        public static List<T> GetAllLocalVip<T>()
        {
            // Only members whose status is exactly 1 under the current spid are returned.
            string strSql = string.Format("select * from t_vip_info where spid ={0} and status = 1 ", CommBusiness.systemParam.spid.ToString());
            // T must be a type that DbHelper can fill from t_vip_info columns.
            List<T> lstVip = DbHelper.ExecuteList<T>(strSql);
            return lstVip;
        }
        
        /// <summary>
        /// 更新电子秤格式参数
        /// </summary>
        public static void RefreshElecFormatParam(string sElecFormatName)
        {
            // Scale format name, stored as code DigitalScaleName with type sysElecParam.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='DigitalScaleName' and type='sysElecParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // New DigitalScaleName row.
                SQLiteParameter[] inparameter = { 
                                                  new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                  new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                  new SQLiteParameter("@code", "DigitalScaleName"), 
                                                  new SQLiteParameter("@value", sElecFormatName),
                                                  new SQLiteParameter("@type","sysElecParam")};
                // Inserts the scale format row.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(sElecFormatName) + "' where code='DigitalScaleName'and type='sysElecParam' and sid=" +
                        CommBusiness.systemParam.sid.ToString();
                // Updates the scale format name, escaped.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }
        }
        
        /// <summary>
        /// 获取内存参数电子秤格式标识
        /// </summary>
        public static string GetElecFormatParam()
        {
            // Reads the scale format name and returns "" when it is missing or blank.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='DigitalScaleName' and type='sysElecParam' and sid="
                                        + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            return "";

        }

        /// <summary>
        /// 分店登录，清除门店价格表
        /// </summary>
        public static void ClearStorePriceTable()
        {
            //更新数据
            string strsqlUpdate = @"delete from t_bi_product_store; ";
            // Deletes every row in t_bi_product_store, with no sid or spid filter.
            DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            // Logged after the delete call returns.
            SeviceLayer.Log4NetService.NotesToFile("分店登录，清除门店价格表");

        }

        /// <summary>
        /// 查询数据库,获得价签模版列表
        /// </summary>
        public static List<t_label_print_label_Model> SelectLabelModel()
        {
            // Templates for the current spid, which is formatted as digits.
            string sql = string.Format("select *from t_label_print_label where  spid={0}",CommBusiness.systemParam.spid);
            try
            {
                List<t_label_print_label_Model> _listyy = SeviceLayer.DbService.DbHelper.ExecuteList<t_label_print_label_Model>(sql);
                 
                // Returns the list that DbHelper produced.
                return _listyy;
            }
            catch (Exception ex)
            {
                // Logs the full exception text, including the stack trace, at error level.
                SeviceLayer.Log4NetService.ErrorLog("SelectLabelModel异常:" + ex.ToString());
                // Returns null on failure, not an empty list, so callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// 更新参数表中的值
        /// </summary>
        /// <param name="sParamcode"></param>
        /// <param name="sParamvalue"></param>
        /// <param name="sParamType"></param>
        public static void UpdateParameter(string sParamcode, string sParamvalue, string sParamType)
        {
            //更新数据
            string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(sParamvalue) + "' where type='" + EscapeSql(sParamType) + "' and code ='" + EscapeSql(sParamcode) + "' and sid=" +
                    CommBusiness.systemParam.sid.ToString() + " and spid=" + CommBusiness.systemParam.spid.ToString();
            // Runs the update. The number of affected rows is not checked.
            DbHelper.ExecuteSql(strsqlUpdate);//更新数据
        }

        /// <summary>
        /// 获取支付服务商IP信息
        /// </summary>
        public static List<sys_pay_ipaddress_Model> GetPayIPAddressList()
        {
            List<sys_pay_ipaddress_Model> _list = new List<sys_pay_ipaddress_Model>();
            // Every row of sys_pay_ipaddress, with no store filter.
            string strWhere = "select * from sys_pay_ipaddress";
            // Not wrapped in try, so query errors reach the caller.
            _list = DbHelper.ExecuteList<sys_pay_ipaddress_Model>(strWhere);

            return _list;
        }

        /// <summary>
        /// 获取内存参数发票二维码打印表示
        /// </summary>
        public static string GetmemoryQrcodeParameter()
        {
            // Reads QrcodePrintflag under MemoryParam for the current sid.
            object config = DbHelper.ExecuteScalar("select value from t_bi_parameter where code='QrcodePrintflag' and type='MemoryParam' and sid="
                + CommBusiness.systemParam.sid.ToString());
            if (config != null && !string.IsNullOrWhiteSpace(config.ToString()))
            {
                return config.ToString();
            }
            // Unlike the other MemoryParam getters, this one returns "1" when the value is missing
            // or blank.
            return "1";

        }
        /// <summary>
        /// 刷新发票二维码打印表示
        /// </summary>
        public static void RefreshQrcodeParameter(string QrcodePrintflag)
        {
            // Count check for QrcodePrintflag.
            object count = DbHelper.ExecuteScalar("select count(*) from t_bi_parameter where code='QrcodePrintflag' and type='MemoryParam'and sid= " +
                        CommBusiness.systemParam.sid.ToString());
            if (count == null || (count != null && string.IsNullOrWhiteSpace(count.ToString())) || (count != null && Convert.ToInt32(count) == 0))
            {
                //插入数据
                string strsqlinsert = @"insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                // Bound values for a new QrcodePrintflag row.
                SQLiteParameter[] inparameter = { 
                                                      new SQLiteParameter("@sid", CommBusiness.systemParam.sid),
                                                      new SQLiteParameter("@spid", CommBusiness.systemParam.spid), 
                                                      new SQLiteParameter("@code", "QrcodePrintflag"), 
                                                      new SQLiteParameter("@value",QrcodePrintflag),
                                                      new SQLiteParameter("@type","MemoryParam")};
                // Inserts the QrcodePrintflag row.
                DbHelper.ExecuteSql(strsqlinsert, inparameter);
            }
            else
            {
                //更新数据
                string strsqlUpdate = "update t_bi_parameter set value='" + EscapeSql(QrcodePrintflag) + "' where code='QrcodePrintflag'and type='MemoryParam' and sid="
                    + CommBusiness.systemParam.sid.ToString();
                // Updates QrcodePrintflag, with the value escaped.
                DbHelper.ExecuteSql(strsqlUpdate);//更新数据
            }

            string strShow = "";
            // Only "1" is logged as on. Any other value, including null, is logged as off.
            if (QrcodePrintflag == "1")
            {
                strShow = "打开";
            }
            else
            {
                strShow = "关闭";
            }
            // Logs the invoice QR print setting after saving it.
            SeviceLayer.Log4NetService.NotesToFile("结算界面发票二维码打印标识 - " + strShow);
        }

    }
}
