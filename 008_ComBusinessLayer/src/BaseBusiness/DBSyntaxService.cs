/*
 * Brings a SQLite database's schema and seed rows up to date by running dated steps in order.
 * GetDBVersion reads the stored version date from the parameter table. SyntaxExec compares that
 * date with each step's date through isUpdate and runs the newer steps. CheckSyntax saves the date
 * SyntaxExec returns through UpdateDBVersion, but only when it differs from the date read. Most
 * steps check TableExist or FieldExist before changing anything, so a step can run again without
 * failing on objects already there. AlterColumnByTable rebuilds a table by renaming it, creating
 * the new definition and copying rows by position, for changes that ADD COLUMN cannot make.
 */
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Security.Cryptography;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 数据库结构升级服务
    /// </summary>
    public class DBSyntaxService
    {
        /// <summary>
        /// Holds the same date as the last step in SyntaxExec (2025-03-20). CheckSyntaxUpdate
        /// compares the stored version against it, so a step added with a later date is not
        /// reported as pending until this value is raised to match. It must be a string
        /// Convert.ToDateTime can parse.
        /// </summary>
        private static string lastVersion = "2025-03-20";

        /// <summary>
        /// 获取表结构版本
        /// </summary>
        /// <returns></returns>
        public static string GetDBVersion()
        {
            // 2019-01-01 is passed as the third argument. If that is what comes back for a
            // database with no stored version, it is earlier than every step date in SyntaxExec,
            // so every version-gated step runs. The value returned is a date string such as
            // 2021-03-24, which isUpdate and CheckSyntaxUpdate parse.
            return DBBusiness.ParamBusiness.GetParameter(0, Constants.DB_VERSION, "2019-01-01").value.ToString();
        }

        /// <summary>
        /// 保存当前数据版本
        /// </summary>
        /// <param name="version"></param>
        public static void UpdateDBVersion(string version)
        {
            // The type string SysParam matches the type the 2020-11-20 step selects on. Since the
            // 2020-06-07 rebuild, sid, code and type together form the parameter table's primary
            // key.
            t_bi_parameter_Model parModel = new t_bi_parameter_Model(0, 0, Constants.DB_VERSION, version, "SysParam");
            // CheckSyntax calls this only when SyntaxExec returned a different date, so a start on
            // which no step did anything writes nothing here.
            DBBusiness.ParamBusiness.UpdateParameter(parModel);
        }

        //同时只支持一种数字秤
        public static string GetDigitalScaleName()
        {
            // Read under type sysElecParam with NONE as the third argument. The 2021-02-21 step
            // copies this value into every t_bi_ElecDev row after doubling its single quotes.
            return DBBusiness.ParamBusiness.GetParameterByName("DigitalScaleName", "sysElecParam", "NONE").value.ToString();
        }

        /// <summary>
        /// 通过版本判断是否需要执行最新的SQL脚本
        /// </summary>
        public static void CheckSyntax()
        {
            //返回最新的版本
            string version = GetDBVersion();
            // SyntaxExec is given the date read above. It returns either that same string, or the
            // date of the last step when any step set its flag.
            string newVersion = SyntaxExec(version);

            // This is a string comparison. An unchanged result means no step set flag, and
            // skipping the write leaves the parameter table alone on ordinary starts. Example:
            // with a stored 2025-03-06, the 2025-03-19 and 2025-03-20 steps run and set flag,
            // SyntaxExec returns 2025-03-20, it differs, and it is saved.
            if (version != newVersion)
            {
                UpdateDBVersion(newVersion);
            }
        }

        /// <summary>
        /// version<newversion 可以执行
        /// </summary>
        /// <param name="version"></param>
        /// <param name="newversion"></param>
        /// <returns></returns>
        public static bool isUpdate(string version, string newversion)
        {
            // Both strings are parsed as dates, not compared as text. A string Convert.ToDateTime
            // cannot parse throws FormatException, and a null string becomes DateTime.MinValue,
            // which is earlier than any step date. The test is strictly less than: a stored
            // 2020-03-06 against a step dated 2020-03-06 gives false, and against 2020-03-07 gives
            // true.
            if (Convert.ToDateTime(version) < Convert.ToDateTime(newversion))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 校验本地的SQL脚本版本是否小于最新的SQL脚本版本
        /// </summary>
        /// <returns></returns>
        public static bool CheckSyntaxUpdate()
        {
            string version = GetDBVersion();
            // Uses the same strict comparison as isUpdate, but against lastVersion. A stored
            // 2025-03-19 gives true; a stored 2025-03-20 or any later date gives false. Nothing
            // runs here, so a caller can ask before deciding to call CheckSyntax.
            if (Convert.ToDateTime(version) < Convert.ToDateTime(lastVersion))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 执行SQL脚本
        /// </summary>
        public static bool ExecSyntax(string sql)
        {
            // Null, empty or whitespace-only SQL returns false without a database call. Steps that
            // assign flag from this result would then hold false.
            if (string.IsNullOrWhiteSpace(sql))
            {
                return false;
            }

            // The success value comes straight from DbHelper.ExecuteSql. Many callers in
            // SyntaxExec discard it and set flag on their own.
            return DbHelper.ExecuteSql(sql);
        }

        /// <summary>
        /// 根据时间判断是否执行相应的SQL脚本。
        /// 该方式为增量修改系统升级机制
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string SyntaxExec(string version)
        {
            // Each step overwrites sqlversion with its own date as the chain proceeds. After the
            // last step it holds 2025-03-20, which is the value returned when flag is set.
            string sqlversion = "";
            // Returned when no step sets flag. CheckSyntax then sees the same string it passed in
            // and skips the save.
            string newVersion = version;
            string sql = "";
            // Steps write flag in two ways. Some use flag = true whatever the statement did;
            // others use flag = ExecSyntax(sql), which can also set it back to false. If the last
            // write to flag in a run comes from a failed create, the stored version is not
            // advanced and the gated steps are tried again on the next start.
            bool flag = false;

            // Each isUpdate call below compares against version, the date read at the start, never
            // against a step date reached during this run. A database at 2019-01-01 therefore
            // opens every gate in one pass, from oldest to newest.
            sqlversion = "2019-03-19";
            if (isUpdate(version, sqlversion))
            {
                //增加度数秤设置
                if (!DbHelper.TableExist("t_bi_ElecDev"))
                {
                    // The create sits inside the TableExist guard, so a database that already has
                    // t_bi_ElecDev keeps its table and rows untouched. Later steps add downhotkey,
                    // subelecformat, spid, sid, shopname and downchangepriceflag to this table.
                    sql = @"CREATE TABLE [t_bi_ElecDev](
	[Id] integer PRIMARY KEY AUTOINCREMENT, [weigher_no] [varchar](100)  NULL, [weigher_name] [varchar](100)  NULL, [ipaddress] [varchar](100)  NULL, [port] [varchar](100)  NULL, [des] [varchar](100)  NULL, 
 [model] [varchar](100)  NULL, [subtype] [varchar](100)  NULL, [part] [varchar](100)  NULL, [groupno] [varchar](100)  NULL, 
  [logpath] [varchar](100) NULL, 
  [transremark] [varchar](100) NULL 
  ) ";
                    // If this create fails, flag is false at this point. Any later step that sets
                    // flag can still turn it back to true before the end.
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-03-20";
            if (isUpdate(version, sqlversion))
            {
                //次卡充值范围限制
                if (!DbHelper.TableExist("t_vip_recharge_scope"))
                {
                    // A guarded create. t_vip_recharge_scope later gains usetype (2020-03-05),
                    // modpreamtflag (2021-09-21), and begintime and endtime (2022-03-31) through
                    // ADD COLUMN.
                    sql = @"CREATE TABLE [t_vip_recharge_scope](
	[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [typeid] VARCHAR(20)  NULL, [frommoney] NUMERIC(16.4)  NULL, [tomoney] NUMERIC(16,4)  NULL, [rechargetype] INTEGER  NULL, [rechargeset] NUMERIC(16,4)  NULL, [rechargpoint] NUMERIC(16,4)  NULL, [memo] VARCHAR(100)  NULL, [stopflag] INTEGER  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
  ) ";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-03-21";
            if (isUpdate(version, sqlversion))
            {
                //门店增加人脸有效期
                sql = "alter table sys_store add column faceenddate TIMESTAMP null;";
                // This add has no FieldExist check. It runs whenever the gate opens, its result is
                // discarded, and the next line sets flag regardless.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-03-25";
            if (isUpdate(version, sqlversion))
            {
                //交款记录单增加出纳员编号字段
                sql = "alter table t_sale_jkd add column opercode VARCHAR(5) null;";
                // Added as VARCHAR(5). The 2022-12-01 rebuild of t_sale_jkd declares opercode the
                // same way, as the first of the columns that follow remark.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-03-27";
            if (isUpdate(version, sqlversion))
            {
                //修正电子秤名字
                sql = " update t_bi_parameter set value = '大华ACS-30AB' where code = 'ElecName' and value = '大华ASC-30AB';";
                // The WHERE clause matches one exact old ElecName value. Rows already holding the
                // new spelling, or any other value, are left alone, so a repeat run changes no
                // rows.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-03-30";
            if (isUpdate(version, sqlversion))
            {
                //组合价格打包,创建商品表
                sql = @"CREATE TABLE [t_mp_pt_item] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NULL, [sid] INTEGER  NULL, [productid] VARCHAR(20)  NULL, [productcode] VARCHAR(30)  NULL, [productname] VARCHAR(60)  NULL, [isort] INTEGER  NULL, [memo] VARCHAR(20)  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
 ) ";
                // Unlike its neighbours, this create has no TableExist check, so flag takes its
                // result directly. t_mp_pt_item gains protype in the 2022-10-21 step.
                flag = ExecSyntax(sql);
            }

            sqlversion = "2019-04-13";
            //退货单号
            if (isUpdate(version, sqlversion))
            {
                // The FieldExist guard lets the step be repeated without an error on an existing
                // column, and flag is set only when the add was attempted. Existing sale lines
                // read NULL in rtnqty, because nothing here back-fills it.
                if (!DbHelper.FieldExist("t_sale_detail", "rtnqty"))
                {
                    sql = "alter table t_sale_detail add column rtnqty NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-04-17";
            if (isUpdate(version, sqlversion))
            {
                //修改秤扫描商品条码默认生效
                sql = @"update t_bi_parameter set value = '1' where code = 'DigitalScaleBarCodeCheck' and value <> '1' ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-04-21";
            if (isUpdate(version, sqlversion))
            {
                //增加oem菜单
                if (!DbHelper.TableExist("t_oem"))
                {
                    // A guarded create. It only defines the table; no rows are seeded.
                    sql = @"CREATE TABLE [t_oem] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [oem_name] VARCHAR(100)  NULL, [prefix] VARCHAR(250)  NULL, [content] VARCHAR(1000)  NULL, [create_date] TIMESTAMP  NULL, [edit_date] TIMESTAMP  NULL, [del] INTEGER  NULL 
 ) ";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-04-23";
            if (isUpdate(version, sqlversion))
            {
                //支付方式增加是否打开钱箱的属性
                if (!DbHelper.FieldExist("t_bi_payway", "opencashflag"))
                {
                    // Existing payway rows get NULL in opencashflag, because the column has no
                    // default and nothing back-fills it.
                    sql = "alter table t_bi_payway add column opencashflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-04-25";
            if (isUpdate(version, sqlversion))
            {
                //会员信息表增加发卡营业员
                if (!DbHelper.FieldExist("t_vip_info", "issuesid"))
                {
                    // A guarded add. Older member rows keep NULL in issuesid.
                    sql = "alter table t_vip_info add column issuesid INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-04-26";
            if (isUpdate(version, sqlversion))
            {
                //修改电子秤名称
                sql = "update t_bi_parameter set value = '容大格式1' where code = 'ElecName' and value = '荣大格式1';";
                // The two updates are independent, each matching one exact old ElecName value.
                // Neither result is checked, and flag is set after both.
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '容大_RLS1000' where code = 'ElecName' and value = '荣大_RLS1000';";
                ExecSyntax(sql);

                flag = true;
            }

            sqlversion = "2019-05-03";
            if (isUpdate(version, sqlversion))
            {
                //修改秤名称
                sql = "update t_bi_parameter set value = '容大格式1' where code = 'DigitalScaleName' and value = '荣大格式1';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '容大_RLS1000' where code = 'DigitalScaleName' and value = '荣大_RLS1000';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '太航格式1' where code = 'DigitalScaleName' and value = '太航';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '迪宝格式1' where code = 'DigitalScaleName' and value = '迪宝';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '数衡格式1' where code = 'DigitalScaleName' and value = '数衡';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '顶尖格式1' where code = 'DigitalScaleName' and value = '顶尖';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '友声格式1' where code = 'DigitalScaleName' and value = '友声';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '大华电子秤TM07年新版' where code = 'DigitalScaleName' and value = '大华';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '寺岗SM-110' where code = 'DigitalScaleName' and value = '寺冈';";
                ExecSyntax(sql);

                sql = "update t_bi_parameter set value = '石田格式5位PLU' where code = 'DigitalScaleName' and value = '石田';";
                ExecSyntax(sql);

                // Set after the renames without looking at their results. Taking this step alone
                // is enough to advance the stored version.
                flag = true;
            }

            sqlversion = "2019-05-05";
            if (isUpdate(version, sqlversion))
            {
                //销售付款方式表支持充值卡付款
                if (!DbHelper.FieldExist("t_sale_payway", "vipnowmoney"))
                {
                    // A NUMERIC(16,4) column on sale payment rows, left NULL on rows written
                    // before this step.
                    sql = "alter table t_sale_payway add column vipnowmoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-05-09";
            if (isUpdate(version, sqlversion))
            {
                //颜色表
                if (!DbHelper.TableExist("t_bi_color"))
                {
                    // Three independent guarded creates follow. Each assigns flag, so after this
                    // step flag reflects only the last create that actually ran.
                    sql = @"CREATE TABLE [t_bi_color](
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [code] VARCHAR(10) NULL, [name] VARCHAR(20) NULL, [colorcode] VARCHAR(20) NULL, [status] INTEGER NULL, [createtime] TIMESTAMP NULL, [updatetime] TIMESTAMP NULL, [operid] VARCHAR(20) NULL, [opername] VARCHAR(30) NULL 
 ) ;";
                    flag = ExecSyntax(sql);
                }

                //尺码表
                if (!DbHelper.TableExist("t_bi_size"))
                {
                    // Same shape as t_bi_color minus colorcode. Its own TableExist check lets a
                    // database that has only one of the three tables get the others.
                    sql = @"CREATE TABLE [t_bi_size] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER NOT NULL, [code] VARCHAR(10) NULL, [name] VARCHAR(20) NULL, [status] INTEGER NULL , [createtime] TIMESTAMP NULL, [updatetime] TIMESTAMP NULL, [operid] VARCHAR(20) NULL, [opername] VARCHAR(30) NULL 
 ) ;";
                    flag = ExecSyntax(sql);
                }

                //变码表
                if (!DbHelper.TableExist("t_bi_product_colorsize_list"))
                {
                    // Rows here tie a productid to a colorcode and sizecode pair. The 2020-03-12
                    // step later adds initstorage to this table.
                    sql = @"CREATE TABLE [t_bi_product_colorsize_list] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [productid] VARCHAR(20) NULL, [colorcode] VARCHAR(10) NULL, [sizecode] VARCHAR(10) NULL, [cscode] VARCHAR(40) NULL, [cscodeother] VARCHAR(40) NULL, [remark] VARCHAR(50) NULL , [status] INTEGER NULL , [createtime] TIMESTAMP NULL , [updatetime] TIMESTAMP NULL , [operid] VARCHAR(20) NULL , [opername] VARCHAR(30) NULL  
 ); ";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-05-13";
            if (isUpdate(version, sqlversion))
            {
                //颜色与尺码组
                if (!DbHelper.TableExist("t_bi_colorsize_group"))
                {
                    // The first of three guarded group tables. Here groupid is NOT NULL, while in
                    // the two config tables below groupid may be NULL.
                    sql = @"CREATE TABLE [t_bi_colorsize_group] (
  [id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, 
  [spid] INTEGER NOT NULL, 
  [groupid] VARCHAR(20) NOT NULL, 
  [code] VARCHAR(10) NULL, 
  [name] VARCHAR(20) NULL, 
  [type] INTEGER NULL , 
  [sremark] VARCHAR(50) NULL , 
  [status] INTEGER NULL , 
  [createtime] TIMESTAMP NULL, 
  [updatetime] TIMESTAMP NULL, 
  [operid] VARCHAR(20) NULL, 
  [opername] VARCHAR(30) NULL  
 ); ";
                    flag = ExecSyntax(sql);
                }
                if (!DbHelper.TableExist("t_bi_color_group_config"))
                {
                    // Links colour codes to a groupid. It is created independently of the group
                    // table above, so either can exist without the other.
                    sql = @"CREATE TABLE [t_bi_color_group_config] (
  [id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, 
  [spid] INTEGER NOT NULL, 
   [groupid] VARCHAR(20) NULL, 
  [colorcode] VARCHAR(10) NULL, 
  [status] INTEGER NULL , 
  [createtime] TIMESTAMP NULL , 
  [updatetime] TIMESTAMP NULL , 
  [operid] VARCHAR(20) NULL , 
  [opername] VARCHAR(30) NULL   
);";
                    flag = ExecSyntax(sql);
                }

                if (!DbHelper.TableExist("t_bi_size_group_config"))
                {
                    // Links size codes to a groupid, with the same layout as the colour config
                    // table apart from sizecode.
                    sql = @"CREATE TABLE [t_bi_size_group_config] (
  [id] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, 
  [spid] INTEGER NOT NULL, 
  [groupid] VARCHAR(20) NULL, 
  [sizecode] VARCHAR(10) NULL, 
  [status] INTEGER NULL , 
  [createtime] TIMESTAMP NULL , 
  [updatetime] TIMESTAMP NULL , 
  [operid] VARCHAR(20) NULL , 
  [opername] VARCHAR(30) NULL  
 ); ";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-05-14";
            //商品颜色尺码组增加
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "colorgroupid"))
                {
                    // colorgroupid and sizegroupid sit right after itemstatus in the 2021-03-24
                    // rebuild of t_bi_product, in the same order they are added here. The
                    // positional copy in that rebuild depends on that order.
                    sql = "alter table t_bi_product add column colorgroupid VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_bi_product", "sizegroupid"))
                {
                    sql = "alter table t_bi_product add column sizegroupid VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-05-20";
            //次卡支持储值扣款属性
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "isvipmoney"))
                {
                    // A guarded add on t_vip_type. Existing member types read NULL.
                    sql = "alter table t_vip_type add column isvipmoney INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-05-21";
            //门店商品表
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_product_store"))
                {
                    // The table and its index are created in the same guarded branch. The index
                    // exists only if this step created the table, and flag ends up holding the
                    // index result.
                    sql = @"CREATE TABLE [t_bi_product_store]([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[sid] INTEGER NOT NULL,[spid] INTEGER NOT NULL,[productid] varchar(20) NOT NULL,[selltype] tinyint NULL,[joinrate] numeric(10, 4) NULL,[deducttype] tinyint NULL,[deductvalue] numeric(10, 4) NULL,[inprice] numeric(16, 4) NULL,[sellprice] numeric(16, 4) NULL,[minsellprice] numeric(16, 4) NULL,[mprice1] numeric(16, 4) NULL,[mprice2] numeric(16, 4) NULL,[mprice3] numeric(16, 4) NULL,[pfprice1] numeric(16, 4) NULL,[pfprice2] numeric(16, 4) NULL,[pfprice3] numeric(16, 4) NULL,[psprice] numeric(16, 4) NULL,[sellflag] tinyint NULL,[changepriceflag] tinyint NULL,[dscflag] tinyint NULL,[presentflag] tinyint NULL,[stockflag] tinyint NULL,[maxstock] numeric(14, 4) NULL,[minstock] numeric(14, 4) NULL,[status] tinyint NULL,[createtime] TIMESTAMP NULL,[updatetime] TIMESTAMP NULL,[operid] varchar(20) NULL,[opername] varchar(30) NULL);";
                    flag = ExecSyntax(sql);

                    sql = @" CREATE INDEX [IDX_t_bi_product_store] ON [t_bi_product_store]([id]  ASC);";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-05-24";
            //支付方式表error 门店ID  
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_payway", "spid"))
                {
                    // Two statements in one string: add spid, then fill it from
                    // CommBusiness.GetSPID(). ifnull(spid,0) = 0 matches both NULL and 0, so rows
                    // written before the column existed are filled, while a row already holding a
                    // non-zero spid keeps it.
                    sql = "alter table t_sale_payway add column spid INTEGER NULL;" +
                               "  update t_sale_payway set spid = " + CommBusiness.GetSPID().ToString() + " where ifnull(spid,0) = 0 ;";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_sale_payway", "sid"))
                {
                    // The same pattern for sid, filled from CommBusiness.GetSID(). Rows whose sid
                    // is NULL or 0 receive the current value.
                    sql = "alter table t_sale_payway add column sid INTEGER NULL;" +
                               "  update t_sale_payway set sid = " + CommBusiness.GetSID().ToString() + " where ifnull(sid,0) = 0 ;";
                    ExecSyntax(sql);
                }

                // These four index creates have no guard and no IF NOT EXISTS, and their results
                // are discarded. This first one is UNIQUE over spid, sid and saleid, so SQLite can
                // build it only if t_sale_master holds no duplicate triple.
                sql = @" CREATE UNIQUE INDEX [IDX_T_SALE_MASTER_saleid] ON [t_sale_master]([spid]  ASC,[sid]  ASC,[saleid]  ASC);";
                ExecSyntax(sql);

                // Non-unique, and like the other three it leads with spid and sid. It serves
                // lookups on those two plus billdate and billno.
                sql = @" CREATE INDEX [IDX_T_SALE_MASTER_billdate] ON [t_sale_master]([spid]  ASC,[sid]  ASC,[billdate]  ASC,[billno]  ASC);";
                ExecSyntax(sql);

                sql = @" CREATE INDEX [IDX_T_SALE_DETAIL_saleid] ON [t_sale_detail]([spid]  ASC,[sid]  ASC,[saleid]  ASC, [productid]  ASC);";
                ExecSyntax(sql);

                sql = @" CREATE INDEX [IDX_T_SALE_PAYWAY_saleid] ON [t_sale_payway]([spid]  ASC,[sid]  ASC,[saleid]  ASC, [payid] ASC);";
                ExecSyntax(sql);

                // Set after the four index attempts, without regard to how any of them went.
                flag = true;
            }

            sqlversion = "2019-06-05";
            //销售单表会添加类别名称记录
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "typename"))
                {
                    // The first statement copies name into typename on every row, so the second
                    // only reaches rows whose name was NULL or empty. Example: a row named X ends
                    // with typename X, while a row with NULL name gets the type name looked up
                    // below.
                    sql = "alter table t_sale_detail add column typename VARCHAR(30) NULL;" +
                              "  update t_sale_detail set typename = name ;";
                    ExecSyntax(sql);

                    // This is a correlated lookup on spid and typeid. limit 1 picks one match if
                    // several exist, and ifnull writes '' when none exists, so no row is left
                    // NULL.
                    sql = " update t_sale_detail set typename = ifnull((select type.name from t_bi_type type where type.spid = t_sale_detail.spid and type.typeid = t_sale_detail.typeid limit 1),'') where ifnull(t_sale_detail.typename,'') = '' ;";
                    ExecSyntax(sql);

                    flag = true;
                }
            }

            sqlversion = "2019-06-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "roundamt"))
                {
                    // Each of the two adds has its own guard, one on the detail table and one on
                    // the master table. A database that already has one column gets only the
                    // other.
                    sql = "alter table t_sale_detail add column roundamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_master", "roundamtbydetail"))
                {
                    sql = "alter table t_sale_master add column roundamtbydetail NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-06-17";
            if (isUpdate(version, sqlversion))
            {
                // Four independent guards on t_bi_type. A table that already has some of these
                // point columns gets only the ones it lacks.
                if (!DbHelper.FieldExist("t_bi_type", "pointflag"))
                {
                    sql = "alter table t_bi_type add column pointflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_type", "pointtype"))
                {
                    sql = "alter table t_bi_type add column pointtype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_type", "pointbase"))
                {
                    sql = "alter table t_bi_type add column pointbase INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_type", "point"))
                {
                    // point is NUMERIC(16,4), while pointflag, pointtype and pointbase above are
                    // INTEGER.
                    sql = "alter table t_bi_type add column point NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-06-18";
            //在线支付方式
            if (isUpdate(version, sqlversion))
            {
                // There is no existence check. The version gate is the only thing keeping these
                // rows from being inserted again. The UNION yields both rows, at seq 26 and 27,
                // because they differ.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,26,'KeyAliPay','支付宝',1,'Z','LeftCtrl',0 union 
select 0,27,'KeyWeChat','微信',1,'W','LeftCtrl',0";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-06-19";
            //开启第二屏服务
            if (isUpdate(version, sqlversion))
            {
                int iCount = 0;
                try
                {
                    // Takes max(value) over the DeputyScreenDPI rows. execSqlInt turns that into
                    // an int.
                    iCount = DbHelper.execSqlInt("Select max(value) as value from t_bi_parameter where code = 'DeputyScreenDPI'");
                }
                catch
                {
                    // Any exception from the query is swallowed and counted as 0. The switch below
                    // is then left as it was, and the chain carries on.
                    iCount = 0;
                }

                // Only a positive result turns IsOpenDeputyScreen on; this step never turns it
                // off.
                if (iCount > 0)
                {
                    sql = " update t_bi_parameter set value = '1' where code = 'IsOpenDeputyScreen';";
                    ExecSyntax(sql);
                }
                // Set even when no update ran, so this step alone is enough to advance the stored
                // version.
                flag = true;
            }

            sqlversion = "2019-06-26";
            //登陆接口平台支持二值值班
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_login", "dutyflag"))
                {
                    // Two guarded adds on t_sale_login. dutyflag is INTEGER, and opercode below is
                    // VARCHAR(4), one character shorter than t_sale_jkd.opercode.
                    sql = "alter table t_sale_login add column dutyflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_login", "opercode"))
                {
                    sql = "alter table t_sale_login add column opercode VARCHAR(4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-06-28";
            //支付方式表支持是否会员添加
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_payway", "vipaddflag"))
                {
                    // A guarded add on t_bi_payway. Existing payment methods read NULL in
                    // vipaddflag.
                    sql = "alter table t_bi_payway add column vipaddflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-06-30";
            //支付方式支持找零
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_payway", "changeflag"))
                {
                    // Same pattern as vipaddflag. changeflag starts NULL on every existing payway
                    // row.
                    sql = "alter table t_bi_payway add column changeflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-07-16";
            if (isUpdate(version, sqlversion))
            {
                // Four unguarded index creates. Each leads with spid and sid and ends with status,
                // and only the third column varies: vipno, mobile, rfcardid or vipname. Their
                // results are discarded.
                sql = @" CREATE INDEX [IDX_T_VIP_INFO_VIPNO] ON [t_vip_info]([spid]  ASC,[sid]  ASC,[vipno]  ASC,[status]  ASC);";
                ExecSyntax(sql);

                sql = @" CREATE INDEX [IDX_T_VIP_INFO_MOBILE] ON [t_vip_info]([spid]  ASC,[sid]  ASC,[mobile]  ASC,[status]  ASC);";
                ExecSyntax(sql);

                sql = @" CREATE INDEX [IDX_T_VIP_INFO_RFCARDID] ON [t_vip_info]([spid]  ASC,[sid]  ASC,[rfcardid]  ASC,[status]  ASC);";
                ExecSyntax(sql);

                sql = @" CREATE INDEX [IDX_T_VIP_INFO_VIPNAME] ON [t_vip_info]([spid]  ASC,[sid]  ASC,[vipname]  ASC,[status]  ASC);";
                ExecSyntax(sql);

                flag = true;
            }

            sqlversion = "2019-07-18";
            if (isUpdate(version, sqlversion))
            {
                // The first of five guarded adds in this step, one on t_sale_login and four on
                // t_sale_jkd. The four t_sale_jkd columns appear in this same order after opercode
                // in the 2022-12-01 rebuild.
                if (!DbHelper.FieldExist("t_sale_login", "dutyamt"))
                {
                    sql = "alter table t_sale_login add column dutyamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_jkd", "dutyamt"))
                {
                    sql = "alter table t_sale_jkd add column dutyamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_jkd", "presentqty"))
                {
                    sql = "alter table t_sale_jkd add column presentqty NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_jkd", "presentamt"))
                {
                    sql = "alter table t_sale_jkd add column presentamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_jkd", "discountamt"))
                {
                    sql = "alter table t_sale_jkd add column discountamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-07-21";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_mp_pt_master", "repeatpresent"))
                {
                    // repeatpresent becomes one of the three trailing columns in the 2022-11-30
                    // rebuild of t_mp_pt_master.
                    sql = "alter table t_mp_pt_master add column repeatpresent INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-07-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_product_hotsale"))
                {
                    // A guarded create. appupdateflag is the last column; nothing here sets it.
                    sql = @"CREATE TABLE [t_bi_product_hotsale] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [productid] VARCHAR(20)  NOT NULL, [saleqty] NUMERIC(16,4)  NULL, [isort] INTEGER  NULL, [macno] VARCHAR(20)  NULL, [memo] VARCHAR(30)  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL, [appupdateflag] INTEGER  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-08-06";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "promotionflag"))
                {
                    // Added to t_bi_product first. The back-fill below runs only inside this
                    // branch, so it happens once, right after the add.
                    sql = "alter table t_bi_product add column promotionflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;

                    // Straight after the add, every row holds NULL, which ifnull turns into 0, so
                    // dscflag is copied into every row. A row that already had a non-zero
                    // promotionflag would keep it.
                    sql = "update t_bi_product set promotionflag=dscflag where ifnull(promotionflag,0) = 0;";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_sale_detail", "promotionflag"))
                {
                    // The t_sale_detail column gets no back-fill, so older sale lines read NULL.
                    sql = "alter table t_sale_detail add column promotionflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-08-07";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_vip_cardnum_detail"))
                {
                    // A guarded create. vipid, vipno, vipname, productid and productname are NOT
                    // NULL, so an insert that leaves any of them out is rejected.
                    sql = @"CREATE TABLE [t_vip_cardnum_detail] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [vipid] VARCHAR(20)  NOT NULL, [vipno] VARCHAR(30)  NOT NULL, [vipname] VARCHAR(30)  NOT NULL, [productid] VARCHAR(20)  NOT NULL, [productname] VARCHAR(80)  NOT NULL, [addnum] NUMERIC(16,4)  NULL, [decnum] NUMERIC(16,4)  NULL, [validflag] INTEGER  NULL, [validday] INTEGER  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL, [billno] VARCHAR(30)  NULL, [opertype] INTEGER  NULL, [createtime] TIMESTAMP  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-08-13";
            if (isUpdate(version, sqlversion))
            {
                //自动获取商城订单
                if (!DbHelper.FieldExist("sys_machine", "getmallorder"))
                {
                    // A guarded add on sys_machine. The 2021-08-20 step adds gettakeoutorder to
                    // the same table.
                    sql = "alter table sys_machine add column getmallorder INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-09-02";
            if (isUpdate(version, sqlversion))
            {
                //增加商品期初结余库存
                if (!DbHelper.FieldExist("t_bi_product", "initstorage"))
                {
                    // initstorage comes right after promotionflag in the 2021-03-24 product
                    // rebuild, matching the order of these adds.
                    sql = "alter table t_bi_product add column initstorage NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-09-03";
            if (isUpdate(version, sqlversion))
            {
                // An unguarded index over spid, sid, vipid and status, the same shape as the four
                // indexes from 2019-07-16. Its result is discarded.
                sql = @" CREATE INDEX [IDX_T_VIP_INFO_VIPID] ON [t_vip_info]([spid]  ASC,[sid]  ASC,[vipid]  ASC,[status]  ASC);";
                ExecSyntax(sql);

                flag = true;
            }

            sqlversion = "2019-09-05";
            if (isUpdate(version, sqlversion))
            {
                //销售单员添加修改时间
                if (!DbHelper.FieldExist("t_sale_detail", "updatetime"))
                {
                    // A guarded add. Existing sale lines read NULL in updatetime.
                    sql = "alter table t_sale_detail add column updatetime TIMESTAMP NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-09-10";
            if (isUpdate(version, sqlversion))
            {
                //添加清空单据按钮
                sql = "update t_shortcutkey set seq = seq + 1 where sid = 0 and seq >= 9 and keyType = 0";
                ExecSyntax(sql);

                // Fills the seq 9 slot freed above with the Escape key and no modifier.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,9,'KeyResetSale','清空',1,'Escape','',0";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-09-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "addproductflag"))
                {
                    // A guarded add on sys_store. Existing store rows read NULL in addproductflag.
                    sql = "alter table sys_store add column addproductflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-10-08";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_otherdata_nocode"))
                {
                    // A guarded create. name is NOT NULL, and there is no sid column, unlike most
                    // tables in this chain.
                    sql = @"CREATE TABLE [t_bi_otherdata_nocode] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [type] INTEGER  NULL, [name] VARCHAR(50)  NOT NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-10-09";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "fabric"))
                {
                    // The first of three guarded adds. fabric, lining and component take the same
                    // order in the 2021-03-24 rebuild, which is what its positional copy needs.
                    sql = "alter table t_bi_product add column fabric VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "lining"))
                {
                    sql = "alter table t_bi_product add column lining VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "component"))
                {
                    sql = "alter table t_bi_product add column component VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-10-23";
            if (isUpdate(version, sqlversion))
            {
                // Inserts seq 29 with no existence check; only the version gate stops a second
                // insert.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,29,'KeyChangeProduct','换货处理',1,'H','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-11-18";
            if (isUpdate(version, sqlversion))
            {
                // Two rows in one statement, seq 30 and 31, both using the LeftCtrl modifier.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,30,'KeyGenStockIn','快速入库',1,'I','LeftCtrl',0  
union 
select 0,31,'KeyGenKCModify','快速报损',1,'K','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2019-11-19";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "nowmoney"))
                {
                    // A guarded add. nowmoney is NUMERIC(16,4) on t_vip_type.
                    sql = "alter table t_vip_type add column nowmoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-02";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "salelimitamt"))
                {
                    // Same pattern, for salelimitamt on t_vip_type.
                    sql = "alter table t_vip_type add column salelimitamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-03";
            if (isUpdate(version, sqlversion))
            {
                // Five unconditional updates set each of these Solid parameters to '0', whatever
                // value they held. The results are not checked.
                sql = "update t_bi_parameter set value = '0' where code = 'NameSolid';";
                ExecSyntax(sql);
                sql = "update t_bi_parameter set value = '0' where code = 'NumsSolid';";
                ExecSyntax(sql);
                sql = "update t_bi_parameter set value = '0' where code = 'PriceSolid';";
                ExecSyntax(sql);
                sql = "update t_bi_parameter set value = '0' where code = 'TotalSolid';";
                ExecSyntax(sql);
                sql = "update t_bi_parameter set value = '0' where code = 'BarCodeSolid';";
                ExecSyntax(sql);

                flag = true;
            }

            sqlversion = "2019-12-04";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "storestockflag"))
                {
                    // A guarded add on sys_store. Existing store rows read NULL.
                    sql = "alter table sys_store add column storestockflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-11";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "baiduimgsign"))
                {
                    // baiduimgsign and comment, from the next step, follow the fabric group in the
                    // rebuilt t_bi_product, in the order added.
                    sql = "alter table t_bi_product add column baiduimgsign VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "comment"))
                {
                    // comment is VARCHAR(400) and sits between baiduimgsign and promotionprice in
                    // the 2021-03-24 rebuild.
                    sql = "alter table t_bi_product add column comment VARCHAR(400) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-17";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_product_image"))
                {
                    // A guarded create. congsign and imageurl are NOT NULL, so each image row must
                    // carry both.
                    sql = @"CREATE TABLE [t_bi_product_image] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [productid] VARCHAR(20)  NOT NULL, [congsign] VARCHAR(50)  NOT NULL, [imageurl] VARCHAR(200)  NOT NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2019-12-23";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "promotionprice"))
                {
                    // The first of three guarded adds. promotionprice, promotionbegintime and
                    // promotionendtime keep this order in the product rebuild.
                    sql = "alter table t_bi_product add column promotionprice NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "promotionbegintime"))
                {
                    sql = "alter table t_bi_product add column promotionbegintime TIMESTAMP NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "promotionendtime"))
                {
                    sql = "alter table t_bi_product add column promotionendtime TIMESTAMP NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-25";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_user", "newinpriceflag"))
                {
                    // A guarded add on sys_user. Existing users read NULL.
                    sql = "alter table sys_user add column newinpriceflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2019-12-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_print_product"))
                {
                    // The first of three guarded print tables, each created independently. flag
                    // ends up with whichever create ran last.
                    sql = @"CREATE TABLE [t_bi_print_product] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [sid] INTEGER  NOT NULL, [printerid] INTEGER  NULL, [itype] INTEGER  NULL, [productid] INTEGER  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
                if (!DbHelper.TableExist("t_bi_print_log"))
                {
                    // createtime defaults to the local time of insert through datetime('now',
                    // 'localtime'). status and upflag default to 0 when an insert leaves them out.
                    sql = @"CREATE TABLE [t_bi_print_log] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [sid] INTEGER  NOT NULL, [spid] INTEGER  NOT NULL, [billno] VARCHAR(21)  NULL, [masterid] INTEGER  NULL, [detailid] INTEGER  NULL, [qty] decimal(10,4)  NULL, [printmsg] VARCHAR(50)  NULL, [machno] VARCHAR(3)  NULL, [printerid] INTEGER  NULL, [createtime] TIMESTAMP DEFAULT (datetime('now', 'localtime')) NULL, [printtime] TIMESTAMP  NULL, [status] INTEGER DEFAULT 0 NULL, [upflag] INTEGER DEFAULT 0 NULL, productname nvarchar(50) null, tableno VARCHAR(5) NULL, togoinfo varchar(255) null, prodchgflag int, remark varchar(100), RealBillNo varchar(50)  NULL, ordernumber varchar(50)  NULL,takeout int null, takeoutsort int null, personnum int null 
 )";
                    flag = ExecSyntax(sql);
                }
                if (!DbHelper.TableExist("t_bi_print_info"))
                {
                    // updatetime defaults to the local time of insert, and PrinterPortType
                    // defaults to 1 when not given. PrnGlassLabelModeID is added on 2021-03-25.
                    sql = @"CREATE TABLE [t_bi_print_info] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [sid] INTEGER  NOT NULL, [name] VARCHAR(20)  NULL, [printtitle] VARCHAR(20)  NULL, [ip] VARCHAR(20)  NULL, [port] VARCHAR(10)  NULL, [cut] INTEGER  NULL, [freecount] INTEGER  NULL, [pagetype] INTEGER  NULL, [printtype] INTEGER  NULL, [printway] INTEGER  NULL, [printertype] INTEGER  NULL, [stopflag] INTEGER  NULL, [updateid] INTEGER  NULL, [updatetime] TIMESTAMP DEFAULT (datetime('now', 'localtime')) NULL, [status] INTEGER  NULL, pagecharnum INTEGER,beeptimes int, beeptimelen int,chkstatus int, statuscmd varchar(5) null, printtimes int null, sPrnRepName varchar(50), PrinterPortType int DEFAULT(1),sPrinterName varchar(50) null)";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2020-01-09";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "labelflag"))
                {
                    // labelflag and cookflag are added in this order and sit in that order in the
                    // 2021-03-24 product rebuild.
                    sql = "alter table t_bi_product add column labelflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "cookflag"))
                {
                    sql = "alter table t_bi_product add column cookflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-01-10";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_payway", "subsidyamt"))
                {
                    // A guarded add. subsidyamt is NUMERIC(16,4) on sale payment rows.
                    sql = "alter table t_sale_payway add column subsidyamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_bi_print_product", "ProductName"))
                {
                    // ProductName and ProductTypeID are added to t_bi_print_product, the table
                    // created by the 2019-12-27 step.
                    sql = "alter table t_bi_print_product add column ProductName varchar(60) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_print_product", "ProductTypeID"))
                {
                    sql = "alter table t_bi_print_product add column ProductTypeID varchar(30) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-01-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_memodata"))
                {
                    // A guarded create of the memo master table. code and name are NOT NULL, and
                    // price is optional.
                    sql = @"CREATE TABLE [t_bi_memodata] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [code] VARCHAR(10) NOT  NULL, [name] VARCHAR(20) NOT  NULL, [price] NUMERIC(16,4)  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
                if (!DbHelper.TableExist("t_bi_product_memodata"))
                {
                    // Links products to memo codes through memocode. It is guarded on its own,
                    // independently of t_bi_memodata.
                    sql = @"CREATE TABLE [t_bi_product_memodata] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [productid] VARCHAR(20) NOT NULL, [memocode] VARCHAR(10) NOT NULL, [isort] INTEGER  NULL, [status] INTEGER NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_sale_detail", "memodata"))
                {
                    // memodata and memoaddprice carry the chosen memo text and its extra price on
                    // each sale line. Both start NULL on old lines.
                    sql = "alter table t_sale_detail add column memodata VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_sale_detail", "memoaddprice"))
                {
                    sql = "alter table t_sale_detail add column memoaddprice NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "memoflag"))
                {
                    // memoflag comes right after cookflag in the product rebuild, matching the
                    // date order of the adds.
                    sql = "alter table t_bi_product add column memoflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-02-24";
            if (isUpdate(version, sqlversion))
            {
                // seq 32 with the LeftCtrl modifier. Only the version gate stops a second insert.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,32,'KeyPrePrint','预打小票',1,'E','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2020-02-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "custflag"))
                {
                    // Two guarded adds on sys_store, each with its own check.
                    sql = "alter table sys_store add column custflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("sys_store", "supflag"))
                {
                    sql = "alter table sys_store add column supflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-05";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_recharge_scope", "usetype"))
                {
                    // A guarded add on the table created by the 2019-03-20 step.
                    sql = "alter table t_vip_recharge_scope add column usetype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-06";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "miniverflag"))
                {
                    // A guarded add. miniverflag starts NULL on existing store rows.
                    sql = "alter table sys_store add column miniverflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-07";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_ElecDev", "downhotkey"))
                {
                    // A boolean column added without a default, so existing scale rows get NULL.
                    // The next statement turns those NULLs into 0.
                    sql = "alter table t_bi_ElecDev add column downhotkey boolean NULL;";
                    ExecSyntax(sql);

                    // Only touches rows still NULL. It runs inside the same guard, straight after
                    // the add, so in practice it sets every row once.
                    sql = "update t_bi_ElecDev set downhotkey = 0 where downhotkey is null;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-12";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product_colorsize_list", "initstorage"))
                {
                    // A guarded add. This is the same column name as t_bi_product.initstorage,
                    // here on the colour and size list table.
                    sql = "alter table t_bi_product_colorsize_list add column initstorage NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_money_detail_pc", "giveamt"))
                {
                    // The first of two guarded adds of giveamt, one on t_vip_money_detail_pc and
                    // one on t_sale_jkd_detail.
                    sql = "alter table t_vip_money_detail_pc add column giveamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_sale_jkd_detail", "giveamt"))
                {
                    sql = "alter table t_sale_jkd_detail add column giveamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-24";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "addvipflag"))
                {
                    // A guarded add on sys_store. Existing store rows read NULL.
                    sql = "alter table sys_store add column addvipflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-03-26";
            if (isUpdate(version, sqlversion))
            {
                // An unconditional reset to '0', whatever the current value.
                sql = "update t_bi_parameter set value = '0' where code = 'ProductOrgPriceSolid';";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2020-04-16";
            if (isUpdate(version, sqlversion))
            {
                // Two separate inserts, at seq 33 and 34. Neither result is checked, and flag is
                // set afterwards.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,33,'KeyClearMember','清除会员',1,'V','LeftCtrl',0  ";
                ExecSyntax(sql);

                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,34,'KeyClearSales','清除营业员',1,'S','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2020-04-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "validdays"))
                {
                    // A guarded add. validdays is INTEGER on t_vip_type.
                    sql = "alter table t_vip_type add column validdays INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-04-23";
            if (!DbHelper.TableExist("t_label_print_flow"))
            {
                sql = @"CREATE TABLE [t_label_print_flow](
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [productid] VARCHAR(20) NOT NULL, [productcode] VARCHAR(50)  NULL, [productname] VARCHAR(50)  NULL, [colorid] VARCHAR(20)  NULL, [colorname] VARCHAR(20)  NULL, [sizeid] VARCHAR(20)  NULL  default '00', [sizename] VARCHAR(20)  NULL, [printflag] NUMERIC(16,4) NULL DEFAULT 0 , [qty] NUMERIC(16,4)  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [createid] VARCHAR(20)  NULL, [createname] VARCHAR(20)  NULL  
 ) ";
                flag = ExecSyntax(sql);
            }

            sqlversion = "2020-05-05";
            if (isUpdate(version, sqlversion))
            {
                // Seven guarded adds across t_bi_type and t_vip_type. Each column is checked on
                // its own, so a partly upgraded database gets only the absent ones.
                if (!DbHelper.FieldExist("t_bi_type", "usepointflag"))
                {
                    sql = "alter table t_bi_type add column usepointflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_bi_type", "usepoints"))
                {
                    sql = "alter table t_bi_type add column usepoints NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_bi_type", "usepointtomoney"))
                {
                    sql = "alter table t_bi_type add column usepointtomoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_type", "usepointflag"))
                {
                    sql = "alter table t_vip_type add column usepointflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_type", "usepointmin"))
                {
                    sql = "alter table t_vip_type add column usepointmin NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_type", "usepoints"))
                {
                    sql = "alter table t_vip_type add column usepoints NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_type", "usepointtomoney"))
                {
                    sql = "alter table t_vip_type add column usepointtomoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-05-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "pricetype"))
                {
                    // A guarded add. pricetype starts NULL on old sale lines.
                    sql = "alter table t_sale_detail add column pricetype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-05-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_user", "checkstockflag"))
                {
                    // A guarded add on sys_user. Existing users read NULL in checkstockflag.
                    sql = "alter table sys_user add column checkstockflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-05-25";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_mp_pt_detail", "stopflag"))
                {
                    // A guarded add on t_mp_pt_detail. The 2021-04-06 step later adds daylimitnum
                    // and alllimitnum to the same table.
                    sql = "alter table t_mp_pt_detail add column stopflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-05-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "salelimitmult"))
                {
                    // A guarded add. salelimitmult is INTEGER on t_vip_type.
                    sql = "alter table t_vip_type add column salelimitmult INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-06-05";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "itempromotionflag"))
                {
                    // itempromotionflag sits right after memoflag in the 2021-03-24 product
                    // rebuild, matching the order of the adds.
                    sql = "alter table t_bi_product add column itempromotionflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-06-06";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_weighttype_show"))
                {
                    // A guarded create. level is INTEGER and typeid is NOT NULL.
                    sql = @"CREATE TABLE [t_bi_weighttype_show](
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [typeid] VARCHAR(20) NOT NULL, [level] INTEGER NULL 
 ) ;";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2020-06-07";
            if (isUpdate(version, sqlversion))
            {
                // The guard is the existence of t_bi_parameter_old, not only the version, so this
                // rebuild happens at most once per database. The renamed old table is kept after
                // the copy.
                if (!DbHelper.TableExist("t_bi_parameter_old"))
                {
                    // The rename comes first, so that the new definition below can take the name
                    // t_bi_parameter.
                    sql = "ALTER TABLE t_bi_parameter RENAME TO t_bi_parameter_old ";
                    flag = ExecSyntax(sql);

                    // The new primary key is sid, code and type together, so the rows copied in
                    // must be unique on those three columns. Once the key exists, inserting
                    // another row with the same triple is rejected.
                    sql = @"CREATE TABLE [t_bi_parameter] (
[sid] INTEGER  NOT NULL,[spid] INTEGER  NOT NULL,[code] VARCHAR(50)  NOT NULL,[value] VARCHAR(200)  NULL,[createtime] TIMESTAMP  NULL,[updatetime] TIMESTAMP  NULL,[operid] VARCHAR(20)  NULL,[opername] VARCHAR(30)  NULL,[type] VARCHAR(20)  NULL,PRIMARY KEY ([sid],[code],[type]));";
                    flag = ExecSyntax(sql);

                    sql = "insert into t_bi_parameter Select * from t_bi_parameter_old";
                    // SELECT * copies by column position, so this relies on the old table having
                    // the same nine columns in the same order as the definition above.
                    flag = ExecSyntax(sql);

                    // Forced to true after the three statements, whatever they returned.
                    flag = true;
                }
            }

            sqlversion = "2020-06-08";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_otherdata"))
                {
                    // A guarded create. It has both spid and sid and a NOT NULL code, unlike
                    // t_bi_otherdata_nocode from 2019-10-08.
                    sql = @"CREATE TABLE [t_bi_otherdata] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [type] INTEGER  NULL, [code] VARCHAR(20)  NOT NULL, [name] VARCHAR(50)  NOT NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2020-06-10";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_shortcutkey", "defflag"))
                {
                    // defflag is later read by the 2023-03-26 delete through ifnull(defflag, 3).
                    sql = "alter table t_shortcutkey add column defflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-07-06";
            if (isUpdate(version, sqlversion))
            {
                // seq 35 with the LeftCtrl modifier. Only the version gate stops a second insert.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,35,'KeyCardNumPay','次卡消费',1,'N','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2020-07-12";
            if (isUpdate(version, sqlversion))
            {
                //清空现有的小票设计
                sql = "delete from t_print_item_set";
                // Removes every row in t_print_item_set, for all stores, before the five default
                // rows below are inserted. It runs once, through the version gate.
                ExecSyntax(sql);

                // A new PrnItemSet is made for each row, so no property carries over from the
                // previous row. Properties not set here keep the model's own defaults when the
                // insert binds them.
                Models.PrintModels.PrnItemSet prnModel = new Models.PrintModels.PrnItemSet();
                prnModel.sRepName = "自定义模板";
                prnModel.iSumWidth = 80;
                prnModel.sStoreID = "-1";
                prnModel.iRepType = 3;
                prnModel.iAreaSort = 2;
                prnModel.iItemNamePrnYN = 0;
                prnModel.sItemName = "序号";
                prnModel.sMemo = "JZDXuHao";
                prnModel.iItemValueType = 0;
                // The item widths across the five rows are 3, 15, 8, 8 and 8, for a total of 42
                // against an iSumWidth of 80.
                prnModel.iItemWidth = 3;
                prnModel.iAutoWordrap = 0;
                // iPrnSortNo 1 to 5 gives the order number, name, unit price, quantity, amount.
                prnModel.iPrnSortNo = 1;

                // Each @name is bound from prnModel, which is passed to ExecuteScalar. The same
                // SQL text is reused for all five rows.
                sql = @"insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)";
                DbHelper.ExecuteScalar(sql, prnModel);

                prnModel = new Models.PrintModels.PrnItemSet();
                prnModel.sRepName = "自定义模板";
                prnModel.iSumWidth = 80;
                prnModel.sStoreID = "-1";
                prnModel.iRepType = 3;
                prnModel.iAreaSort = 2;
                prnModel.iItemNamePrnYN = 0;
                prnModel.sItemName = "品名";
                prnModel.sMemo = "JZDProductName";
                prnModel.iItemValueType = 0;
                prnModel.iItemWidth = 15;
                prnModel.iAutoWordrap = 0;
                prnModel.iPrnSortNo = 2;

                sql = @"insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)";
                DbHelper.ExecuteScalar(sql, prnModel);

                prnModel = new Models.PrintModels.PrnItemSet();
                prnModel.sRepName = "自定义模板";
                prnModel.iSumWidth = 80;
                prnModel.sStoreID = "-1";
                prnModel.iRepType = 3;
                prnModel.iAreaSort = 2;

                prnModel.iItemNamePrnYN = 0;
                prnModel.sItemName = "单价";
                prnModel.sMemo = "JZDProductPrice";
                // Price, quantity and amount use iItemValueType 1, while number and name use 0.
                prnModel.iItemValueType = 1;
                prnModel.iItemWidth = 8;
                prnModel.iAutoWordrap = 0;
                prnModel.iPrnSortNo = 3;

                sql = @"insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)";
                DbHelper.ExecuteScalar(sql, prnModel);

                prnModel = new Models.PrintModels.PrnItemSet();
                prnModel.sRepName = "自定义模板";
                prnModel.iSumWidth = 80;
                prnModel.sStoreID = "-1";
                prnModel.iRepType = 3;
                prnModel.iAreaSort = 2;

                prnModel.iItemNamePrnYN = 0;
                prnModel.sItemName = "数量";
                prnModel.sMemo = "JZDProductNums";
                prnModel.iItemValueType = 1;
                prnModel.iItemWidth = 8;
                prnModel.iAutoWordrap = 0;
                prnModel.iPrnSortNo = 4;

                sql = @"insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)";
                DbHelper.ExecuteScalar(sql, prnModel);

                prnModel = new Models.PrintModels.PrnItemSet();
                prnModel.sRepName = "自定义模板";
                prnModel.iSumWidth = 80;
                prnModel.sStoreID = "-1";
                prnModel.iRepType = 3;
                prnModel.iAreaSort = 2;

                prnModel.iItemNamePrnYN = 0;
                prnModel.sItemName = "金额";
                prnModel.sMemo = "JZDProductAmount";
                prnModel.iItemValueType = 1;
                prnModel.iItemWidth = 8;
                // The amount row is the only one of the five with iAutoWordrap set to 1.
                prnModel.iAutoWordrap = 1;
                prnModel.iPrnSortNo = 5;

                sql = @"insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType, iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo) values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType, @iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)";
                DbHelper.ExecuteScalar(sql, prnModel);
                // Set after the five inserts without checking any of them.
                flag = true;
            }

            sqlversion = "2020-07-16";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_type_show", "itypesortno"))
                {
                    // A guarded add on t_bi_type_show.
                    sql = "alter table t_bi_type_show add column itypesortno INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-07-17";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_parameter", "baktype"))
                {
                    // Added after the 2020-06-07 rebuild, so it becomes the last column of
                    // t_bi_parameter. The 2020-11-20 replace lists it last accordingly.
                    sql = "alter table t_bi_parameter add column baktype VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-07-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_payway", "vippocketmoney"))
                {
                    // A guarded add. vippocketmoney is NUMERIC(16,4) on sale payment rows.
                    sql = "alter table t_sale_payway add column vippocketmoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-07-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_vip_info_more_set"))
                {
                    // A guarded create of the settings table. extracolumn presumably names one of
                    // the extrainfo columns added below; the shown code does not link them.
                    sql = @"CREATE TABLE [t_vip_info_more_set] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [extracolumn] VARCHAR(20)   NULL, [title] VARCHAR(20)   NULL, [status] INTEGER  NULL, [notempty] INTEGER  NULL, [modify] INTEGER  NULL, [columntype] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL, [isort] INTEGER  NULL, [extratext] VARCHAR(20)   NULL 
 )";
                    flag = ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfos1"))
                {
                    // Six text columns (extrainfos1 to 6) and four timestamp columns (extrainfodt1
                    // to 4), each with its own guard. flag is not touched in these branches; it is
                    // set once after them.
                    sql = "alter table t_vip_info add column extrainfos1 VARCHAR(100)  NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfos2"))
                {
                    sql = "alter table t_vip_info add column extrainfos2 VARCHAR(100)  NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfos3"))
                {
                    sql = "alter table t_vip_info add column extrainfos3 VARCHAR(100)  NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfos4"))
                {
                    sql = "alter table t_vip_info add column extrainfos4 VARCHAR(100)  NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfos5"))
                {
                    sql = "alter table t_vip_info add column extrainfos5 VARCHAR(100)  NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfos6"))
                {
                    sql = "alter table t_vip_info add column extrainfos6 VARCHAR(100)  NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfodt1"))
                {
                    sql = "alter table t_vip_info add column extrainfodt1 TIMESTAMP NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfodt2"))
                {
                    sql = "alter table t_vip_info add column extrainfodt2 TIMESTAMP NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfodt3"))
                {
                    sql = "alter table t_vip_info add column extrainfodt3 TIMESTAMP NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_info", "extrainfodt4"))
                {
                    sql = "alter table t_vip_info add column extrainfodt4 TIMESTAMP NULL;";
                    ExecSyntax(sql);
                }

                // Set whether or not any of the ten columns or the table were added.
                flag = true;
            }

            sqlversion = "2020-07-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_sale_monitor_master"))
                {
                    // The table and its unique index are created in the same guarded branch. The
                    // index allows only one row per spid, sid and monitorid.
                    sql = @"CREATE TABLE [t_sale_monitor_master] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [monitorid] VARCHAR(20)  NOT NULL, [saleid] VARCHAR(20)  NOT NULL, [billno] VARCHAR(30)  NOT NULL, [billdate] TIMESTAMP NOT NULL, [cashid] VARCHAR(20)  NOT NULL, [cashname] VARCHAR(30)  NULL, [opertype] INTEGER NOT NULL, [amt] NUMERIC(16,4) NULL, [machno] VARCHAR(20)  NOT NULL, [upflag] INTEGER NULL, [createtime] TIMESTAMP NULL, [updatetime] TIMESTAMP NULL 
 )";
                    flag = ExecSyntax(sql);
                    sql = @" CREATE UNIQUE INDEX [IDX_T_SALE_MONITOR_MASTER_monitorid] ON [t_sale_monitor_master]([spid]  ASC,[sid]  ASC,[monitorid]  ASC)";
                    ExecSyntax(sql);
                }
                if (!DbHelper.TableExist("t_sale_monitor_detail"))
                {
                    // The detail table's index is not unique. It spans spid, sid, monitorid,
                    // saleid and productid.
                    sql = @"CREATE TABLE [t_sale_monitor_detail] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [monitorid] VARCHAR(20)  NOT NULL, [saleid] VARCHAR(20) NOT NULL, [productid] VARCHAR(20) NOT NULL, [productcode] VARCHAR(30) NULL, [productname] VARCHAR(50) NULL, [qty] NUMERIC(16,4) NULL, [sellprice] NUMERIC(16,4) NULL, [rrprice] NUMERIC(16,4) NULL, [rramt] NUMERIC(16,4) NULL, [discount] NUMERIC(16,4) NULL 
 )";
                    flag = ExecSyntax(sql);
                    sql = @" CREATE INDEX [IDX_T_SALE_MONITOR_DETAIL_monitorid] ON [t_sale_monitor_detail]([spid]  ASC,[sid]  ASC,[monitorid]  ASC,[saleid]  ASC, [productid]  ASC)";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_sale_detail", "monitorflag"))
                {
                    // A guarded add. Its result does not reach flag, which is set once at the end
                    // of the step.
                    sql = "alter table t_sale_detail add column monitorflag INTEGER NULL;";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-08-01";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_labelsend_info"))
                {
                    // A guarded create. The flag = true after it overrides whatever the create
                    // returned.
                    sql = @"CREATE TABLE [t_labelsend_info] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [storename] VARCHAR(30)   NULL, [productname] VARCHAR(60)   NULL, [updaterecinfo] VARCHAR(200)   NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL 
 )";
                    flag = ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2020-08-03";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_label_queue_info"))
                {
                    // Keyed on productid and ssendflagid, not on id, so only one row per pair is
                    // allowed. id is plain INTEGER NOT NULL here and gets no automatic value.
                    sql = @"CREATE TABLE [t_label_queue_info] (
[id] INTEGER  NOT NULL , [productid] VARCHAR(20)  NOT NULL, [sid] INTEGER  NOT NULL, [spid] INTEGER  NOT NULL, [ssendflagid] VARCHAR(20) NOT NULL, [storename] VARCHAR(30) NULL, [code] VARCHAR(30)  NULL, [barcode] VARCHAR(30)  NULL, [name] VARCHAR(60)  NULL, [shortname] VARCHAR(30)  NULL, [helpcode] VARCHAR(30)  NULL, [size] VARCHAR(30)  NULL, [packagenum] NUMERIC(14,4)  NULL, [packageid] VARCHAR(20)  NULL, [typeid] VARCHAR(20)  NULL, [typename] VARCHAR(30)  NULL, [unit] VARCHAR(20)  NULL, [brandname] VARCHAR(30)  NULL, [itemtype] INTEGER  NULL, [pricetype] INTEGER  NULL, [selltype] INTEGER  NULL, [joinrate] NUMERIC(14,4)  NULL, [inprice] NUMERIC(14,4)  NULL, [sellprice] NUMERIC(14,4)  NULL, [minsellprice] NUMERIC(14,4)  NULL, [mprice1] NUMERIC(14,4)  NULL, [mprice2] NUMERIC(14,4)  NULL, [mprice3] NUMERIC(14,4)  NULL, [pfprice1] NUMERIC(14,4)  NULL, [pfprice2] NUMERIC(14,4)  NULL, [pfprice3] NUMERIC(14,4)  NULL, [pstype] INTEGER(14,4)  NULL, [psprice] NUMERIC(14,4)  NULL, [home] VARCHAR(50)  NULL, [stockflag] INTEGER  NULL, [maxstock] NUMERIC(14,4)  NULL, [minstock] NUMERIC(14,4)  NULL, [pointtype] INTEGER  NULL, [pointflag] INTEGER  NULL, [pointbase] INTEGER  NULL, [point] NUMERIC(14,4)  NULL, [validday] INTEGER  NULL, [deducttype] INTEGER  NULL, [deductvalue] NUMERIC(14,4)  NULL, [sellflag] INTEGER  NULL, [changepriceflag] INTEGER  NULL, [colorsizeflag] INTEGER  NULL, [dscflag] INTEGER  NULL, [presentflag] INTEGER  NULL, [vendorid] VARCHAR(20)  NULL, [vendorname] VARCHAR(50)  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL, [appupdateflag] INTEGER  NULL, [itemstatus] INTEGER  NULL, [colorgroupid] VARCHAR(20) NULL, [sizegroupid] VARCHAR(20) NULL, [promotionflag] INTEGER NULL, [initstorage] NUMERIC(16,4) NULL, [fabric] VARCHAR(50) NULL, [lining] VARCHAR(50) NULL, [component] VARCHAR(50) NULL, [promotionprice] NUMERIC(16,4) NULL, [promotionbegintime] TIMESTAMP NULL, [promotionendtime] TIMESTAMP NULL, [labelflag] INTEGER NULL, [itempromotionflag] INTEGER NULL, [sendstatus] INTEGER default(0) NULL, [updaterecinfo] VARCHAR(200)   NULL, [operatetime] TIMESTAMP NULL,PRIMARY KEY ([productid],[ssendflagid]))";
                    flag = ExecSyntax(sql);
                }

                if (!DbHelper.TableExist("t_labelchange_info"))
                {
                    // Has its own autoincrement id. It refers to the queue through productid and
                    // ssendflagid, with no foreign key declared.
                    sql = @"CREATE TABLE [t_labelchange_info] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[productid] VARCHAR(20)  NOT NULL, [ssendflagid] VARCHAR(20) NOT NULL, [itemname] VARCHAR(30)   NULL, [oldvalue] VARCHAR(60)   NULL, [newvalue] VARCHAR(60)   NULL 
 )";
                    flag = ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2020-08-10";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_flow", "localprintflag"))
                {
                    // DEFAULT 0 gives existing rows 0. The update below then overwrites that with
                    // printflag.
                    sql = "alter table t_label_print_flow add column localprintflag INTEGER NULL DEFAULT 0  ";
                    ExecSyntax(sql);
                    flag = true;
                    // Copies printflag into the new column for every row, including rows printflag
                    // marks as printed.
                    sql = "update t_label_print_flow set localprintflag = printflag ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-09-21";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_bank"))
                {
                    // A guarded create. flag is then forced true whatever the create returned.
                    sql = @"CREATE TABLE [t_bi_bank] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [bankid] VARCHAR(20)   NULL, [code] VARCHAR(10)   NULL, [name] VARCHAR(50)   NULL, [bankaccount] VARCHAR(50)   NULL, [bankname] VARCHAR(50)   NULL, [amt] NUMERIC(16,4)   NULL, [banktype] INTEGER  NULL, [remark] VARCHAR(100)   NULL, [isort] INTEGER  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)   NULL, [opername] VARCHAR(30)   NULL 
 )";
                    flag = ExecSyntax(sql);
                }

                flag = true;
                if (!DbHelper.FieldExist("t_bi_payway", "bankid"))
                {
                    // Links a payway row to a bankid in t_bi_bank. Nothing checks that the id
                    // exists.
                    sql = "alter table t_bi_payway add column bankid VARCHAR(20) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-09-25";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_login", "salesid"))
                {
                    // A guarded add on t_sale_login. Existing rows read NULL in salesid.
                    sql = "alter table t_sale_login add column salesid VARCHAR(20) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-10-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "leaveqty"))
                {
                    // A guarded add. leaveqty is NUMERIC(16,4) on sale lines.
                    sql = "alter table t_sale_detail add column leaveqty NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-10-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_download_queue_info"))
                {
                    // Same column list and primary key as t_label_queue_info from 2020-08-03. The
                    // 2023-03-02 step later adds mpbillid to this table.
                    sql = @"CREATE TABLE [t_download_queue_info] (
[id] INTEGER  NOT NULL , [productid] VARCHAR(20)  NOT NULL, [sid] INTEGER  NOT NULL, [spid] INTEGER  NOT NULL, [ssendflagid] VARCHAR(20) NOT NULL, [storename] VARCHAR(30) NULL, [code] VARCHAR(30)  NULL, [barcode] VARCHAR(30)  NULL, [name] VARCHAR(60)  NULL, [shortname] VARCHAR(30)  NULL, [helpcode] VARCHAR(30)  NULL, [size] VARCHAR(30)  NULL, [packagenum] NUMERIC(14,4)  NULL, [packageid] VARCHAR(20)  NULL, [typeid] VARCHAR(20)  NULL, [typename] VARCHAR(30)  NULL, [unit] VARCHAR(20)  NULL, [brandname] VARCHAR(30)  NULL, [itemtype] INTEGER  NULL, [pricetype] INTEGER  NULL, [selltype] INTEGER  NULL, [joinrate] NUMERIC(14,4)  NULL, [inprice] NUMERIC(14,4)  NULL, [sellprice] NUMERIC(14,4)  NULL, [minsellprice] NUMERIC(14,4)  NULL, [mprice1] NUMERIC(14,4)  NULL, [mprice2] NUMERIC(14,4)  NULL, [mprice3] NUMERIC(14,4)  NULL, [pfprice1] NUMERIC(14,4)  NULL, [pfprice2] NUMERIC(14,4)  NULL, [pfprice3] NUMERIC(14,4)  NULL, [pstype] INTEGER(14,4)  NULL, [psprice] NUMERIC(14,4)  NULL, [home] VARCHAR(50)  NULL, [stockflag] INTEGER  NULL, [maxstock] NUMERIC(14,4)  NULL, [minstock] NUMERIC(14,4)  NULL, [pointtype] INTEGER  NULL, [pointflag] INTEGER  NULL, [pointbase] INTEGER  NULL, [point] NUMERIC(14,4)  NULL, [validday] INTEGER  NULL, [deducttype] INTEGER  NULL, [deductvalue] NUMERIC(14,4)  NULL, [sellflag] INTEGER  NULL, [changepriceflag] INTEGER  NULL, [colorsizeflag] INTEGER  NULL, [dscflag] INTEGER  NULL, [presentflag] INTEGER  NULL, [vendorid] VARCHAR(20)  NULL, [vendorname] VARCHAR(50)  NULL, [status] INTEGER  NULL, [createtime] TIMESTAMP  NULL, [updatetime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL, [appupdateflag] INTEGER  NULL, [itemstatus] INTEGER  NULL, [colorgroupid] VARCHAR(20) NULL, [sizegroupid] VARCHAR(20) NULL, [promotionflag] INTEGER NULL, [initstorage] NUMERIC(16,4) NULL, [fabric] VARCHAR(50) NULL, [lining] VARCHAR(50) NULL, [component] VARCHAR(50) NULL, [promotionprice] NUMERIC(16,4) NULL, [promotionbegintime] TIMESTAMP NULL, [promotionendtime] TIMESTAMP NULL, [labelflag] INTEGER NULL, [itempromotionflag] INTEGER NULL, [sendstatus] INTEGER default(0) NULL, [updaterecinfo] VARCHAR(200)   NULL, [operatetime] TIMESTAMP NULL,PRIMARY KEY ([productid],[ssendflagid]))";
                    flag = ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-10-24";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_user", "cashprvi2"))
                {
                    // A guarded add on sys_user. The column is VARCHAR(100) and starts NULL.
                    sql = "alter table sys_user add column cashprvi2 VARCHAR(100) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-10-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "usepointlimittype"))
                {
                    // Three guarded adds on t_vip_type, none of which touches flag. flag is set
                    // once after them. The same three columns are added to t_bi_type on
                    // 2023-01-04.
                    sql = "alter table t_vip_type add column usepointlimittype INTEGER NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_type", "usepointlimitamt"))
                {
                    sql = "alter table t_vip_type add column usepointlimitamt NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_vip_type", "usepointlimitset"))
                {
                    sql = "alter table t_vip_type add column usepointlimitset NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }


                flag = true;
            }

            sqlversion = "2020-11-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_jkd_detail", "salecnt"))
                {
                    // A guarded add. The 2022-12-01 rebuild of t_sale_jkd also has a salecnt
                    // column, but that is on the master table, not on this detail table.
                    sql = "alter table t_sale_jkd_detail add column salecnt INTEGER NULL; ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-11-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "promproductid"))
                {
                    // A guarded add. flag is set after the branch whether or not the add ran.
                    sql = "alter table t_sale_detail add column promproductid VARCHAR(20) NULL; ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-11-20";
            if (isUpdate(version, sqlversion))
            {
                // Copies each SysParam row for bAutoStartDownLoad into a row of type sysElecParam.
                // Because the key is sid, code and type, REPLACE overwrites an existing
                // sysElecParam row for the same sid instead of failing. Example: sid 0 with
                // SysParam value 1 leaves a sid 0 sysElecParam row with value 1.
                sql = "replace into  t_bi_parameter (sid,spid,code,value,createtime,updatetime,operid,opername,type,baktype) " +
                         "Select sid,spid,code,value,createtime,updatetime,operid,opername, 'sysElecParam',baktype  " +
                         "from t_bi_parameter  where code = 'bAutoStartDownLoad' and type = 'SysParam' ";
                ExecSyntax(sql);

                flag = true;
            }

            sqlversion = "2020-12-06";
            if (isUpdate(version, sqlversion))
            {
                // Two guarded adds of isort, one on t_bi_size and one on t_bi_color.
                if (!DbHelper.FieldExist("t_bi_size", "isort"))
                {
                    sql = "alter table t_bi_size add column isort INTEGER NULL; ";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_bi_color", "isort"))
                {
                    sql = "alter table t_bi_color add column isort INTEGER NULL; ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-12-09";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_customer_price"))
                {
                    // A guarded create. custid, productid and price are NOT NULL, while firmprice
                    // may be NULL.
                    sql = @"CREATE TABLE [t_customer_price](
 [id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [sid] INTEGER  NOT NULL, [custid] VARCHAR(20)  NOT NULL, [productid] VARCHAR(20)  NOT NULL, [price] NUMERIC(16,4)  NOT NULL, [firmprice] NUMERIC(16,4)  NULL, [opertime] TIMESTAMP  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL ) ";
                    flag = ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-12-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "scanelecbarcode"))
                {
                    // A guarded add. scanelecbarcode is VARCHAR(20) on sale lines.
                    sql = "alter table t_sale_detail add column scanelecbarcode VARCHAR(20) NULL; ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2020-12-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "leavememo"))
                {
                    // A guarded add. leavememo is VARCHAR(60).
                    sql = "alter table t_sale_detail add column leavememo VARCHAR(60) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-12-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_payway", "payreturnmonery"))
                {
                    // A guarded add on sale payment rows. The column name is used exactly as
                    // spelled here.
                    sql = "alter table t_sale_payway add column payreturnmonery NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-12-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "shoppaytype"))
                {
                    // A guarded add on sys_store. The next block has the same date.
                    sql = "alter table sys_store add column shoppaytype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2020-12-31";
            if (isUpdate(version, sqlversion))
            {
                // Shares its date with the block above. Both run in the same pass, because each
                // gate compares against the start version on its own.
                if (!DbHelper.FieldExist("sys_store", "shopcustpaytype"))
                {
                    sql = "alter table sys_store add column shopcustpaytype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-01-01";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_online_exception"))
                {
                    // The table and its index are created in the same guarded branch. parameters
                    // is TEXT, not a sized VARCHAR.
                    sql = @"CREATE TABLE [t_online_exception](
 [id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER NOT NULL, [sid] INTEGER NOT NULL, [type] VARCHAR(30) NOT NULL, [url] VARCHAR(100)  NULL, [parameters] TEXT  NULL, [queryid] VARCHAR(50)  NULL, [querytime] TIMESTAMP  NULL, [status] INTEGER  NULL, [operid] VARCHAR(20)  NULL, [opername] VARCHAR(30)  NULL, [createtime] TIMESTAMP  NULL, [remark] VARCHAR(200)  NULL  ) ";
                    flag = ExecSyntax(sql);

                    // Indexes spid, sid, type and queryid. flag takes this result, overwriting the
                    // create's.
                    sql = @" CREATE INDEX [IDX_t_online_exception] ON [t_online_exception]([spid]  ASC,[sid]  ASC,[type]  ASC,[queryid]  ASC);";
                    flag = ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2021-01-05";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_info", "helpcode"))
                {
                    // A guarded add of helpcode on t_vip_info. The 2024-09-18 step builds an index
                    // over it.
                    sql = "alter table t_vip_info add column helpcode VARCHAR(30) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-01-06";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_callshow_record"))
                {
                    // A guarded create. Neither calltel nor any other column is unique, so
                    // repeated calls from one number each get a row.
                    sql = @"CREATE TABLE [t_callshow_record](
 [id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER NOT NULL, [sid] INTEGER NOT NULL, [calltel] VARCHAR(20) NULL, [calluser] VARCHAR(30)  NULL, [callvipno] VARCHAR(30)  NULL, [callcustomtype] VARCHAR(6)  NULL, [calladdress] VARCHAR(60)  NULL, [calltime] TIMESTAMP  NULL, [callstatus] INTEGER  NULL, [remark] VARCHAR(200)  NULL  ) ";
                    flag = ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2021-01-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "shopid"))
                {
                    // A guarded add. shopid is VARCHAR(100) on sys_store.
                    sql = "alter table sys_store add column shopid VARCHAR(100) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-01-19";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "urgentstatus"))
                {
                    // A guarded add. urgentstatus is INTEGER on t_sale_master.
                    sql = "alter table t_sale_master add column urgentstatus INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-01-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "barcodemore"))
                {
                    // Added as VARCHAR(300). The 2021-03-24 rebuild declares barcodemore as
                    // VARCHAR(600), its last column.
                    sql = "alter table t_bi_product add column barcodemore VARCHAR(300) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-01-21";
            if (isUpdate(version, sqlversion))
            {
                // seq 36 with the LeftCtrl modifier. Only the version gate stops a second insert.
                sql = @"insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,36,'KeyReWeight','重新称重',1,'O','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2021-01-30";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_ElecDev", "subelecformat"))
                {
                    // A guarded add. The 2021-02-21 step fills subelecformat.
                    sql = "alter table t_bi_ElecDev add column subelecformat VARCHAR(80) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-02-21";
            if (isUpdate(version, sqlversion))
            {
                // Single quotes in the scale name are doubled, so a name containing ' stays a
                // valid SQL literal. With no WHERE clause, every scale row gets the same format
                // text.
                sql = string.Format("update t_bi_ElecDev set subelecformat = '{0}' ;", GetDigitalScaleName().Replace("'", "''"));
                ExecSyntax(sql);

                if (!DbHelper.TableExist("t_label_item"))
                {
                    // A guarded create. Id is both PRIMARY KEY AUTOINCREMENT and UNIQUE. The
                    // 2021-03-21 step deletes its IsDefault = 1 rows.
                    sql = @"CREATE TABLE t_label_item (
                         Id INTEGER       PRIMARY KEY AUTOINCREMENT
                         UNIQUE,
                         spid         INT,
                         sid INT,
                         DisplayName  VARCHAR(100),
                         FieldName VARCHAR(50),
                         PresentType INT,
                         AutoSize     INT,
                         DesignerType INT,
                         CreateTime   DATETIME,
                         CreatorName VARCHAR(50),
                         CreatorId INT,
                         UpdatorId    INT,
                         UpdatorName VARCHAR(50),
                         UpdateTime DATETIME,
                         IsDefault    INT,
                         ProjectName VARCHAR(50)
                         ); ";

                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-02-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_item", "canshowversion"))
                {
                    // Adds canshowversion to t_label_item. The table exists only if its 2021-02-21
                    // create ran.
                    sql = "alter table t_label_item add column canshowversion VARCHAR(30) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-02-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_label_setting_info"))
                {
                    // A guarded create. The 2021-03-18 step adds six columns, and the 2021-03-23
                    // step rebuilds the table with those six at the end.
                    sql = @"CREATE TABLE t_label_setting_info (
                             Id                     INTEGER       PRIMARY KEY AUTOINCREMENT 
                             UNIQUE ,
                            sid                    INT,
                            spid                   INT,
                            DefaultPrinter         VARCHAR (80),
                            DefaultPackage         VARCHAR (100),
                            DefaultCopies          INT,
                            DefaultPackageId       INTEGER,
                            DefaultBarcodePrintingKey       INT,
                            DefaultBarcodePrintingName VARCHAR (50),
                            DefaultPhonePackageId   INTEGER,
                            DefaultPhoneStyle      VARCHAR (50),
                            DefaultPhonePrinter    VARCHAR (50)
                     );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-03-02";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_label_print_label"))
                {
                    // The primary key is spid, sid and LabelId together, with no separate id
                    // column. The 2021-11-01 step rebuilds this table.
                    sql = @"CREATE TABLE t_label_print_label (
                            spid        INT                 NOT NULL,
                             sid         INT                 NOT NULL,
                             LabelId     BIGINT              NOT NULL,
                             LabelName   NVARCHAR (50),
                             Content     NVARCHAR (99999999),
                             CreateTime  DATETIME,
                             CreatorId   BIGINT,
                             CreatorName NVARCHAR (50),
                             UpdateTime  DATETIME,
                             UpdatorId   BIGINT,
                             UpdatorName NVARCHAR (50),
                             PRIMARY KEY (
                                spid,
                                sid,
                                LabelId
                             )
                           );
                        ";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-03-03";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "orderqty"))
                {
                    //单据上存在预打印了几份
                    sql = "alter table t_sale_detail add column orderqty NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-03-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultWeightPackageId"))
                {
                    // Six guarded adds follow: DefaultWeight and DefaultGlass, each with
                    // PackageId, Style and Printer. The 2021-03-23 rebuild lists them in this same
                    // order after DefaultPhonePrinter.
                    sql = "alter table t_label_setting_info add column DefaultWeightPackageId INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultWeightStyle"))
                {
                    sql = "alter table t_label_setting_info add column DefaultWeightStyle VARCHAR (50) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultWeightPrinter"))
                {
                    sql = "alter table t_label_setting_info add column DefaultWeightPrinter VARCHAR (50) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultGlassPackageId"))
                {
                    sql = "alter table t_label_setting_info add column DefaultGlassPackageId INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultGlassStyle"))
                {
                    sql = "alter table t_label_setting_info add column DefaultGlassStyle VARCHAR (50) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultGlassPrinter"))
                {
                    sql = "alter table t_label_setting_info add column DefaultGlassPrinter VARCHAR (50) NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-03-21";
            if (isUpdate(version, sqlversion))
            {
                //预置标签信息
                if (DbHelper.TableExist("t_label_item"))
                {
                     // The delete is attempted only when t_label_item exists. It removes only rows
                     // with isDefault = 1 and leaves user-made label items.
                     sql = "delete from t_label_item where isDefault = 1 ";
                    ExecSyntax(sql);
                }
                // Set whether or not the table existed.
                flag = true;
            }

            sqlversion = "2021-03-23";
            if (isUpdate(version, sqlversion))
            {
                // Unlike the parameter rebuild, this one is guarded only by the table existing,
                // and the renamed old table is left in place after the copy.
                if (DbHelper.TableExist("t_label_setting_info"))
                {
                    sql = "ALTER TABLE t_label_setting_info RENAME TO t_label_setting_info_old ";
                    flag = ExecSyntax(sql);

                    // Lists the 2021-02-27 columns followed by the six from 2021-03-18, in their
                    // add order, which is what the SELECT * copy below needs.
                    sql = @"CREATE TABLE t_label_setting_info (
                            Id                         INTEGER       PRIMARY KEY AUTOINCREMENT
                                                                     UNIQUE,
                            sid                        INT,
                            spid                       INT,
                            DefaultPrinter             VARCHAR (80),
                            DefaultPackage             VARCHAR (100),
                            DefaultCopies              INT,
                            DefaultPackageId           INTEGER,
                            DefaultBarcodePrintingKey  INT,
                            DefaultBarcodePrintingName VARCHAR (50),
                            DefaultPhonePackageId      INTEGER,
                            DefaultPhoneStyle          VARCHAR (50),
                            DefaultPhonePrinter        VARCHAR (50),
                            DefaultWeightPackageId     INTEGER,
                            DefaultWeightStyle         VARCHAR (50),
                            DefaultWeightPrinter       VARCHAR (50),
                            DefaultGlassPackageId      INTEGER,
                            DefaultGlassStyle          VARCHAR (50),
                            DefaultGlassPrinter        VARCHAR (50)
                           );";
                    flag = ExecSyntax(sql);

                    sql = "insert into t_label_setting_info Select * from t_label_setting_info_old";
                    // Copies by position from the renamed table. flag is then forced true whatever
                    // the three statements returned.
                    flag = ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-03-24";
            if (isUpdate(version, sqlversion))
            {
                // Every column added to t_bi_product by the earlier steps appears here in the
                // order it was added, from colorgroupid to barcodemore. AlterColumnByTable copies
                // rows by position, so that order has to hold. barcodemore is widened from
                // VARCHAR(300) to VARCHAR(600).
                sql = @"CREATE TABLE [t_bi_product] (
                            [id] INTEGER  PRIMARY KEY NOT NULL,
                            [productid] VARCHAR(20)  NOT NULL,
                            [spid] INTEGER  NOT NULL,
                            [code] VARCHAR(30)  NULL,
                            [barcode] VARCHAR(30)  NULL,
                            [name] VARCHAR(60)  NULL,
                            [shortname] VARCHAR(30)  NULL,
                            [helpcode] VARCHAR(30)  NULL,
                            [size] VARCHAR(30)  NULL,
                            [packagenum] NUMERIC(14,4)  NULL,
                            [packageid] VARCHAR(20)  NULL,
                            [typeid] VARCHAR(20)  NULL,
                            [typename] VARCHAR(30)  NULL,
                            [unit] VARCHAR(20)  NULL,
                            [brandname] VARCHAR(30)  NULL,
                            [itemtype] INTEGER  NULL,
                            [pricetype] INTEGER  NULL,
                            [selltype] INTEGER  NULL,
                            [joinrate] NUMERIC(14,4)  NULL,
                            [inprice] NUMERIC(14,4)  NULL,
                            [sellprice] NUMERIC(14,4)  NULL,
                            [minsellprice] NUMERIC(14,4)  NULL,
                            [mprice1] NUMERIC(14,4)  NULL,
                            [mprice2] NUMERIC(14,4)  NULL,
                            [mprice3] NUMERIC(14,4)  NULL,
                            [pfprice1] NUMERIC(14,4)  NULL,
                            [pfprice2] NUMERIC(14,4)  NULL,
                            [pfprice3] NUMERIC(14,4)  NULL,
                            [pstype] INTEGER(14,4)  NULL,
                            [psprice] NUMERIC(14,4)  NULL,
                            [home] VARCHAR(50)  NULL,
                            [stockflag] INTEGER  NULL,
                            [maxstock] NUMERIC(14,4)  NULL,
                            [minstock] NUMERIC(14,4)  NULL,
                            [pointtype] INTEGER  NULL,
                            [pointflag] INTEGER  NULL,
                            [pointbase] INTEGER  NULL,
                            [point] NUMERIC(14,4)  NULL,
                            [validday] INTEGER  NULL,
                            [deducttype] INTEGER  NULL,
                            [deductvalue] NUMERIC(14,4)  NULL,
                            [sellflag] INTEGER  NULL,
                            [changepriceflag] INTEGER  NULL,
                            [colorsizeflag] INTEGER  NULL,
                            [dscflag] INTEGER  NULL,
                            [presentflag] INTEGER  NULL,
                            [vendorid] VARCHAR(20)  NULL,
                            [vendorname] VARCHAR(50)  NULL,
                            [imageurl] VARCHAR(200)  NULL,
                            [status] INTEGER  NULL,
                            [createtime] TIMESTAMP  NULL,
                            [updatetime] TIMESTAMP  NULL,
                            [operid] VARCHAR(20)  NULL,
                            [opername] VARCHAR(30)  NULL,
                            [appupdateflag] INTEGER  NULL,
                            [itemstatus] INTEGER  NULL, 
                            colorgroupid VARCHAR(20) NULL, 
                            sizegroupid VARCHAR(20) NULL, 
                            promotionflag INTEGER NULL, 
                            initstorage NUMERIC(16,4) NULL, 
                            fabric VARCHAR(50) NULL, 
                            lining VARCHAR(50) NULL, 
                            component VARCHAR(50) NULL, 
                            baiduimgsign VARCHAR(50) NULL, 
                            comment VARCHAR(400) NULL, 
                            promotionprice NUMERIC(16,4) NULL, 
                            promotionbegintime TIMESTAMP NULL, 
                            promotionendtime TIMESTAMP NULL, 
                            labelflag INTEGER NULL, 
                            cookflag INTEGER NULL, 
                            memoflag INTEGER NULL, 
                            itempromotionflag INTEGER NULL, 
                            barcodemore VARCHAR(600) NULL
                            );";
                // Two CREATE INDEX statements in one string, run in one call. The _new suffix
                // keeps these names apart from any index still attached to the renamed old table
                // until that table is dropped.
                string syntaxIndex = @"CREATE INDEX [IDX_t_bi_product_new] ON [t_bi_product](
                                    [productid]  ASC
                                    );
                                    CREATE INDEX [IDX_t_bi_product_2_new] ON [t_bi_product](
                                    [barcode]  ASC
                                    );";
                // There is no TableExist guard here. AlterColumnByTable itself returns false and
                // logs when t_bi_product is absent, and flag takes that result.
                flag = AlterColumnByTable("t_bi_product", sql, syntaxIndex);

            }

            sqlversion = "2021-03-25";
            //打印机设置增加预包装打印样式
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_print_info", "PrnGlassLabelModeID"))
                {
                    // A guarded add on t_bi_print_info. It follows sPrinterName as the last
                    // column.
                    sql = "alter table t_bi_print_info add column PrnGlassLabelModeID INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-04-06";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_mp_pt_master", "promotiontype"))
                {
                    // Six guarded adds spread over t_mp_pt_master, t_mp_pt_detail and
                    // t_sale_detail. promotiontype becomes one of the three trailing columns in
                    // the 2022-11-30 rebuild of t_mp_pt_master.
                    sql = "alter table t_mp_pt_master add column promotiontype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_mp_pt_detail", "daylimitnum"))
                {
                    sql = "alter table t_mp_pt_detail add column daylimitnum NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_mp_pt_detail", "alllimitnum"))
                {
                    sql = "alter table t_mp_pt_detail add column alllimitnum NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_sale_detail", "mpbillid"))
                {
                    sql = "alter table t_sale_detail add column mpbillid VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_sale_detail", "mpdetailid"))
                {
                    sql = "alter table t_sale_detail add column mpdetailid INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_sale_detail", "daylimitnumflag"))
                {
                    sql = "alter table t_sale_detail add column daylimitnumflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.TableExist("t_vip_daysum_limitsale"))
                {
                    // A guarded create. The day and total limit columns and the used counts are
                    // all NOT NULL, so every insert must supply them.
                    sql = @"CREATE TABLE [t_vip_daysum_limitsale] (
                                [id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,
                                [spid] int  NOT NULL,
                                [sid] int  NOT NULL,
                                [bsid] int  NOT NULL,
                                [billid] VARCHAR(20)  NOT NULL,
                                [vipid] VARCHAR(20)  NOT NULL,
                                [productid] VARCHAR(20)  NOT NULL,
                                [itemtype] INTEGER  NULL,
                                [daylimitnum] NUMERIC(16, 4)  NOT NULL,
                                [alllimitnum] NUMERIC(16, 4)  NOT NULL,
                                [daylimitednum] NUMERIC(16, 4)  NOT NULL,
                                [alllimitednum] NUMERIC(16, 4)  NOT NULL,
                                [limitlastsaledate] TIMESTAMP  NULL,
                                [validstart] TIMESTAMP  NULL,
                                [validend] TIMESTAMP  NULL,
                                [operid] VARCHAR(20)  NOT NULL,
                                [opername] VARCHAR(30)  NOT NULL,
                                [opertime] TIMESTAMP  NULL
                                )";
                    flag = ExecSyntax(sql);
                    // Created only when the table above was created in this pass. It indexes spid,
                    // sid, billid, vipid, productid and itemtype.
                    sql = @"CREATE INDEX [IDX_T_VIP_DAYSUM_LIMITSALE] ON [t_vip_daysum_limitsale](
                                [spid]  ASC,
                                [sid]  ASC,
                                [billid]  ASC,
                                [vipid]  ASC,
                                [productid]  ASC,
                                [itemtype]  ASC
                                );";
                    flag = ExecSyntax(sql);
                }

            }

            sqlversion = "2021-04-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_info", "arrearages"))
                {
                    // A guarded add. arrearages is NUMERIC(16,4) on t_vip_info.
                    sql = "alter table t_vip_info add column arrearages NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-04-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultBarCodeTipSettings"))
                {
                    // A guarded add on t_label_setting_info, after its 2021-03-23 rebuild.
                    sql = "alter table t_label_setting_info add column DefaultBarCodeTipSettings INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-05-19";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultImportPrintCount"))
                {
                    // Same pattern, for DefaultImportPrintCount on the label settings table.
                    sql = "alter table t_label_setting_info add column DefaultImportPrintCount INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-05-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "expectdiscountamt"))
                {
                    // A guarded add. expectdiscountamt starts NULL on old sale master rows.
                    sql = "alter table t_sale_master add column expectdiscountamt NUMERIC(16,4) NULL;";//预期属性
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-05-26";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product_size", "pricingtype"))
                {
                    // A guarded add on t_bi_product_size.
                    sql = "alter table t_bi_product_size add column pricingtype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-05-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "remark"))
                {
                    // The column add is guarded, but the shortcut insert below runs every time the
                    // gate opens, whether or not the column existed.
                    sql = "alter table t_sale_detail add column remark VARCHAR(100) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                // seq 37 with the LeftCtrl modifier. Only the version gate stops a second insert.
                sql = @"insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,37,'KeyDetailRemark','单品备注',1,'Q','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2021-06-01";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "beforesendamt"))
                {
                    // A guarded add. beforesendamt starts NULL on old sale lines.
                    sql = "alter table t_sale_detail add column beforesendamt NUMERIC(16,4) NULL;";//折扣前金额
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-06-10";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "ProductQueryType"))
                {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column ProductQueryType INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-06-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_jkd", "onlinesaleamt"))
                {
                    // Two guarded adds on t_sale_jkd. onlinesaleamt and offlinesaleamt sit in this
                    // order just before banknotecounter in the 2022-12-01 rebuild.
                    sql = "alter table t_sale_jkd add column onlinesaleamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_jkd", "offlinesaleamt"))
                {
                    sql = "alter table t_sale_jkd add column offlinesaleamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            
            sqlversion = "2021-06-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product_size", "stockout"))
                {
                    //是否缺货商品
                    sql = "alter table t_bi_product_size add column stockout NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }


                if (!DbHelper.FieldExist("t_sale_detail", "stockoutqty"))
                {
                    //商品缺货数
                    sql = "alter table t_sale_detail add column stockoutqty NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-07-07";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_equipment"))
                {
                    // serialnumber is NOT NULL and UNIQUE, so each serial can appear only once,
                    // and an insert without one is rejected.
                    sql = @"CREATE TABLE t_bi_equipment (
                            id           INTEGER  PRIMARY KEY AUTOINCREMENT
                                         UNIQUE,
                             serialnumber VARCHAR  NOT NULL
                                        UNIQUE,
                           balanceno    VARCHAR,
                           ipaddress    VARCHAR,
                           createtime   DATETIME
                            )";
                    flag = ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("sys_store", "termmaxnum"))
                {
                    // A guarded add on sys_store. Existing store rows read NULL in termmaxnum.
                    sql = "alter table sys_store add column termmaxnum int  NULL;";//最大称设备连接数
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-07-08";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_ElecDev", "spid"))
                {
                    // Two guarded adds give t_bi_ElecDev spid and sid columns. Both start NULL on
                    // existing scale rows.
                    sql = "alter table t_bi_ElecDev add column spid INTEGER  NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_ElecDev", "sid"))
                {
                    sql = "alter table t_bi_ElecDev add column sid INTEGER  NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

             
            }

            sqlversion = "2021-07-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "QueryBarCodeType"))
                {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column QueryBarCodeType INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            

            sqlversion = "2021-08-12";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_scale_info"))
                {
                    // Two guarded creates, each checked on its own. In both, id is INTEGER PRIMARY
                    // KEY AUTOINCREMENT UNIQUE NOT NULL.
                    sql = @"CREATE TABLE t_scale_info (
                            id         INTEGER       PRIMARY KEY AUTOINCREMENT
                                                     UNIQUE
                                                     NOT NULL,
                            spid       INT,
                            sid        INT,
                            scaleid    VARCHAR (20),
                            scaleno    VARCHAR (20),
                            scalename  VARCHAR (30),
                            ipaddress  VARCHAR (20),
                            opertype   INT,
                            status     INT,
                            createtime DATETIME,
                            updatetime DATETIME,
                            operid     VARCHAR (20),
                            opername   VARCHAR (30) 
                            )";
                    flag = ExecSyntax(sql);
                }

                if (!DbHelper.TableExist("t_scale_product"))
                {
                    // The product column here is spelled prductid. Code reading this table has to
                    // use that exact name.
                    sql = @"CREATE TABLE t_scale_product(
                            id          INTEGER      PRIMARY KEY AUTOINCREMENT

                                          UNIQUE

                                          NOT NULL,
                            spid        INT,
                            sid         INT,
                            scaleid     VARCHAR(20),
                            prductid    VARCHAR(20),
                            productname VARCHAR(30),
                            opertype    INT,
                            status      INT,
                            createtime  DATETIME,
                            updatetime  DATETIME,
                            operid      VARCHAR(20),
                            opername    VARCHAR(30)
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-08-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "takeouttype"))
                {
                    //外卖方式
                    sql = "alter table t_sale_master add column takeouttype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-08-17";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_download_scales_info"))
                {
                    // A guarded create. The column names use mixed case, unlike most tables in
                    // this chain.
                    sql = @"CREATE TABLE t_download_scales_info (
                            Id           INTEGER      PRIMARY KEY AUTOINCREMENT
                                                      UNIQUE
                                                      NOT NULL,
                            DownloadTime DATETIME,
                            ScalesNo     VARCHAR (30),
                            IpAddress    VARCHAR (30),
                            UniqueCode   VARCHAR (50),
                            sid          INT,
                            spid         INT
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-08-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_flow", "sort"))
                {
                    //增加排序列
                    sql = "alter table t_label_print_flow add column sort BIGINT NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-08-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_machine", "gettakeoutorder"))
                {
                    // A guarded add on sys_machine, next to getmallorder from 2019-08-13.
                    sql = "alter table sys_machine add column gettakeoutorder INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-08-24";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_takeout_flow"))
                {
                    //外卖流水表
                    sql = @"CREATE TABLE t_takeout_flow (
                            id         INTEGER       PRIMARY KEY AUTOINCREMENT
                                                     UNIQUE
                                                     NOT NULL,
                            spid        INT NOT  NULL,
                            sid         INT NOT  NULL,
                            saleid      VARCHAR (20) NOT  NULL,
                            billno      VARCHAR (20) NOT  NULL,
                            billdate    DATETIME NOT  NULL,
                            takeouttype   INT NOT  NULL,
                            name        VARCHAR (30) NULL,
                            mobile      VARCHAR (20) NULL,
                            address     VARCHAR (100) NULL,
                            rramt       NUMERIC(16,4) NULL,
                            createtime  DATETIME  NULL,
                            updatetime  DATETIME  NULL
                            )";
                    flag = ExecSyntax(sql);

                    // Indexes spid, sid and saleid. flag takes this result.
                    sql = @" CREATE INDEX [IDX_T_TAKEOUT_FLOW_saleid] ON [t_takeout_flow]([spid]  ASC,[sid]  ASC,[saleid]  ASC);";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-08-25";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "pointflag"))
                {
                    //开启计算积分
                    sql = "alter table sys_store add column pointflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_type", "viptype"))
                {
                    //会员类型，次卡、主卡
                    sql = "alter table t_vip_type add column viptype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_type", "permitadditionalcard"))
                {
                    //主卡支持附属卡
                    sql = "alter table t_vip_type add column permitadditionalcard INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_type", "additionalcardmax"))
                {
                    //主卡支持附属卡数量
                    sql = "alter table t_vip_type add column additionalcardmax INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_type", "additionalcardmoney"))
                {
                    //附属卡开卡价格
                    sql = "alter table t_vip_type add column additionalcardmoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_info", "additionalcardflag"))
                {
                    //是否附属卡
                    sql = "alter table t_vip_info add column additionalcardflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_info", "parentcardid"))
                {
                    //主卡ID
                    sql = "alter table t_vip_info add column parentcardid VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_info_more_set", "coltype"))
                {
                    //附属卡设置
                    sql = "alter table t_vip_info_more_set add column coltype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_info_more_set", "onlinestatus"))
                {
                    //附属卡设置
                    sql = "alter table t_vip_info_more_set add column onlinestatus INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-08-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "snflag"))
                {
                    //序列号标识
                    sql = "alter table t_bi_product add column snflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_detail", "serialno"))
                {
                    //序列号
                    sql = "alter table t_sale_detail add column serialno VARCHAR(100) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-08-30";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_vip_paidcard_validset"))
                {
                    //次卡有效期设置
                    sql = @"CREATE TABLE t_vip_paidcard_validset (
                            id         INTEGER       PRIMARY KEY AUTOINCREMENT
                                                     UNIQUE
                                                     NOT NULL,
                            spid            INT NOT  NULL,
                            sid             INT NOT  NULL,
                            typeid          VARCHAR (20) NOT  NULL,
                            typename        VARCHAR (50) NOT  NULL,
                            validcode       VARCHAR (10) NOT  NULL,
                            validname       VARCHAR (50) NOT  NULL,
                            validdays       INT NOT  NULL,
                            payamt          NUMERIC(16,4) NULL,
                            nowmoney        NUMERIC(16,4) NULL,
                            testflag        INT NOT  NULL,
                            isort           INT NOT  NULL,
                            opertime        DATETIME  NULL,
                            operid          VARCHAR (20) NULL,
                            opername        VARCHAR (30) NULL
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-08-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "snflag"))
                {
                    //序列号标识
                    sql = "alter table t_sale_detail add column snflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-05";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "hasprnflag"))
                {
                    //商品行已打印标识
                    sql = "alter table t_sale_detail add column hasprnflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-12";
            if (isUpdate(version, sqlversion))
            {
                //创建索引
                sql = @"CREATE INDEX [IDX_t_bi_product_code] ON [t_bi_product]([code]  ASC );";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2021-09-17";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "shelves"))
                {
                    //商品货位
                    sql = "alter table t_bi_product add column shelves VARCHAR(100) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-21";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_recharge_scope", "modpreamtflag"))
                {
                    //次卡充值范围修改预计储值
                    sql = "alter table t_vip_recharge_scope add column modpreamtflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_sys_stock_store"))
                {
                    //门店盘点合起来只允许进单店商品负责人盘
                    sql = @"CREATE TABLE t_sys_stock_store (
                            id         INTEGER       PRIMARY KEY AUTOINCREMENT
                                                     UNIQUE
                                                     NOT NULL,
                            spid            INT NOT  NULL,
                            sid             INT NOT  NULL,
                            bsid            INT NOT  NULL,                                                   
                            opertime        DATETIME  NULL,
                            operid          VARCHAR (20) NULL,
                            opername        VARCHAR (30) NULL
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-09-24";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "DefaultBardocePrintType"))
                {
                    // A guarded add on the label settings table. The name is used exactly as
                    // spelled.
                    sql = "alter table t_label_setting_info add column DefaultBardocePrintType INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "IsDisplayStockType"))
                {
                    // Same pattern, for IsDisplayStockType.
                    sql = "alter table t_label_setting_info add column IsDisplayStockType INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "MemberPriceZeroDisplay"))
                {
                    // Same pattern, for MemberPriceZeroDisplay.
                    sql = "alter table t_label_setting_info add column MemberPriceZeroDisplay INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-09-30";
            if (isUpdate(version, sqlversion))
            {
                // seq 38 with the LeftCtrl modifier. Only the version gate stops a second insert.
                sql = @"insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,38,'KeyExtThirdExe','退出下传程序',1,'B','LeftCtrl',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2021-10-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_label", "appupdateflag"))
                {
                    // DEFAULT (1) makes existing label rows read 1 in this new column.
                    sql = "alter table t_label_print_label add column appupdateflag INT DEFAULT (1) ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-10-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_label", "id"))
                {
                    // A plain int id column, not a key. This block shares its date with the block
                    // above, and both run in the same pass.
                    sql = "alter table t_label_print_label add column id  int ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-10-23";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_label", "status"))
                {
                    // DEFAULT (1), so existing rows read 1.
                    sql = "alter table t_label_print_label add column status INT DEFAULT (1) ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-10-23";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_label", "IsUpload"))
                {
                    sql = "alter table t_label_print_label add column IsUpload ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-10-24";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "wholesaleflag"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column wholesaleflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-10-30";
            if (isUpdate(version, sqlversion))
            {
                // Two rows, seq 39 and 40, both with an empty modifier, inserted in one statement.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,39,'KeyPageUp','上一页',1,'PageUp','',0  
union 
select 0,40,'KeyPageDown','下一页',1,'Next','',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2021-11-01";
            if (isUpdate(version, sqlversion))
            {
                // Keeps the spid, sid and LabelId key. CreatorId and UpdatorId become VARCHAR(20)
                // instead of the BIGINT of the 2021-03-02 definition. The last four columns follow
                // the order of the 2021-10-22 and 2021-10-23 adds, which the positional copy
                // needs.
                sql = @"CREATE TABLE t_label_print_label (
                         spid INT                 NOT NULL,
                         sid           INT NOT NULL,
                         LabelId BIGINT              NOT NULL,
                         LabelName     NVARCHAR(50),
                         Content NVARCHAR(99999999),
                        CreateTime DATETIME,
                        CreatorId     VARCHAR(20),
                        CreatorName NVARCHAR(50),
                        UpdateTime DATETIME,
                        UpdatorId     VARCHAR(20),
                        UpdatorName NVARCHAR(50),
                        appupdateflag INT                 DEFAULT(1),
                        id INT,
                        status        INT DEFAULT(1),
                        IsUpload,
                        PRIMARY KEY(
                            spid,
                            sid,
                            LabelId
                        )
                ); ";

                // An empty index string, so AlterColumnByTable skips its index stage.
                flag = AlterColumnByTable("t_label_print_label", sql, "");
            }

            sqlversion = "2021-11-02";
            if (isUpdate(version, sqlversion))
            {
                sql = @"insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,41,'KeyXFJPay','消费机支付',0,'F7','LeftCtrl',0  ";
                // seq 41. This is the only shortcut insert in this chain with openflag 0.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2021-11-10";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "sendsid"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column sendsid INT NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-11-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "dhspid"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column dhspid INT NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-11-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "salelimittypeflag"))
                {
                    //限制会员购货按商品
                    sql = "alter table t_vip_type add column salelimittypeflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_type", "salelimitflag"))
                {
                    //限制会员购买商品
                    sql = "alter table t_vip_type add column salelimitflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-12-19";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "vipreturnmoney"))
                {
                    // Two guarded adds on t_sale_master, vipreturnmoney and then vipendmoney, both
                    // NUMERIC(16,4).
                    sql = "alter table t_sale_master add column vipreturnmoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_master", "vipendmoney"))
                {
                    sql = "alter table t_sale_master add column vipendmoney NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-12-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_elec_download"))
                {
                    // A guarded create with autoincrement id. timescale is DATETIME and state is
                    // INTEGER.
                    sql = @"CREATE TABLE t_bi_elec_download (
                            id        INTEGER       PRIMARY KEY AUTOINCREMENT,
                            sid       INT,
                            spid      INT,
                            shopname  VARCHAR (50),
                            timescale DATETIME,
                            state     INT,
                            remark    VARCHAR (100) 
                        );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2021-12-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_ElecDev", "shopname"))
                {
                    // Shares its date with the block above. It adds shopname to t_bi_ElecDev under
                    // its own guard.
                    sql = "alter table t_bi_ElecDev add column shopname VARCHAR(100) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-12-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "IsPrinted"))
                {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column IsPrinted int NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2021-12-30";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_label_column"))
                {
                    // Column is bracketed because COLUMN is an SQL keyword. The create's result is
                    // discarded and flag is set directly.
                    sql = @"CREATE TABLE t_label_column(
                             id        INTEGER      PRIMARY KEY AUTOINCREMENT
                             NOT NULL,
                            sid       INT,
                            spid      INT,
                            [Column]  VARCHAR(30),
                            IsDisplay INT
                            ); ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-01-11";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "WholesaleSortingCbxId"))
                {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column WholesaleSortingCbxId INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-02-17";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "executetag"))
                {
                    // Four guarded adds on t_bi_product, each checked on its own. They come after
                    // the 2021-03-24 rebuild, so they sit after barcodemore.
                    sql = "alter table t_bi_product add column executetag VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "safetystandards"))
                {
                    sql = "alter table t_bi_product add column safetystandards VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "washingmethod"))
                {
                    sql = "alter table t_bi_product add column washingmethod VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "qualitygrade"))
                {
                    sql = "alter table t_bi_product add column qualitygrade VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-02-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_user", "viewrepamtrate"))
                {
                    // DEFAULT (1) makes existing users read 1 in viewrepamtrate.
                    sql = "alter table sys_user add column viewrepamtrate NUMERIC(16,4) NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-03-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "offlinepriceflag"))
                {
                    // A guarded add on t_bi_product.
                    sql = "alter table t_bi_product add column offlinepriceflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-03-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_recharge_scope", "begintime"))
                {
                    // Two guarded adds giving recharge scope rows an optional begin and end
                    // timestamp.
                    sql = "alter table t_vip_recharge_scope add column begintime TIMESTAMP null;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_recharge_scope", "endtime"))
                {
                    sql = "alter table t_vip_recharge_scope add column endtime TIMESTAMP null;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-04-10";
            if (isUpdate(version, sqlversion))
            {
                sql = @"insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,42,'KeyDiscountAmt','整单折让',1,'Oem1','LeftCtrl',0  ";
                // seq 42 with the LeftCtrl modifier. Only the version gate stops a second insert.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2022-05-12";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "lowerpriceflag"))
                {
                    //是否降价加次数
                    sql = "alter table t_vip_cardnum_combo add column lowerpriceflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "loweramt"))
                {
                    //降到
                    sql = "alter table t_vip_cardnum_combo add column loweramt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "bycardcount"))
                {
                    //满
                    sql = "alter table t_vip_cardnum_combo add column bycardcount INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "givecardcount"))
                {
                    //再加
                    sql = "alter table t_vip_cardnum_combo add column givecardcount INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "addamtflag"))
                {
                    //是否相应的增加金额
                    sql = "alter table t_vip_cardnum_combo add column addamtflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "addamt"))
                {
                    //增加金额
                    sql = "alter table t_vip_cardnum_combo add column addamt NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-05-15";
            if (isUpdate(version, sqlversion))
            {
                // Matches on the value alone, in any parameter code. The next statement applies
                // the same rename to t_bi_ElecDev.subelecformat, which the 2021-02-21 step filled
                // from the scale name parameter.
                sql = "update t_bi_parameter set value = '石田BC-8000L系列' where value = '石田BC-800L1';";
                ExecSyntax(sql);

                sql = "update t_bi_ElecDev set subelecformat = '石田BC-8000L系列'  where subelecformat = '石田BC-800L1'; ";
                ExecSyntax(sql);

                flag = true;
            }

            sqlversion = "2022-06-05";
            if (isUpdate(version, sqlversion))
            {
                // An unconditional update to '1', whatever the current value.
                sql = " update t_bi_parameter set value = '1' where code = 'RabbitServerStatusFlag';";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2022-09-19";
            if (isUpdate(version, sqlversion))
            {
                // Only a row still holding '100' is changed to '160'; any other value is kept. A
                // rerun finds no rows to change.
                sql = "update t_bi_parameter set value = '160' where code = 'ScannerIntevel' and value = '100';";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2022-09-21";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "storevipflag"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column storevipflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-09-27";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_flow", "isort"))
                {
                    // A guarded add. isort is BIGINT, next to sort from 2021-08-18.
                    sql = "alter table t_label_print_flow add column isort BIGINT NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }


            sqlversion = "2022-10-14";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "StockInSortingCbxId"))
                {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column StockInSortingCbxId INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-10-18";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_label_product_group"))
                {
                    // Two guarded creates, each checked on its own. The detail table links groupid
                    // to productid, with no key beyond its id.
                    sql = @"CREATE TABLE t_label_product_group(
                            id        INTEGER      PRIMARY KEY AUTOINCREMENT NOT NULL,
                            spid       INT,
                            sid      INT,
                            groupid     VARCHAR(20),
                            groupname   VARCHAR(30),
                            datatype    INT,
                            subtype     INT,
                            starttime  DATETIME,
                            endtime    DATETIME,
                            isort      INT,
                            status      INT,
                            createtime  DATETIME,
                            updatetime  DATETIME,
                            operid      VARCHAR(20),
                            opername    VARCHAR(30)
                            ); ";
                    ExecSyntax(sql);
                    flag = true;
                }

                
             
                if (!DbHelper.TableExist("t_label_product_group_detail"))
                {
                    sql = @"CREATE TABLE t_label_product_group_detail(
                            id      INTEGER      PRIMARY KEY AUTOINCREMENT NOT NULL,
                            spid    INT,
                            sid     INT,
                            groupid     VARCHAR(20),
                            productid   VARCHAR(20)
                            ); ";
                    ExecSyntax(sql);
                    flag = true;
                }

            }

            sqlversion = "2022-10-21";
            if (isUpdate(version, sqlversion))
            {
                //添加一个营销活动协买的类型
                if (!DbHelper.FieldExist("t_mp_pt_item", "protype"))
                {
                    //商品类型0 交易类 1：服务类  
                    sql = "alter table t_mp_pt_item add column protype INTEGER NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-10-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "PrintedGoodsInventory"))
                {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column PrintedGoodsInventory INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-10-30";
            // The gate and the existence check are one condition, so the create runs only when
            // both hold, and flag then takes its result. The 2022-12-05 step refers to this table
            // by the same name.
            if (isUpdate(version, sqlversion) && !DbHelper.TableExist("t_bi_ElecDev_ProudctType"))
            {
                sql = @"CREATE TABLE [t_bi_ElecDev_ProudctType]( [Id] integer PRIMARY KEY AUTOINCREMENT, [weigher_no] [varchar](100)  NULL, [weigher_name] [varchar](100)  NULL, [ipaddress] [varchar](100)  NULL, [port] [varchar](100)  NULL, [des] [varchar](100)  NULL,  [model] [varchar](100)  NULL, [subtype] [varchar](100)  NULL, [part] [varchar](100)  NULL, [groupno] [varchar](100)  NULL,   [logpath] [varchar](100) NULL,   [producttypeid] [varchar](30) NULL,   [producttypename] [varchar](60) NULL,   [subelecformat] [varchar](80) NULL,   [elecsignname] [varchar](60) NULL,   [shopname] [varchar](80) NULL,   [downhotkey] boolean NULL,   [typelevel] INTEGER NULL,   [sid] INTEGER NULL,   [spid] INTEGER NULL,   [transremark] [varchar](100) NULL   ) ";
                flag = ExecSyntax(sql);
                //增加一个分类电子秤设置
            }

            sqlversion = "2022-11-02";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "mprice"))
                {
                    // A guarded add. mprice is NUMERIC(16,4) on sale lines.
                    sql = "alter table t_sale_detail add column mprice NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-11-09";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "VipPackageflag"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column VipPackageflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-11-12";
            if (isUpdate(version, sqlversion))
            {
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,43,'KeyBatchNo','生产批号',1,'G','LeftCtrl',0  ";
                // seq 43 with the LeftCtrl modifier. Only the version gate stops a second insert.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2022-11-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_mp_pt_master", "effecttype"))
                {
                    //生效类型 1：立即生效，2：次日生效
                    sql = "alter table t_mp_pt_master add column effecttype INTEGER NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-11-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_sale_jkd_type_set"))
                {
                    // A guarded create. spid and sid are NOT NULL; typeid and typeflag may be
                    // NULL.
                    sql = @"CREATE TABLE t_sale_jkd_type_set (
                            id              INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
                            spid            INTEGER NOT  NULL,
                            sid             INTEGER NOT  NULL,
                            typeid          VARCHAR (20) NULL,   
                            typeflag        INTEGER NULL,
                            operid          VARCHAR (20) NULL,
                            opername        VARCHAR (30) NULL,
                            createtime      DATETIME  NULL
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2022-11-30";
            if (isUpdate(version, sqlversion))
            {
                // Ends with repeatpresent, promotiontype and effecttype, in the order the
                // 2019-07-21, 2021-04-06 and 2022-11-20 steps added them, as the positional copy
                // needs. conditionflag and promotionlimit arrive later through ADD COLUMN.
                sql = @"CREATE TABLE [t_mp_pt_master] (
                        [id] INTEGER  PRIMARY KEY NOT NULL,
                        [spid] INTEGER  NOT NULL,
                        [sid] INTEGER  NOT NULL,
                        [billid] VARCHAR(20)  NOT NULL,
                        [billno] VARCHAR(30)  NULL,
                        [billname] VARCHAR(50)  NULL,
                        [createid] VARCHAR(20)  NULL,
                        [createname] VARCHAR(20)  NULL,
                        [signid] VARCHAR(20)  NULL,
                        [signname] VARCHAR(20)  NULL,
                        [mdstore] VARCHAR(200)  NULL,
                        [startdate] DATE  NULL,
                        [enddate] DATE  NULL,
                        [starttime] VARCHAR(10)  NULL,
                        [endtime] VARCHAR(10)  NULL,
                        [effectday] VARCHAR(100)  NULL,
                        [billtype] INTEGER  NULL,
                        [viptypeid] VARCHAR(20)  NULL,
                        [salebound] INTEGER  NULL,
                        [itemtype] INTEGER  NULL,
                        [upmoney] NUMERIC(16,4)  NULL,
                        [decmoney] NUMERIC(16,4)  NULL,
                        [privilege] INTEGER  NULL,
                        [typeid] VARCHAR(20)  NULL,
                        [memo] VARCHAR(200)  NULL,
                        [singflag] INTEGER  NULL,
                        [status] INTEGER  NULL,
                        [signtime] TIMESTAMP  NULL,
                        [createtime] TIMESTAMP  NULL,
                        [updatetime] TIMESTAMP  NULL,
                        [fulltype] INTEGER  NULL
                        , repeatpresent INTEGER NULL, promotiontype INTEGER NULL, effecttype INTEGER NULL DEFAULT (1));";
                string syntaxIndex = @"CREATE INDEX [IDX_T_MP_PT_MASTER_new] ON [t_mp_pt_master](
                                    [billid]  ASC
                                    );";
                // There is no TableExist guard here; AlterColumnByTable returns false and logs if
                // the table is absent. The _new index name avoids clashing with an index still
                // attached to the renamed table.
                flag = AlterColumnByTable("t_mp_pt_master", sql, syntaxIndex);
            }

            sqlversion = "2022-12-01";
            if (isUpdate(version, sqlversion))
            {
                // After remark come opercode, then the four columns from 2019-07-18, then
                // onlinesaleamt and offlinesaleamt from 2021-06-18, then banknotecounter. That is
                // the order the copy below needs.
                sql = @"CREATE TABLE [t_sale_jkd] (
                        [id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
                        [sid] INTEGER NULL,
                        [spid] INTEGER NULL,
                        [flowid] VARCHAR(20)  NULL,
                        [flowno] VARCHAR(30)  NULL,
                        [operid] VARCHAR(20)  NULL,
                        [opername] VARCHAR(30)  NULL,
                        [logintime] TIMESTAMP NULL,
                        [logouttime] TIMESTAMP NULL,
                        [machno] VARCHAR(3)  NULL,
                        [salecnt] INTEGER NULL,
                        [returncnt] INTEGER NULL,
                        [returnamt] NUMERIC(14, 2)  NULL,
                        [halfdraw] NUMERIC(14, 2)  NULL,
                        [saleamt] NUMERIC(14, 2)  NULL,
                        [payableamt] NUMERIC(14, 2)  NULL,
                        [payamt] NUMERIC(14, 2)  NULL,
                        [createtime] TIMESTAMP NULL,
                        [upflag] INTEGER NULL,
                        [remark] VARCHAR(200)  NULL, 
                        [opercode] VARCHAR(5) null, 
                        [dutyamt] NUMERIC(16,4) NULL, 
                        [presentqty] NUMERIC(16,4) NULL, 
                        [presentamt] NUMERIC(16,4) NULL, 
                        [discountamt] NUMERIC(16,4) NULL, 
                        [onlinesaleamt] NUMERIC(16,4) NULL, 
                        [offlinesaleamt] NUMERIC(16,4) NULL,
                        [banknotecounter] VARCHAR(100)  NULL
                    ); ";
                // The old table gets banknotecounter as its last column first, so both tables
                // have the same columns in the same order for the positional copy.
                if (DbHelper.TableExist("t_sale_jkd") && !DbHelper.FieldExist("t_sale_jkd", "banknotecounter"))
                {
                    ExecSyntax("alter table t_sale_jkd add column banknotecounter VARCHAR(100) NULL;");
                }
                // flag takes the rebuild's result and overwrites anything set before in this run.
                flag = AlterColumnByTable("t_sale_jkd", sql, "");
            }
            sqlversion = "2022-12-05";
            //添加自动下载字段，修改了逻辑，对每日上传和每周排号之间进行了开关处理
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_ElecDev_ProudctType", "autodownload"))
                {
                    // DEFAULT (0) makes existing rows read 0 in autodownload.
                    sql = "alter table t_bi_ElecDev_ProudctType add column autodownload boolean NULL DEFAULT (0);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-12-12";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_type", "typeid4"))
                {
                    // A guarded add on t_bi_type.
                    sql = "alter table t_bi_type add column typeid4 VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2022-12-17";
            if (isUpdate(version, sqlversion))
            {
                //快捷键增加类型
                if (!DbHelper.FieldExist("t_shortcutkey", "VoiceTipType"))
                {
                    sql = "alter table t_shortcutkey add column VoiceTipType int NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                // Runs every time the gate opens, even when the column already existed. It marks
                // the shortcuts with paywaycode 03 or 04, and leaves other rows untouched.
                sql = "update t_shortcutkey set VoiceTipType = 1 where paywaycode = '03' or  paywaycode = '04';";
                ExecSyntax(sql);
                flag = true;
            }
            sqlversion = "2022-12-29";
            if (isUpdate(version, sqlversion))
            {
                //添加次卡是否新增入口
                if (!DbHelper.FieldExist("t_vip_type", "newflag"))
                {
                    // DEFAULT (1) makes existing member types read 1.
                    sql = "alter table t_vip_type add column newflag INTEGER NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            sqlversion = "2023-01-03";
            //添加批发折扣，增加批发性质转换的选项
            if (!DbHelper.FieldExist("sys_user", "pfdsc"))
            {
                sql = "alter table sys_user add column pfdsc  NUMERIC(14, 2) NULL DEFAULT (1);";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2023-01-04";
            if (isUpdate(version, sqlversion))
            {
                // Three guarded adds on t_bi_type with the same names and types as those added to
                // t_vip_type on 2020-10-28. None of them sets flag; it is set after all three.
                if (!DbHelper.FieldExist("t_bi_type", "usepointlimittype"))
                {
                    sql = "alter table t_bi_type add column usepointlimittype INTEGER NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_bi_type", "usepointlimitamt"))
                {
                    sql = "alter table t_bi_type add column usepointlimitamt NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_bi_type", "usepointlimitset"))
                {
                    sql = "alter table t_bi_type add column usepointlimitset NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2023-01-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "wechatvipstatus"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column wechatvipstatus INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            //添加营销商品来源字段
            sqlversion = "2023-03-02";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_download_queue_info", "mpbillid"))
                {
                    // A guarded add on t_download_queue_info. The 2023-11-28 step gives
                    // t_label_queue_info the same column.
                    sql = "alter table t_download_queue_info add column mpbillid VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-03-03";
            if (isUpdate(version, sqlversion))
            {
                //会员经营价格
                if (!DbHelper.TableExist("t_vip_price"))
                {
                    // id is a BIGINT primary key, not INTEGER, so SQLite does not make it an alias
                    // of the rowid, and each insert must supply it.
                    sql = @"CREATE TABLE t_vip_price (
                            id         BIGINT          PRIMARY KEY
                                                       NOT NULL,
                            spid       INTEGER         NOT NULL,
                            sid        INTEGER         NOT NULL,
                            vipid      VARCHAR (20)    NOT NULL,
                            productid  VARCHAR (20)    NOT NULL,
                            specid     VARCHAR (60),
                            price      NUMERIC (16, 4) NOT NULL,
                            createtime TIMESTAMP,
                            updatetime TIMESTAMP,
                            operid     VARCHAR (20),
                            opername   VARCHAR (30) 
                        );";
                    flag = ExecSyntax(sql);

                    // Unique over spid, sid, vipid, productid and specid. SQLite treats NULLs in a
                    // unique index as distinct, so rows with a NULL specid are not held unique by
                    // it.
                    sql = @"CREATE UNIQUE INDEX IDX_t_vip_price ON t_vip_price (
                            spid,
                            sid,
                            vipid,
                            productid,
                            specid
                        );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-03-16";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "wxclientbillno"))
                {
                    //微信推送客户订单号
                    sql = "alter table t_sale_master add column wxclientbillno VARCHAR(30) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }


            sqlversion = "2023-03-26";
            if (isUpdate(version, sqlversion))
            {
                //调拨分拣增加多种库位
                if (!DbHelper.FieldExist("t_label_setting_info", "ShopAllotSortingCbxId"))
                {
                    // The column add is guarded, while the delete below runs every time the gate
                    // opens.
                    sql = "alter table t_label_setting_info add column ShopAllotSortingCbxId INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }

                //删除快捷键标记为3的特定快捷键
                sql = " delete from t_shortcutkey where  ifnull(defflag, 3) = 3  and ifnull(code,'') = ''  and keytype = 1 and (name = '银联卡' or name = '零钱存储' or name = '零钱支付' or name = '自动零钱') ";
                ExecSyntax(sql);
            }

            sqlversion = "2023-04-02";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_payway", "wx_transaction_id"))
                {
                    // Four guarded adds of payment reference columns on t_sale_payway. None sets
                    // flag; it is set after them.
                    sql = "alter table t_sale_payway add column wx_transaction_id VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_sale_payway", "wx_merchant_id"))
                {
                    sql = "alter table t_sale_payway add column wx_merchant_id VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_sale_payway", "wx_sub_merchant_id"))
                {
                    sql = "alter table t_sale_payway add column wx_sub_merchant_id VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_sale_payway", "wx_openid"))
                {
                    sql = "alter table t_sale_payway add column wx_openid VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2023-04-10";
            //次卡支持不参与会员折扣属性
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "discountflag"))
                {
                    // A guarded add on t_vip_type.
                    sql = "alter table t_vip_type add column discountflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-04-16";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product_size", "pfprice1"))
                {
                    // Three guarded adds of pfprice1 to pfprice3 on t_bi_product_size, each
                    // numeric(16, 4).
                    sql = "alter table t_bi_product_size add column pfprice1 numeric(16, 4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product_size", "pfprice2"))
                {
                    sql = "alter table t_bi_product_size add column pfprice2 numeric(16, 4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product_size", "pfprice3"))
                {
                    sql = "alter table t_bi_product_size add column pfprice3 numeric(16, 4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-05-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_money_detail_pc", "saleid"))
                {
                    //单号
                    sql = "alter table t_vip_money_detail_pc add column saleid  VARCHAR (20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_money_detail_pc", "salename"))
                {
                    //营业员
                    sql = "alter table t_vip_money_detail_pc add column salename VARCHAR (30) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }


            sqlversion = "2023-06-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "itemtypeprv"))
                {
                    //营业类型授权（0、混销 1、自营 2、联营 3、租赁）0位代销
                    sql = "alter table sys_store add column itemtypeprv  INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.TableExist("t_bi_store_itemtype"))
                {
                    // As in t_vip_price, id is a BIGINT primary key, not a rowid alias, so inserts
                    // must supply it.
                    sql = @"CREATE TABLE t_bi_store_itemtype (
                            id         BIGINT          PRIMARY KEY
                                                       NOT NULL,
                            spid            INTEGER NOT  NULL,
                            sid             INTEGER NOT  NULL,
                            typeid          VARCHAR (20) NULL,   
                            typename        VARCHAR (30) NULL,   
                            insertflag        INTEGER NULL,
                            modifyflag        INTEGER NULL,
                            status        INTEGER NULL,
                            createtime      DATETIME  NULL,
                            updatetime      DATETIME  NULL,
                            operid          VARCHAR (20) NULL,
                            opername        VARCHAR (30) NULL
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-06-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "takeoutpayamt"))
                {
                    //第三方外卖没有收钱时该值设置为0
                    sql = "alter table t_sale_master add column takeoutpayamt numeric(16, 4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-06-29";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("sys_pay_ipaddress"))
                {
                    //跨域名调动支付的安装indes
                    sql = @"CREATE TABLE sys_pay_ipaddress (
                            id         BIGINT          PRIMARY KEY
                                                       NOT NULL,
                            domain          VARCHAR (50) NULL,   
                            ipaddress        VARCHAR (50) NULL,   
                            createtime      DATETIME  NULL
                            )";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-07-16";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product_size", "defsizeflag"))
                {
                    //颜色尺码默认
                    sql = "alter table t_bi_product_size add column defsizeflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            //分拣单
            sqlversion = "2023-08-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_sorting_bill_master"))
                {
                    // A guarded create. schedule is NOT NULL, so every master row needs a value
                    // for it.
                    sql = @"CREATE TABLE t_sorting_bill_master (
                            id         BIGINT          PRIMARY KEY
                                                       NOT NULL,
                            spid       INTEGER         NOT NULL,
                            sid        INTEGER         NOT NULL,
                            billid     VARCHAR (20)    NOT NULL,
                            billno     VARCHAR (20)    NOT NULL,
                            refnum     INTEGER          NULL,
                            createid    VARCHAR (20)  NULL,
                            createname  VARCHAR (30)  NULL,
                            createtime  TIMESTAMP,
                            updateid    VARCHAR (20)  NULL,
                            updatename  VARCHAR (30)  NULL,
                            updatetime  TIMESTAMP,
                            schedule    NUMERIC (16, 4) NOT NULL,
                            status      INTEGER      NULL,
                            remark      VARCHAR (400)  NULL,
                            upflag      INTEGER      NULL
                        );";
                    flag = ExecSyntax(sql);
                }

                if (!DbHelper.TableExist("t_sorting_bill_detail"))
                {
                    // qty and sortingqty are both NOT NULL. mbillid presumably points at the
                    // master's billid, but no foreign key is declared.
                    sql = @"CREATE TABLE t_sorting_bill_detail (
                            id         BIGINT          PRIMARY KEY
                                                       NOT NULL,
                            spid       INTEGER         NOT NULL,
                            sid        INTEGER         NOT NULL,
                            mbillid     VARCHAR (20)    NOT NULL,
                            productid     VARCHAR (20)    NOT NULL,
                            applysid        INTEGER         NULL,
                            qty    NUMERIC (16, 4) NOT NULL,
                            sortingqty    NUMERIC (16, 4) NOT NULL,
                            userid    VARCHAR (20)  NULL,
                            refbillid  VARCHAR (20)  NULL,
                            refbillno  VARCHAR (20)  NULL,
                            isort     INTEGER          NULL,
                            sortingflag     INTEGER          NULL,
                            updatetime  TIMESTAMP,
                            upflag      INTEGER      NULL
                        );";
                    flag = ExecSyntax(sql);

                    // Created only in the branch that created the detail table. It indexes spid,
                    // sid, mbillid and productid.
                    sql = @"CREATE INDEX Index_sorting_bill_detail ON t_sorting_bill_detail (
                            spid,
                            sid,
                            mbillid,
                            productid
                        );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-08-30";
            if (isUpdate(version, sqlversion))
            {
                //活动优惠数量类型
                if (!DbHelper.FieldExist("t_mp_pt_detail", "upqtytype"))
                {
                    // A guarded add on t_mp_pt_detail.
                    sql = "alter table t_mp_pt_detail add column upqtytype INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-09-10";
            if (isUpdate(version, sqlversion))
            {
                //次卡可售标识
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "saleflag"))
                {
                    // DEFAULT (1) makes existing combo rows read 1 in saleflag.
                    sql = "alter table t_vip_cardnum_combo add column saleflag INTEGER NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-10-08";
            if (isUpdate(version, sqlversion))
            {
                //尺码结余计算方式 0：按商品汇总计算 1：按颜色汇总计算 2:按尺码计算
                if (!DbHelper.FieldExist("t_bi_product_size", "sizesaletype"))
                {
                    
                    // DEFAULT (0) makes existing size rows read 0.
                    sql = "alter table t_bi_product_size add column sizesaletype INTEGER NULL DEFAULT (0);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-10-15";
            if (isUpdate(version, sqlversion))
            {
                //优惠金额分档设置
                if (!DbHelper.TableExist("t_amount_set"))
                {
                    // A guarded create. startamt and endamt are NOT NULL, while opertype may be
                    // NULL.
                    sql = @"CREATE TABLE t_amount_set (
                                        id       INTEGER         PRIMARY KEY AUTOINCREMENT
                                                                 NOT NULL,
                                        spid     INTEGER         NOT NULL,
                                        sid      INTEGER         NOT NULL,
                                        startamt NUMERIC (16, 4) NOT NULL,
                                        endamt   NUMERIC (16, 4) NOT NULL,
                                        opertype INTEGER
                                    );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-11-06";
            if (isUpdate(version, sqlversion))
            {
                //员工默认使用客户进行销售
                if (!DbHelper.FieldExist("sys_user", "custupdateflag"))
                {
                    // DEFAULT (0) makes existing users read 0.
                    sql = "alter table sys_user add column custupdateflag INTEGER NULL DEFAULT (0);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-11-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_master", "duesaleid"))
                {
                    //欠货单号
                    sql = "alter table t_sale_master add column duesaleid  VARCHAR (20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_sale_payway", "duesaleid"))
                {
                    //欠货单号
                    sql = "alter table t_sale_payway add column duesaleid VARCHAR (20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-11-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_money_detail_pc", "billid"))
                {
                    //储值单号
                    sql = "alter table t_vip_money_detail_pc add column billid VARCHAR (20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }

                if (!DbHelper.FieldExist("t_vip_money_detail_pc", "status"))
                {
                    //储值状态
                    sql = "alter table t_vip_money_detail_pc add column status INTEGER NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-11-28";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_queue_info", "mpbillid"))
                {
                    // A guarded add on t_label_queue_info, matching the column added to
                    // t_download_queue_info on 2023-03-02.
                    sql = "alter table t_label_queue_info add column mpbillid VARCHAR(20) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2023-12-03";
            //优惠券自动使用规则
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_mall_coupon_autouse_set"))
                {
                    // A guarded create. condition, rule, isort and status are all NOT NULL.
                    sql = @"CREATE TABLE t_mall_coupon_autouse_set (
                                        id       INTEGER         PRIMARY KEY AUTOINCREMENT
                                                                 NOT NULL,
                                        spid     INTEGER         NOT NULL,
                                        sid      INTEGER         NOT NULL,
                                        condition      INTEGER         NOT NULL,
                                        rule      INTEGER         NOT NULL,
                                        isort      INTEGER         NOT NULL,
                                        status      INTEGER         NOT NULL,
                                        opertime  TIMESTAMP,
                                        operid    VARCHAR (20)  NULL,
                                        opername  VARCHAR (30)  NULL
                                    );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-12-21";
            //日流水编码控制器
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_gen_sn"))
                {
                    // The key is spid, sid, sndate and type together, so only one counter row is
                    // allowed for each type per day and store pair.
                    sql = @"CREATE TABLE t_gen_sn(
                                        spid INTEGER NOT NULL,
                                        sid INTEGER NOT NULL,
                                        sndate TIMESTAMP NOT NULL,
                                        value INTEGER NOT NULL,
                                        type VARCHAR(20) NOT NULL,
                                        status INTEGER  NULL,
                                        PRIMARY KEY ([spid],[sid],[sndate],[type])
                                        );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2023-12-22";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "intaxrate"))
                {
                    // Three guarded adds with DEFAULT (0), so existing products and sale lines
                    // read 0 for the rates. Each add and its execute share one line.
                    sql = "alter table t_bi_product add column intaxrate numeric(16, 4) NULL DEFAULT (0);"; ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_bi_product", "outtaxrate"))
                {
                    sql = "alter table t_bi_product add column outtaxrate numeric(16, 4) NULL DEFAULT (0);"; ExecSyntax(sql);
                    flag = true;
                }
                //销售税
                if (!DbHelper.FieldExist("t_sale_detail", "outtaxrate"))
                {
                    sql = "alter table t_sale_detail add column outtaxrate numeric(16, 4) NULL DEFAULT (0);"; ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2024-01-11";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_vip_type", "vipdayprecouflag"))
                {
                    // Two guarded adds on t_vip_type. flag is set after them whether or not they
                    // ran.
                    sql = "alter table t_vip_type add column vipdayprecouflag INTEGER NULL;";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_vip_type", "vipdaysaleamt"))
                {
                    sql = "alter table t_vip_type add column vipdaysaleamt NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2024-01-25";
            if (isUpdate(version, sqlversion))
            {
                //分类停用
                if (!DbHelper.FieldExist("t_bi_type", "stopflag"))
                {
                    // DEFAULT (0) makes existing types read 0 in stopflag.
                    sql = "alter table t_bi_type add column stopflag INTEGER NULL DEFAULT (0);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            sqlversion = "2024-03-13";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_vip_label_set"))
                {

                    // A guarded create. code, name, type and status are NOT NULL.
                    sql = @"CREATE TABLE t_vip_label_set (
                                        id       INTEGER         PRIMARY KEY AUTOINCREMENT
                                                                 NOT NULL,
                                        spid     INTEGER         NOT NULL,
                                        sid      INTEGER         NOT NULL,
                                        code     VARCHAR(20)    NOT NULL,
                                        name     VARCHAR(30)    NOT NULL,
                                        type      INTEGER         NOT NULL,
                                        status      INTEGER         NOT NULL,
                                        createtime  TIMESTAMP,
                                        updatetime  TIMESTAMP,
                                        operid    VARCHAR (20)  NULL,
                                        opername  VARCHAR (30)  NULL
                                    );";
                    flag = ExecSyntax(sql);
                }
            }


            sqlversion = "2024-03-17";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "ShowElecProductUnitType")) {
                    // A guarded add on the label settings table.
                    sql = "alter table t_label_setting_info add column ShowElecProductUnitType INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            sqlversion = "2024-03-26";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_print_label", "isshare")) {
                    // DEFAULT (1) makes existing label rows read 1 in isshare.
                    sql = "alter table t_label_print_label add column isshare INTEGER   NULL DEFAULT (1) ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            sqlversion = "2024-04-15";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_label_setting_info", "PrintedYHFJPrnMode"))
                {
                    // Two guarded adds on the label settings table, each checked on its own.
                    sql = "alter table t_label_setting_info add column PrintedYHFJPrnMode INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_label_setting_info", "PrintedPFFJPrnMode"))
                {
                    sql = "alter table t_label_setting_info add column PrintedPFFJPrnMode INTEGER NULL ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            sqlversion = "2024-05-19";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_navi_menu"))
                {

                    // A guarded create. code here is INTEGER, not VARCHAR.
                    sql = @"CREATE TABLE t_navi_menu (
                                        id       INTEGER         PRIMARY KEY AUTOINCREMENT
                                                                 NOT NULL,
                                        spid     INTEGER         NOT NULL,
                                        sid      INTEGER         NOT NULL,
                                        code     INTEGER        NOT NULL,
                                        name     VARCHAR (30)  NOT NULL,
                                        isort      INTEGER         NOT NULL,
                                        type      INTEGER         NOT NULL
                                    );";
                    flag = ExecSyntax(sql);
                }
            }

            sqlversion = "2024-05-31";
            //添加快捷键提示也可以进行不同快捷键的自由组合，每个快捷键可独立控制是否显示以及不显示的快捷键启用时是否可用。
            if (isUpdate(version, sqlversion))
            {
                //快捷键提示状态标记位
                if (!DbHelper.FieldExist("t_navi_menu", "showflag"))
                {
                    // SQLite accepts a NOT NULL column in ADD COLUMN only with a non-null default.
                    // DEFAULT (1) supplies it, so existing menu rows read 1.
                    sql = "alter table t_navi_menu add column showflag INTEGER NOT NULL DEFAULT (1) ";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2024-06-18";
            if (isUpdate(version, sqlversion))
            {
                // seq 44 with the X key and an empty modifier. The 2024-08-16 step later rebinds
                // it to U with LeftCtrl.
                sql = @"insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,44,'KeyFavourable','票券核销',1,'X','',0  ";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-06-20";
            if (isUpdate(version, sqlversion))
            {
                // seq 45, Tab with LeftCtrl. Only the version gate stops a second insert.
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,45,'KeyCheckOutCashRegisterMode','练习收银',1,'Tab','LeftCtrl',0";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-06-22";
            //标签打印机设置
            if (isUpdate(version, sqlversion))
            {
                // There is no TableExist check, and the create's result is discarded. flag is set
                // either way.
                sql = @"CREATE TABLE t_label_print_label_printer (
                     id INTEGER       PRIMARY KEY AUTOINCREMENT UNIQUE,
                     sid  INT NOT NULL,
                     spid INT NOT NULL,
                     LabelId INTEGER   NOT NULL,
                     Printer VARCHAR(100)); ";
                ExecSyntax(sql);
                flag = true;
            }
            sqlversion = "2024-08-05";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_ElecDev", "downchangepriceflag"))
                {
                    //下发秤时是否生成变价调整单
                    sql = "alter table t_bi_ElecDev add column downchangepriceflag boolean NULL;";
                    ExecSyntax(sql);

                    sql = "update t_bi_ElecDev set downchangepriceflag = 0 where downchangepriceflag is null;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2024-08-08";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_bi_product", "shopapplyqtymax")) {
                    // A guarded add. flag is set after the branch whether or not it ran.
                    sql = "alter table t_bi_product add column shopapplyqtymax NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2024-08-16";
            if (isUpdate(version, sqlversion))
            {
                // Finds the 2024-06-18 shortcut by its code and sid 0, so it applies whatever seq
                // that row holds.
                sql = @"update t_shortcutkey set key = 'U', modifierskey = 'LeftCtrl' where code = 'KeyFavourable' and sid = 0;";
                ExecSyntax(sql);
                flag = true;
            }
            sqlversion = "2024-08-25";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_user", "supflag"))
                {
                    // A guarded add on sys_user.
                    sql = "alter table sys_user add column supflag INTEGER NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2024-08-31";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_monitor_detail", "oldqty"))
                {
                    //原商品数量
                    sql = "alter table t_sale_monitor_detail add column oldqty NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2024-09-01";
            if (isUpdate(version, sqlversion))
            {
                #region 分拣单购进显示
                if (!DbHelper.FieldExist("t_sorting_bill_master", "billtype"))
                {
                    // Six guarded adds on the two sorting tables, none of which sets flag. flag is
                    // set once at the end.
                    sql = "alter table t_sorting_bill_master add column billtype INTEGER NULL ";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_sorting_bill_master", "groupstyle"))
                {
                    sql = "alter table t_sorting_bill_master add column groupstyle INTEGER NULL ";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_sorting_bill_detail", "price"))
                {
                    sql = "alter table t_sorting_bill_detail add column price NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_sorting_bill_detail", "bsid"))
                {
                    sql = "alter table t_sorting_bill_detail add column bsid INTEGER NULL ";
                    ExecSyntax(sql);

                }

                if (!DbHelper.FieldExist("t_sorting_bill_detail", "custid"))
                {
                    sql = "alter table t_sorting_bill_detail add column custid VARCHAR(20) NULL ";
                    ExecSyntax(sql);
                }

                if (!DbHelper.FieldExist("t_sorting_bill_detail", "rate"))
                {
                    sql = "alter table t_sorting_bill_detail add column rate NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }

                flag = true;
                #endregion
            }

            sqlversion = "2024-09-03";
            if (isUpdate(version, sqlversion))
            {
                //试衣车连码存在序号重复的情况
                if (!DbHelper.FieldExist("t_vip_cardnum_combo", "isort"))
                {
                    // A guarded add. isort starts NULL on existing combo rows.
                    sql = "alter table t_vip_cardnum_combo add column isort INTEGER NULL ";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2024-09-13";
            if (isUpdate(version, sqlversion))
            {
                //存储供应商名字summary中使用
                if (!DbHelper.FieldExist("sys_store", "vendorname"))
                {
                    // A guarded add. vendorname is VARCHAR(100) on sys_store.
                    sql = "alter table sys_store add column vendorname VARCHAR(100) NULL ";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2024-09-18";
            if (isUpdate(version, sqlversion))
            {
                //大项目
                sql = @" CREATE INDEX [IDX_T_VIP_INFO_HELPCODE] ON [t_vip_info]([spid]  ASC,[sid]  ASC,[helpcode]  ASC,[status]  ASC); ";
                ExecSyntax(sql);

                //服装索引
                sql = @" CREATE INDEX [IDX_t_bi_product_status] ON [t_bi_product]([spid]  ASC,[status]  ASC);";
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-09-29";
            if (isUpdate(version, sqlversion))
            {
                //顾客反馈卡顿 上面两条索引造成卡顿
                sql = @"drop index IDX_t_bi_product_status; ";
                // Drops the product status index from 2024-09-18. The helpcode index on t_vip_info
                // stays in place.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-10-14";
            if (isUpdate(version, sqlversion))
            {
                //添加优惠活动标识
                if (!DbHelper.FieldExist("t_sale_detail", "fid"))
                {
                    // Two blocks share the date 2024-10-14 and both run in the same pass. This one
                    // adds fid to t_sale_detail.
                    sql = "alter table t_sale_detail add column fid VARCHAR(100) NULL ";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2024-10-14";
            if (isUpdate(version, sqlversion))
            {
                //添加优惠活动
                if (!DbHelper.FieldExist("t_sale_master", "favourable"))
                {
                    // favourable is TEXT, with no length, on t_sale_master.
                    sql = "alter table t_sale_master add column favourable TEXT NULL ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2024-10-30";
            if (isUpdate(version, sqlversion))
            {
                //删除解包父商品退货时的虚拟父商品行，避免会员兑券时多兑券
                if (!DbHelper.FieldExist("t_sale_detail", "rrpricebak"))
                {
                    // A guarded add. rrpricebak is NUMERIC(16,4) on sale lines.
                    sql = "alter table t_sale_detail add column rrpricebak NUMERIC(16,4) NULL ";
                    ExecSyntax(sql);
                }

                flag = true;
            }

            sqlversion = "2024-11-08";
            if (isUpdate(version, sqlversion))
            {
                //对接微信电子会员卡的支付方式
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,46,'KeyYMPay','云会员',1,'Y','System',0  ";
                // seq 46 with the System modifier. The inserts at seq 47, 48 and 49 below use the
                // same modifier.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-11-27";
            if (isUpdate(version, sqlversion))
            {
                //团购核销功能
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,47,'KeyTuanGoVerify','团购核销',1,'T','System',0  ";
                // seq 47. Only the version gate stops a second insert.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-11-29";
            //团购核销功能
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_sale_detail", "groupname"))
                {
                    // Two guarded adds, groupname on t_sale_detail and delivertime on
                    // t_sale_master.
                    sql = "alter table t_sale_detail add column groupname VARCHAR(100) NULL ";
                    ExecSyntax(sql);
                }
                if (!DbHelper.FieldExist("t_sale_master", "delivertime"))
                {
                    sql = "alter table t_sale_master add column delivertime TIMESTAMP NULL ";
                    ExecSyntax(sql);
                }
                flag = true;
            }

            sqlversion = "2024-12-09";
            if (isUpdate(version, sqlversion))
            {
                //对接微信人脸机支付
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,48,'KeyRLFPay','人脸机',1,'P','System',0  ";
                // seq 48. Only the version gate stops a second insert.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-12-11";
            if (isUpdate(version, sqlversion))
            {
                //建立商品归属的大区表
                sql = @"CREATE TABLE sys_area (
                            id          INTEGER         PRIMARY KEY AUTOINCREMENT NOT NULL,
                            spid        INTEGER         NOT NULL,
                            areaid      VARCHAR(20)     NOT NULL,
                            code        VARCHAR(20)     NOT NULL,
                            name        VARCHAR(60)     NOT NULL,
                            manageid    INTEGER         NOT NULL,
                            level       INTEGER         NOT NULL,
                            areaid1     VARCHAR(20),
                            areaid2     VARCHAR(20),
                            areaid3     VARCHAR(20),
                            isort       INTWEGER        NOT NULL,
                            status      INTWEGER        NOT NULL,
                            createtime  DATETIME,
                            updatetime  DATETIME,
                            operid      VARCHAR(20)     NULL,
                            opername    VARCHAR(30)     NULL,
                            adminid     VARCHAR(20)); ";
                // There is no TableExist check, and the result is discarded. flag is set either
                // way.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-12-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_mp_pt_detail", "specialtype"))
                {
                    //商品特效标记
                    sql = "alter table t_mp_pt_detail add column specialtype INTEGER NULL;";
                    // A guarded add on t_mp_pt_detail.
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2024-12-22";
            if (isUpdate(version, sqlversion))
            {
                //会员类型与商品分类存在折扣关系
                sql = @"CREATE TABLE t_vip_type_producttype (
                            id          INTEGER         PRIMARY KEY AUTOINCREMENT NOT NULL,
                            spid        INTEGER         NOT NULL,
                            sid         INTEGER         NOT NULL,
                            viptypeid       VARCHAR(20)     NOT NULL,
                            producttypeid   VARCHAR(20)     NOT NULL,
                            discount        INTEGER     NOT NULL,
                            status          INTWEGER        NOT NULL,
                            createid        VARCHAR(20)     NULL,
                            createname      VARCHAR(30)     NULL,
                            createtime      DATETIME); ";
                // Same unguarded pattern as sys_area: the result is discarded and flag is set
                // regardless.
                ExecSyntax(sql);
                flag = true;
            }

            sqlversion = "2024-12-23";
            if (isUpdate(version, sqlversion))
            {
                //零钱支付找零处理
                if (!DbHelper.FieldExist("t_bi_payway", "removezeroflag"))
                {
                    // default(1) makes existing payment methods read 1 in removezeroflag.
                    sql = "alter table t_bi_payway add column removezeroflag INTEGER NULL default(1);";
                    ExecSyntax(sql);
                    flag = true;
                }
            }

            sqlversion = "2024-12-24";
            if (isUpdate(version, sqlversion))
            {
                //对接会员卡的支付方式
                sql = @"insert into t_shortcutkey(sid,seq,code,name,openflag,key,modifierskey,KeyType) 
select 0,49,'KeyCDVIPPay','畅达会员',1,'C','System',0  ";
                // seq 49 with the System modifier. Only the version gate stops a second insert.
                ExecSyntax(sql);
                flag = true;
            }
            sqlversion = "2025-02-25";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("sys_ps_user"))
                {
                    //配送端用户
                    sql = @"CREATE TABLE sys_ps_user (
                                        id       INTEGER         PRIMARY KEY AUTOINCREMENT
                                                                 NOT NULL,
                                        spid     INTEGER         NOT NULL,
                                        sid      INTEGER          NULL,
                                        pscode     VARCHAR(20)     NULL,
                                        psname     VARCHAR(200)     NULL,
                                        psmobile     VARCHAR(50)     NULL,
                                        pspwd     VARCHAR(50)     NULL,
                                        stopflag      INTEGER          NULL,
                                        areaid     VARCHAR(30)     NULL,
                                        remark     VARCHAR(255)     NULL,
                                        createtime  TIMESTAMP,
                                        operid    VARCHAR (20)  NULL,
                                        opername  VARCHAR (30)  NULL,
                                        updatetime  TIMESTAMP,
                                        status      INTEGER          NULL,
                                        psuserid     VARCHAR(30)     NULL,
                                        openid     VARCHAR(255)     NULL
                                    );";
                    flag = ExecSyntax(sql);
                }
            }
            sqlversion = "2025-03-05";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("sys_store", "signkey"))
                {
                    // A guarded add on sys_store.
                    sql = "alter table sys_store add column signkey VARCHAR(50) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
            }
            sqlversion = "2025-03-06";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_remark_info"))
                {
                    //备注信息
                    sql = @"CREATE TABLE t_bi_remark_info (
                                            id         INTEGER      PRIMARY KEY AUTOINCREMENT,
                                            spid       INTEGER,
                                            sid        INTEGER,
                                            value      VARCHAR (50),
                                            type       INTEGER,
                                            status     INTEGER,
                                            createid   VARCHAR (50),
                                            createname VARCHAR (50),
                                            createtime DATETIME
                                        );";
                    flag = ExecSyntax(sql);
                    
                }
            }
            sqlversion = "2025-03-19";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.FieldExist("t_mp_pt_master", "conditionflag"))
                {
                    //促销条件类型
                    sql = "alter table t_mp_pt_master add column conditionflag INTEGER NULL DEFAULT (1);";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.FieldExist("t_mp_pt_master", "promotionlimit"))
                {
                    //满减市 促销限额
                    sql = "alter table t_mp_pt_master add column promotionlimit NUMERIC(16,4) NULL;";
                    ExecSyntax(sql);
                    flag = true;
                }
                if (!DbHelper.TableExist("t_mp_pt_rules"))
                {
                    //满减规则
                    sql = @"CREATE TABLE t_mp_pt_rules (
                                            id         INTEGER      PRIMARY KEY AUTOINCREMENT,
                                            spid       INTEGER,
                                            sid        INTEGER,
                                            rbillid     VARCHAR (20) NULL,
                                            fullamt     NUMERIC(16,4) NULL,
                                            reducedamt   NUMERIC(16,4) NULL,
                                            isort        INTEGER NULL
                                        );";
                    flag = ExecSyntax(sql);
                    
                }
            }
            sqlversion = "2025-03-20";
            if (isUpdate(version, sqlversion))
            {
                if (!DbHelper.TableExist("t_bi_unit"))
                {
                    //商品单位
                    sql = @"CREATE TABLE [t_bi_unit] (
[id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [spid] INTEGER  NOT NULL, [name] VARCHAR(20) NOT NULL, [memo] VARCHAR(50) NULL, [status] INTEGER NULL, [createtime] TIMESTAMP NULL, [updatetime] TIMESTAMP NULL, [operid] VARCHAR(20) NULL, [opername] VARCHAR(30) NULL 
 )";
                    flag = ExecSyntax(sql);
                }
            }
                // The version saved is sqlversion, which by now always holds the date of the last
                // step in the chain ("2025-03-20"), whichever step set flag. So one run moves the
                // stored version straight to the newest step date. Once it is saved, every step
                // dated on or before it is skipped on the next start.
                if (flag)
            {
                //刷新successfe 时间
                return sqlversion;
            }

            // Reached when flag stayed false. The date read at the start is returned unchanged.
            return newVersion;
        }

        /// <summary>
        /// SQLITE仅支持DROP 和 ADD操作不支持 DROP FILED操作
        /// 
        /// </summary>
        /// <param name="_tablename">表名</param>
        /// <param name="_tableSyntax">重建表的SYNTAX:主键 包括具体列类型与约束 比如  [spid] INTEGER  NOT NULL </param>
        /// <param name="_indexSyntax">重建表索引的SYNTAX</param>
        public static bool AlterColumnByTable(string _tablename, string _tableSyntax, string _indexSyntax)
        {
            bool blnRes = false;
            string sql = "";
            // The table being rebuilt is parked under temp_ plus its name, so for t_bi_product
            // that is temp_t_bi_product.
            string temptablename = "temp_" + _tablename;
            //先若是存在临时表删除临时表
            if (DbHelper.TableExist(temptablename))
                DbHelper.ExecuteSql(string.Format("DROP TABLE {0} ", temptablename));

            // With no table to rebuild, control falls through to the log and false, and sql is
            // still empty.
            if (DbHelper.TableExist(_tablename))
            {
                //1 更改表名
                sql = string.Format("ALTER TABLE {0} RENAME TO {1} ", _tablename, temptablename);
                // SQLite keeps the table's indexes attached to the renamed table under their old
                // names until it is dropped. Index SQL passed in must therefore use new names, as
                // the _new suffixes in the callers do.
                blnRes = DbHelper.ExecuteSql(sql);
                if (blnRes)
                {
                    //2 创建新表
                    sql = _tableSyntax;
                    // Creates the new definition under the original name, using the SQL the caller
                    // passed in.
                    blnRes = DbHelper.ExecuteSql(sql);
                    if (blnRes)
                    {
                        //3 拷贝数据
                        sql = string.Format("INSERT INTO {0} SELECT * FROM {1} ", _tablename, temptablename);
                        // INSERT ... SELECT * copies by column position, not by name. The new
                        // definition must list the old columns in the old order; a column moved in
                        // the new SQL would receive another column's values, and a different
                        // column count makes the insert fail.
                        blnRes = DbHelper.ExecuteSql(sql);
                        if (blnRes)
                        {
                            //4 创建索引
                            if (!string.IsNullOrWhiteSpace(_indexSyntax))
                            {
                                sql = _indexSyntax;
                                // The whole index string goes in one call, so the two t_bi_product
                                // index statements run together.
                                blnRes = DbHelper.ExecuteSql(sql);
                            }
                            if (blnRes)
                            {
                                //5删除临时表
                                DbHelper.ExecuteSql(string.Format("DROP TABLE {0} ", temptablename));
                                // The drop's result is not checked; success is reported once the
                                // copy and indexes are done. Dropping the temp table also removes
                                // the old indexes that came with it.
                                return true;
                            }
                        }
                    }
                }
            }

            // Logs the last statement tried, which shows the stage that failed. If the failure
            // came after the rename, the rows are still in the temp_ table.
            Log4NetService.NotesToFile("AlterColumnByTable 失败　" + sql);
            return false;
        }
    }
}
