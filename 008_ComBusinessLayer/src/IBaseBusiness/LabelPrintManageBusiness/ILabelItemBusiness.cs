/*
 * Declares operations on t_label_item_Model records: adding one, updating or deleting one by
 * integer id, reading two lists, and reading the largest id.
 */
using Models.LabelModel;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness
{
    public interface ILabelItemBusiness
    {
        bool AddLabelItem(t_label_item_Model t_Label_Item);
        bool UpdateLabelItem(int id, string projectName, string fieldName, string displayName);
        bool DeleteLabelItemById(int id);
        List<t_label_item_Model> GetLabelItem();
        List<t_label_item_Model> GetList();
        int GetMaxId();
    }
}
