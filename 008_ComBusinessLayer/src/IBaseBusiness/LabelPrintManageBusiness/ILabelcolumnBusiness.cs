using Models.LabelModel;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// PLU选择列显示列业务逻辑接口
    /// </summary>
    public interface ILabelcolumnBusiness
    {
        /// <summary>
        /// 保存显示列
        /// </summary>
        /// <returns></returns>
        bool AddLabelColum(List<t_label_column_Model> t_Label_Column_Models);

        /// <summary>
        /// 加载详细
        /// </summary>
        /// <returns></returns>
        List<t_label_column_Model> GetLabelColumn();
    }
}
