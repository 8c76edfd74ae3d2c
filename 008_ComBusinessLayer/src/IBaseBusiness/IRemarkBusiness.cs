/*
 * Declares saving, listing and deleting remarks grouped by EnumRemarkType: values are saved as
 * plain strings and listed back as t_bi_remark_info_Model rows, which DeleteRemark then takes.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IRemarkBusiness
    {
        void SaveRemark(EnumRemarkType type,string value);

        List<t_bi_remark_info_Model> GetRemarkList(EnumRemarkType type);
        void DeleteRemark(t_bi_remark_info_Model model);
    }
}
