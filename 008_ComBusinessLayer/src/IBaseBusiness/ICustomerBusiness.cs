using Models.DBModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 客供品挂账
    /// </summary>
    public interface ICustomerBusiness
    {        
        /// <summary>
        /// Returns a code for a new customer-supplied goods record, used by AddCustomer.
        /// </summary>
        BusunessResult GetCustomerCode();
      
        /// <summary>
        /// 客供品类型列表
        /// </summary> 
        BusunessResult GetCustomerTypeList();

        /// <summary>
        /// 省市区列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<t_bi_otherdata_Model> GetCustomerAreaList(bool withempty = false);

        /// <summary>
        /// 价格类型列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<object> GetCustomerPriceTypeList();

        /// <summary>
        /// 停用标识列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<object> GetCustomerStopFlagList();

        /// <summary>
        /// 客供品列表
        /// </summary>     
        /// <param name="code"></param>
        List<t_customer_info_Model> GetCustomerList(string code);

        /// <summary>
        /// 新增客供品信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult AddCustomer(t_customer_info_Model model);
    }
}
