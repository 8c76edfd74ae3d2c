using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签缓存：每个标签一个JSON文件（运行目录\LabelCache\标签ID.json）
    /// </summary>
    public class LabelDao
    {
        /// <summary>
        /// 缓存目录
        /// </summary>
        public static string CachePath { get; set; } = Path.Combine(AppTool.GetRunPath(), "LabelCache");

        /// <summary>
        /// 列表显示名称取 LabelName
        /// </summary>
        public SQLResult<LabelPresentConfigData> GetPresent()
        {
            return new SQLResult<LabelPresentConfigData>()
            {
                Data = new LabelPresentConfigData() { DisplayName = "LabelName" }
            };
        }

        /// <summary>
        /// 所有缓存的标签
        /// </summary>
        public SQLResult<List<LabelData>> Select()
        {
            List<LabelData> list = new List<LabelData>();
            if (Directory.Exists(CachePath))
            {
                foreach (string file in Directory.GetFiles(CachePath, "*.json"))
                {
                    list.Add(JsonTool.Deserialize<LabelData>(File.ReadAllText(file, Encoding.UTF8)));
                }
            }
            return new SQLResult<List<LabelData>>() { Data = list };
        }

        /// <summary>
        /// 保存（新增或覆盖）
        /// </summary>
        public SQLResult<LabelData> Save(LabelData _data)
        {
            Directory.CreateDirectory(CachePath);
            _data.IsNew = false;
            File.WriteAllText(GetFileName(_data), JsonTool.Serialize(_data), Encoding.UTF8);
            return new SQLResult<LabelData>() { Data = _data };
        }

        /// <summary>
        /// 删除
        /// </summary>
        public SQLResult<LabelData> Delete(LabelData _data)
        {
            string file = GetFileName(_data);
            if (!File.Exists(file))
            {
                return new SQLResult<LabelData>() { Data = _data, ErrMessage = "标签不存在" };
            }
            File.Delete(file);
            return new SQLResult<LabelData>() { Data = _data };
        }

        private string GetFileName(LabelData _data)
        {
            return Path.Combine(CachePath, _data.LabelId + ".json");
        }
    }
}
