using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    //商城单打印内容
[Serializable]
    public class PrnMallGlassModel : NotificationObject
    {
        private t_sale_master_Model _prnmallmaster;
public t_sale_master_Model prnmallmaster { get { return _prnmallmaster; } set { _prnmallmaster = value;RaisePropertyChanged("prnmallmaster"); } } 

        private List<t_sale_detail_Model> _prnmalldetaillist;
public List<t_sale_detail_Model> prnmalldetaillist { get { return _prnmalldetaillist; } set { _prnmalldetaillist = value;RaisePropertyChanged("prnmalldetaillist"); } } 

        private List<t_sale_payway_Model> _prnmallpaylist;
public List<t_sale_payway_Model> prnmallpaylist { get { return _prnmallpaylist; } set { _prnmallpaylist = value;RaisePropertyChanged("prnmallpaylist"); } } 

        private t_vip_info_Model _prnmallvip;
public t_vip_info_Model prnmallvip { get { return _prnmallvip; } set { _prnmallvip = value;RaisePropertyChanged("prnmallvip"); } } 

}
}
