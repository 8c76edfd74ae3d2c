using Microsoft.WinControls.Composite.BaseBlock;

namespace WinModules.Common.SelectDialogs.Default
{
    /// <summary>
    /// 导航块数据：块配置 + 块内数据
    /// </summary>
    public class NavigatorBlockData
    {
        public BlockConfig Config { get; set; }

        public object Data { get; set; }
    }
}
