using Models.LabelModel;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// 标签设置业务逻辑接口
    /// </summary>
    public interface ILabelSettingInfoBusiness
    {
        /// <summary>
        /// 加载详细
        /// </summary>
        /// <returns></returns>
        t_label_setting_info_Model GetLabelSettingInfo(int sid, int spid);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="t_Label_Setting_Info_Model"></param>
        /// <returns></returns>
        bool UpdateLabelSettingInfo(t_label_setting_info_Model t_Label_Setting_Info_Model);

        /// <summary>
        /// 更新设备信息
        /// </summary>
        /// <returns></returns>
        bool UpdateEquipment();
    }
}
