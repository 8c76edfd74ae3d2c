using System;
using System.IO;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// A fresh Data/CGFS.db3 (base schema from 013) plus the scale tables as 008 DBSyntaxService creates
    /// and alters them (t_bi_ElecDev: CREATE + downhotkey, subelecformat, spid, sid, shopname,
    /// downchangepriceflag; t_bi_elec_download).
    /// </summary>
    internal sealed class ScaleDatabase : IDisposable
    {
        private static readonly string DbFile = AppDomain.CurrentDomain.BaseDirectory + "Data/CGFS.db3";

        public ScaleDatabase()
        {
            DbHelper.Dispose();
            if (File.Exists(DbFile))
            {
                File.Delete(DbFile);
            }
            Assert.NotNull(DbHelper.getConnection());
            Assert.True(DbHelper.ExecuteSql(@"CREATE TABLE [t_bi_ElecDev](
	[Id] integer PRIMARY KEY AUTOINCREMENT, [weigher_no] [varchar](100)  NULL, [weigher_name] [varchar](100)  NULL, [ipaddress] [varchar](100)  NULL, [port] [varchar](100)  NULL, [des] [varchar](100)  NULL, 
 [model] [varchar](100)  NULL, [subtype] [varchar](100)  NULL, [part] [varchar](100)  NULL, [groupno] [varchar](100)  NULL, 
  [logpath] [varchar](100) NULL, 
  [transremark] [varchar](100) NULL 
  ) "));
            Assert.True(DbHelper.ExecuteSql("alter table t_bi_ElecDev add column downhotkey boolean NULL;"));
            Assert.True(DbHelper.ExecuteSql("alter table t_bi_ElecDev add column subelecformat VARCHAR(80) NULL;"));
            Assert.True(DbHelper.ExecuteSql("alter table t_bi_ElecDev add column spid INTEGER  NULL;"));
            Assert.True(DbHelper.ExecuteSql("alter table t_bi_ElecDev add column sid INTEGER  NULL;"));
            Assert.True(DbHelper.ExecuteSql("alter table t_bi_ElecDev add column shopname VARCHAR(100) NULL;"));
            Assert.True(DbHelper.ExecuteSql("alter table t_bi_ElecDev add column downchangepriceflag boolean NULL;"));
            Assert.True(DbHelper.ExecuteSql(@"CREATE TABLE t_bi_elec_download (
                            id        INTEGER       PRIMARY KEY AUTOINCREMENT,
                            sid       INT,
                            spid      INT,
                            shopname  VARCHAR (50),
                            timescale DATETIME,
                            state     INT,
                            remark    VARCHAR (100) 
                        );"));
        }

        public void Dispose()
        {
            DbHelper.Dispose();
            File.Delete(DbFile);
        }
    }
}
