using System;
using System.IO;
using global::ComBusinessLayer.BaseBusiness;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ElecGetWeight
{
    /// <summary>
    /// A fresh Data/CGFS.db3 (base schema from 013) upgraded by 008's DBSyntaxService as the apps do at
    /// start, which creates the scale tables (t_bi_ElecDev, t_bi_elec_download).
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
            DBSyntaxService.CheckSyntax();
        }

        public void Dispose()
        {
            DbHelper.Dispose();
            File.Delete(DbFile);
        }
    }
}
