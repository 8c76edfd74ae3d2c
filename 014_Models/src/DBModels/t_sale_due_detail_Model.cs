using System;

namespace Models.DBModels
{
    //t_sale_due_detail
    [Serializable]
    public class t_sale_due_detail_Model : t_sale_detail_Model
    {
    }
}
