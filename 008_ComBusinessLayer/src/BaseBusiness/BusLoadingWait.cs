using ElecGetWeight;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 请求等待框：即 ElecGetWeight.ElecLoadingWait，后台任务不带参数启动
    /// </summary>
    public class BusLoadingWait : ElecLoadingWait
    {
        public BusLoadingWait(string labelTextBoxText) : base(labelTextBoxText)
        {
        }

        public void RunBWAsyn()
        {
            RunBWAsyn(null);
        }
    }
}
