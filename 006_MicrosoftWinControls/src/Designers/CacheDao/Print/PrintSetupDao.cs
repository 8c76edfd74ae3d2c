using System.IO;
using System.Text;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// 打印方案缓存：每个方案一个JSON文件（运行目录\PrintSetup\方案ID.json）
    /// </summary>
    public class PrintSetupDao
    {
        /// <summary>
        /// 缓存目录
        /// </summary>
        public static string CachePath { get; set; } = Path.Combine(AppTool.GetRunPath(), "PrintSetup");

        /// <summary>
        /// 保存方案
        /// </summary>
        public SQLResult<PrintSetupData> Update(PrintSetupData _data)
        {
            Directory.CreateDirectory(CachePath);
            File.WriteAllText(Path.Combine(CachePath, _data.SetupId + ".json"), JsonTool.Serialize(_data), Encoding.UTF8);
            return new SQLResult<PrintSetupData>() { Data = _data };
        }
    }
}
