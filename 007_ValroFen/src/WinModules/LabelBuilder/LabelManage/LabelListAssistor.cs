using System.Collections.Generic;
using System.Linq;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Models.LabelModel;
using SeviceLayer.InterfaceService;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 标签列表：t_label_print_label 中的全部标签
    /// </summary>
    public static class LabelListAssistor
    {
        public static List<LabelData> SelectLabels()
        {
            var rows = new PrintLabelBusiness().Select() ?? new List<t_label_print_label_Model>();
            return rows.Select(i => DtoMapper.Convert<t_label_print_label_Model, LabelData>(i)).ToList();
        }
    }
}
