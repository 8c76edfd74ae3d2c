using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness.BarcodeScaleBindingProduct
{
    /// <summary>
    /// Manages barcode scales and the products bound to each scale.
    /// </summary>
    public interface IScaleManageBusiness
    {
        /// <summary>
        /// 收银机-添加电子秤
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult AddScale(t_scale_info_Model model);

        /// <summary>
        /// 电子秤-查询
        /// </summary>
        /// <returns></returns>
        BusunessResult QueryScaleList();


        /// <summary>
        /// 收银机-删除电子秤
        /// </summary>
        /// <param name="scaleid"></param>
        /// <returns></returns>
        BusunessResult DeleteScale(string scaleid);

        /// <summary>
        /// 电子秤-绑定商品
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        BusunessResult ScaleBingdingProduct(List<t_scale_product_Model> mode);


        /// <summary>
        /// 电子秤-解绑商品
        /// </summary>
        /// <param name="scaleid"></param>
        /// <param name="productids"></param>
        /// <returns></returns>
        BusunessResult DeleteScaleBingding(string scaleid,string [] productids);


        /// <summary>
        /// 查询绑定和解绑
        /// </summary>
        /// <param name="opertype"></param>
        /// <param name="cond"></param>
        /// <returns></returns>
        BusunessResult FindDetailsList(string opertype, string scaleid, string cond,string ipaddress);

    }
}
