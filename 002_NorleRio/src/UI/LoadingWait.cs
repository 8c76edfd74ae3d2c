using ComBusinessLayer.BaseBusiness;

namespace NorleRio.UI
{
    /// <summary>
    /// 等待框：即 BusLoadingWait（BWAsyn 后台任务、RunBWAsyn 启动，任务完成后自动关闭）
    /// </summary>
    public class LoadingWait : BusLoadingWait
    {
        /// <param name="labelTextBoxText">提示文字</param>
        /// <param name="topMost">是否置顶</param>
        /// <param name="showInTaskbar">是否显示在任务栏</param>
        public LoadingWait(string labelTextBoxText, bool topMost = false, bool showInTaskbar = false) : base(labelTextBoxText)
        {
            this.Topmost = topMost;
            this.ShowInTaskbar = showInTaskbar;
        }
    }
}
