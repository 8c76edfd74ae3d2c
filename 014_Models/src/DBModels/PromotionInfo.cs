using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //促销单（计算时用）
[Serializable]
    public class PromotionInfo : t_mp_pt_master_Model
    {
        private bool _IsSelected;
public bool IsSelected { get { return _IsSelected; } set { _IsSelected = value;RaisePropertyChanged("IsSelected"); } } 

        private decimal _CalcAmount;
public decimal CalcAmount { get { return _CalcAmount; } set { _CalcAmount = value;RaisePropertyChanged("CalcAmount"); } } 

        private decimal _CalcQty;
public decimal CalcQty { get { return _CalcQty; } set { _CalcQty = value;RaisePropertyChanged("CalcQty"); } } 

        private List<t_mp_pt_free_Model> _FreeList;
public List<t_mp_pt_free_Model> FreeList { get { return _FreeList; } set { _FreeList = value;RaisePropertyChanged("FreeList"); } } 

        private List<t_sale_detail_Model> _Full2MoneyDetailList;
public List<t_sale_detail_Model> Full2MoneyDetailList { get { return _Full2MoneyDetailList; } set { _Full2MoneyDetailList = value;RaisePropertyChanged("Full2MoneyDetailList"); } } 

        private t_mp_pt_rules_Model _PromRules;
public t_mp_pt_rules_Model PromRules { get { return _PromRules; } set { _PromRules = value;RaisePropertyChanged("PromRules"); } } 

}
}
