using Models.LabelModel;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// 标签设计业务逻辑接口
    /// </summary>
    public interface IPrintLabelBusiness
    {
        /// <summary>
        /// Loads one label template by its numeric id.
        /// </summary>
        t_label_print_label_Model SelectById(long labelid);

        /// <summary>
        /// Returns every stored label template.
        /// </summary>
        List<t_label_print_label_Model> Select();

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        t_label_print_label_Model Insert(t_label_print_label_Model model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        t_label_print_label_Model Update(t_label_print_label_Model model);

        /// <summary>
        /// 查询标签名
        /// </summary>
        /// <param name="LabelName">标签名</param>
        /// <returns></returns>
        bool CheckPrintName(string LabelName);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="labelId"></param>
        /// <returns></returns>
        bool Delete(long labelId);

        /// <summary>
        /// 初始化标签模板
        /// </summary>
        /// <returns></returns>
        bool InitLabelTemplate();


        /// <summary>
        /// 查询未上传过的标签
        /// </summary>
        /// <returns></returns>
        List<t_label_print_label_Model> GetNotUploadLabel();

        /// <summary>
        /// 更新上传标识
        /// </summary>
        /// <param name="oldid">oldid</param>
        /// <param name="id">id</param>
        /// <returns></returns>
        bool UpdateLabelUpload(string oldid, string id);

        /// <summary>
        /// 更新上传标识
        /// </summary>
        /// <param name="oldlabalbelid">oldlbl_id</param>
        /// <param name="id">id</param>
        /// <returns></returns>
        bool UpdateOldLabelUpload(long oldlabalbelid,string id);

        /// <summary>
        /// 为老数据更新用户ID
        /// </summary>
        void UpdateLabelItemUserId();

        /// <summary>
        /// 更新标签模板
        /// </summary>
        void UpdateLabelTemplate();

        /// <summary>
        /// 更新打印机信息
        /// </summary>
        /// <returns></returns>
        bool UpdateLabelPrinter(t_label_print_label_printer_Model labelprinter);

        /// <summary>
        /// 获取打印机信息
        /// </summary>
        /// <param name="labelid"></param>
        /// <returns></returns>
        t_label_print_label_printer_Model GetLabelPrinter(long labelid);
    }
}
