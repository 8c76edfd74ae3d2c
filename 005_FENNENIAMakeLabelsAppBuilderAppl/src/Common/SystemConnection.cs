/*
 * Opens SQLite connections whose data source path is the DbUrl value in the UserInfo section of
 * Label_UserInfo.ini beside the executable. Callers own and must close what they receive.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common
{
    public class SystemConnection
    {
        public static DbConnection GetSQLiteConnectionSQL()
        {
            string path = Application.StartupPath + "\\Label_UserInfo.ini";
            string section = "UserInfo";
            DbConnection sqlConn = new SQLiteConnection(string.Format("Data Source={0};Emulator=True;Encoding=UTF8", SIIniFile.GetLocalSysParam(section, "DbUrl", string.Empty, path)));
            sqlConn.Open();
            return sqlConn;
        }

        /// <summary>
        /// 获取数据库事务
        /// </summary>
        public static SQLiteTransaction GetSQLiteTransactionSQL()
        {
            // The connection comes back already open; afterwards it is reachable only through the
            // transaction's Connection property.
            SQLiteConnection scon = (GetSQLiteConnectionSQL() as SQLiteConnection);
            if (scon.State == ConnectionState.Closed)
            {
                scon.Open();
            }
            return scon.BeginTransaction();
        }
    }
}
