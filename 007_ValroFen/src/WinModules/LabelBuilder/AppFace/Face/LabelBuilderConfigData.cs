/*
 * Holds the four service proxies the label builder works through: one each for print sets, print
 * items, label templates and import sources. The print-set, print-item and label proxies start as
 * new base-class instances, which callers can replace with subclasses through the setters.
 * ImportSourceProxy starts null and must be assigned before use.
 */
using System;

namespace WinModules.LabelBuilder.AppFace.Face
{
    /// <summary>
    /// 标签生成的配置数据
    /// </summary>
    [Serializable]
    public class LabelBuilderConfigData
    {
        /// <summary>
        /// 集合操作代理
        /// </summary>
        public Child.CollectSet.PrintSetProxyBase PrintSetProxy
        {
            get { return m_printSetProxy; }
            set { m_printSetProxy = value; }
        }
        private Child.CollectSet.PrintSetProxyBase m_printSetProxy = new Child.CollectSet.PrintSetProxyBase();

        /// <summary>
        /// 打印项操作代理
        /// </summary>
        public Child.CollectItem.PrintItemProxyBase PrintItemProxy
        {
            get { return m_printItemProxy; }
            set { m_printItemProxy = value; }
        }
        private Child.CollectItem.PrintItemProxyBase m_printItemProxy = new Child.CollectItem.PrintItemProxyBase();

        /// <summary>
        /// 标签模板的操作代理
        /// </summary>
        public Microsoft.WinControls.Designers.CacheDao.Label.LabelProxyBase LabelProxy
        {
            get { return m_labelProxy; }
            set { m_labelProxy = value; }
        }
        private Microsoft.WinControls.Designers.CacheDao.Label.LabelProxyBase m_labelProxy = new Microsoft.WinControls.Designers.CacheDao.Label.LabelProxyBase();

        /// <summary>
        /// 导入来源的操作代理
        /// </summary>
        public Child.ImportSource.ImportSourceProxyBase ImportSourceProxy
        {
            get { return m_importSourceProxy; }
            set { m_importSourceProxy = value; }
        }
        /// <summary>
        /// Unlike the other three proxies this has no default instance, so reading
        /// ImportSourceProxy before it is assigned yields null.
        /// </summary>
        private Child.ImportSource.ImportSourceProxyBase m_importSourceProxy;
    }
}
