using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;
using BraneLin.BY.MakeLabels.AppBuilder;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using Microsoft.WinControls.AppFace.Environment;
using Models.DBModels;
using Models.LabelModel;
using SeviceLayer.DbService;
using SeviceLayer.InterfaceService;

namespace FENNENIA.MakeLabels
{
    /// <summary>
    /// 标签打印工具入口：打开主程序的数据库，取主程序最后登录的门店与操作员，打开标签打印主窗口
    /// </summary>
    public static class Program
    {
        public const string Version = "V1.0";

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Label_UserInfo.ini 中的相对路径按程序目录解析
            Environment.CurrentDirectory = Application.StartupPath;

            string error = Start();
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, "标签打印", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Application.Run(CreateMainWindow());
        }

        /// <summary>
        /// 打开数据库（新库按基础结构建表）、升级表结构、初始化映射，再载入登录信息；返回错误信息，空表示成功
        /// </summary>
        public static string Start()
        {
            if (DbHelper.getConnection() == null)
            {
                return "数据库打开失败";
            }
            DBSyntaxService.CheckSyntax();
            MapperProfile.InitMapperConfig();
            EnsureLocalDatabase();
            return LoadLogin();
        }

        /// <summary>
        /// FENNENIA 本地库（ini 的 DbUrl）不存在时按表结构建库；主程序写单据文件的目录（TxtPath）不存在时建目录
        /// </summary>
        public static void EnsureLocalDatabase()
        {
            string ini = Application.StartupPath + "\\Label_UserInfo.ini";
            string dbFile = SIIniFile.GetLocalSysParam("UserInfo", "DbUrl", string.Empty, ini);
            string txtPath = SIIniFile.GetLocalSysParam("UserInfo", "TxtPath", string.Empty, ini);
            if (!string.IsNullOrEmpty(txtPath))
            {
                Directory.CreateDirectory(txtPath);
            }
            if (string.IsNullOrEmpty(dbFile) || File.Exists(dbFile))
            {
                return;
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(dbFile));
            Directory.CreateDirectory(dir);
            string script;
            using (Stream stream = typeof(Program).Assembly.GetManifestResourceStream("FENNENIA.MakeLabels.Data.FENNENIA.sql"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                script = reader.ReadToEnd();
            }
            using (var conn = SystemConnection.GetSQLiteConnectionSQL())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = script;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 登录信息：主程序最后登录的门店（LastLoginStoreId）和操作员（LastLoginUserID）
        /// </summary>
        public static string LoadLogin()
        {
            ParamBusiness param = DBBusiness.ParamBusiness;
            string storeId = param.GetParameter(0, Constants.LAST_LOGIN_STORE_ID, "").value;
            sys_store_Model store = string.IsNullOrEmpty(storeId) ? null : DBBusiness.StoreBusiness.QueryStoreInfoByID(storeId);
            if (store == null)
            {
                return "请先登录主程序";
            }
            string userId = param.GetParameter(0, Constants.LAST_LOGIN_USERID, "").value;
            sys_user_Model user = DbHelper.ExecuteObject<sys_user_Model>("select * from sys_user where sid=@sid and (userid=@userid or code=@userid)",
                new { sid = store.id, userid = userId ?? "" });
            param.InitParameter(store, user);

            AppCache.LoginData.TenantId = store.spid;
            AppCache.LoginData.BranchId = store.id;
            LoadPrintInfo();
            return null;
        }

        /// <summary>
        /// 标签设置（t_label_setting_info）；本门店还没有时建一行默认设置，打印机为本机默认打印机
        /// </summary>
        public static void LoadPrintInfo()
        {
            var business = new LabelSettingInfoBusiness();
            int sid = CommBusiness.GetSID();
            int spid = CommBusiness.GetSPID();
            var info = business.GetLabelSettingInfo(sid, spid);
            if (info == null)
            {
                business.UpdateLabelSettingInfo(new t_label_setting_info_Model() { sid = sid, spid = spid, DefaultCopies = 1, DefaultPrinter = new PrinterSettings().PrinterName });
                info = business.GetLabelSettingInfo(sid, spid);
            }
            CommBusiness.PrintInfo = info;
        }

        /// <summary>
        /// 主窗口：关闭即退出；设置保存后重读标签设置；数据交换为同步门店最新价格
        /// </summary>
        public static LabelManage CreateMainWindow()
        {
            var store = CommBusiness.systemParam.StoreInfo;
            var user = CommBusiness.systemParam.SysUserModel;
            string machNo = DBBusiness.ParamBusiness.GetParameter(0, Constants.MACH_NO, "").value;
            return new LabelManage(store.name, machNo, user == null ? "" : user.name, Version,
                () => true,
                LoadPrintInfo,
                () => DBBusiness.UpdateDataBusiness.UpdateData<t_bi_product_store_Model>("t_bi_product_store", true),
                null);
        }
    }
}
