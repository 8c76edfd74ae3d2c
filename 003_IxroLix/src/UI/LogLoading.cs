namespace IxroLix.UI
{
    /// <summary>
    /// 联网登录后下载资料（1 增量，0 全部），完成后打开主界面：即自动开始的 DataExchange
    /// </summary>
    public class LogLoading : DataExchange
    {
        public LogLoading(int increment) : base(increment == 1, OpenPosMain)
        {
            this.Title = "数据下载";
        }

        private static void OpenPosMain()
        {
            Program.main = new PosMain();
            Program.main.Show();
        }
    }
}
