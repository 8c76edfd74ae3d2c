using System;
using System.Data.SQLite;
using System.IO;
using System.Text;
using global::ComBusinessLayer.BaseBusiness;
using global::GalaSoft.MvvmLight.Messaging;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.SeviceLayer
{
    /// <summary>
    /// Data/CGFS.db3 under the test folder, opened through DbHelper as the programs do.
    /// </summary>
    public class MainDatabaseTests : IDisposable
    {
        private static readonly string DbFile = AppDomain.CurrentDomain.BaseDirectory + "Data/CGFS.db3";

        public MainDatabaseTests()
        {
            DbHelper.Dispose();
            if (File.Exists(DbFile))
            {
                File.Delete(DbFile);
            }
        }

        public void Dispose()
        {
            DbHelper.Dispose();
            File.Delete(DbFile);
        }

        private static void WriteParameter(string code, string value, string type)
        {
            // the statement ParamBusiness.UpdateParameter runs
            Assert.True(DbHelper.ExecuteSql("replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type,baktype ) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type,@baktype )",
                new[] {
                    new SQLiteParameter("@sid", 1), new SQLiteParameter("@spid", 1), new SQLiteParameter("@code", code),
                    new SQLiteParameter("@value", value), new SQLiteParameter("@createtime", DateTime.Now),
                    new SQLiteParameter("@updatetime", DateTime.Now), new SQLiteParameter("@operid", "U1"),
                    new SQLiteParameter("@opername", "张三"), new SQLiteParameter("@type", type), new SQLiteParameter("@baktype", "") }));
        }

        private static string LogText()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "";
        }

        [Fact]
        public void CleanStart_SchemaThenUpgrade_AndSettingsRoundTrip()
        {
            Assert.NotNull(DbHelper.getConnection());
            Assert.True(DbHelper.TableExist("t_sale_master"));
            Assert.True(DbHelper.FieldExist("t_bi_product", "itemstatus"));
            Assert.False(DbHelper.FieldExist("t_bi_product", "colorgroupid"));   // added later by DBSyntaxService
            Assert.Equal("2019-01-01", DbHelper.ExecuteScalar("select value from t_bi_parameter where sid=0 and code='DB_VERSION'"));

            // every upgrade step runs on the base schema without a failed statement
            int logLength = LogText().Length;
            DBSyntaxService.CheckSyntax();
            string upgradeLog = LogText().Substring(logLength);
            Assert.DoesNotContain("发生异常", upgradeLog);
            Assert.DoesNotContain("失败", upgradeLog);
            Assert.Equal("2025-03-20", DbHelper.ExecuteScalar("select value from t_bi_parameter where sid=0 and code='DB_VERSION'"));

            WriteParameter("LeTianWaitTime", "45", "CustomMadeParam");
            WriteParameter("ZhengYuanPayURL", "http://127.0.0.1:8080", "CustomMadeParam");
            WriteParameter("LeYunWaitTime", "", "CustomMadeParam");
            WriteParameter("NoSuchSetting", "x", "CustomMadeParam");

            var param = new CustomMadeParam();
            string before = param.LeYunWaitTime;
            DbHelper.ExecuteParamModel("Select * from t_bi_parameter where sid = 1 and type = 'CustomMadeParam'", param);
            Assert.Equal("45", param.LeTianWaitTime);
            Assert.Equal("http://127.0.0.1:8080", param.ZhengYuanPayURL);
            Assert.Equal(before, param.LeYunWaitTime);   // empty value leaves the setting as it was

            // the file is written encrypted with the connection string's password
            DbHelper.Dispose();
            using (var plain = new SQLiteConnection("Data Source=" + DbFile))
            {
                plain.Open();
                Assert.ThrowsAny<SQLiteException>(() => new SQLiteCommand("select count(*) from sqlite_master", plain).ExecuteScalar());
            }
        }

        [Fact]
        public void DamagedFile_ReportsDataBaseError_AndQueriesFail()
        {
            Assert.NotNull(DbHelper.getConnection());
            DBSyntaxService.CheckSyntax();
            for (int i = 0; i < 200; i++)
            {
                WriteParameter("P" + i, new string('x', 150), "SysParam");
            }
            DbHelper.Dispose();
            byte[] bytes = File.ReadAllBytes(DbFile);
            for (int i = 8192; i < bytes.Length; i++)
            {
                bytes[i] ^= 0x5A;
            }
            File.WriteAllBytes(DbFile, bytes);

            string received = null;
            object recipient = new object();
            Messenger.Default.Register<string>(recipient, "DataBaseError", m => received = "DataBaseError");
            try
            {
                Assert.Null(DbHelper.ExecuteList<t_bi_parameter_Model>("select * from t_bi_parameter"));
                Assert.Equal("DataBaseError", received);
            }
            finally
            {
                Messenger.Default.Unregister(recipient);
            }
        }

        [Fact]
        public void NotADatabase_ConnectionIsNull_AndExecuteSqlReturnsFalse()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DbFile));
            File.WriteAllText(DbFile, "this is not a database file, just text written over it");
            Assert.Null(DbHelper.getConnection());
            Assert.False(DbHelper.ExecuteSql("update t_bi_parameter set value = '1'"));
        }
    }
}
