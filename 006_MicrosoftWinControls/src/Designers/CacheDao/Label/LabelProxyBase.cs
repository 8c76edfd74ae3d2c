using System.Collections.Generic;
using Microsoft.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签数据代理；默认存放在本地标签缓存（LabelDao），应用可重写为数据库存取
    /// </summary>
    public class LabelProxyBase
    {
        /// <summary>
        /// 标签列表展示配置
        /// </summary>
        public virtual SQLResult<LabelPresentConfigData> GetPresent()
        {
            return new LabelDao().GetPresent();
        }

        /// <summary>
        /// 设计器可用字段
        /// </summary>
        public virtual SQLResult<List<FieldElementConfigData>> GetDesignerFields()
        {
            return new SQLResult<List<FieldElementConfigData>>() { Data = new List<FieldElementConfigData>() };
        }

        public virtual SQLResult<LabelData> Insert(LabelData _data)
        {
            return new LabelDao().Save(_data);
        }

        public virtual SQLResult<LabelData> Update(LabelData _data)
        {
            return new LabelDao().Save(_data);
        }

        public virtual SQLResult<LabelData> Delete(LabelData _data)
        {
            return new LabelDao().Delete(_data);
        }
    }
}
