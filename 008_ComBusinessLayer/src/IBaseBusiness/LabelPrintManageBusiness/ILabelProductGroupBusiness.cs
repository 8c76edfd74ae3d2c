using Models.DBModels;
using Models.LabelModel;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness
{
    /// <summary>
    /// 商品分组业务逻辑
    /// </summary>
    public interface ILabelProductGroupBusiness
    {
        /// <summary>
        /// 保存分组
        /// </summary>
        /// <param name="info">分组信息</param>
        /// <returns>是否保存成功</returns>
        bool Insert(t_label_product_group_Model info);
        /// <summary>
        /// 保存分组
        /// </summary>
        /// <param name="info">分组信息</param>
        /// <returns>是否保存成功</returns>
        bool Update(t_label_product_group_Model info);

        /// <summary>
        /// 保存分组明细
        /// </summary>
        /// <param name="groupInfo">分组信息</param>
        /// <param name="productList">分组商品列表</param>
        /// <returns>是否保存成功</returns>
        bool InsertDetail(t_label_product_group_Model groupInfo, List<DataGridProdutList> productList);

        /// <summary>
        /// 根据分组id删除明细
        /// </summary>
        /// <returns>是否保存成功</returns>
        bool DeleteDetail(t_label_product_group_Model groupInfo);


        /// <summary>
        /// 新建分组
        /// </summary>
        /// <returns>新建的分组</returns>
        t_label_product_group_Model NewGroup();

        /// <summary>
        /// 查询分组列表
        /// </summary>
        /// <returns>分组列表</returns>
        List<t_label_product_group_Model> GetProductGroupList();

        /// <summary>
        /// 根据分组查询商品列表
        /// </summary>
        /// <param name="groupInfo">分组信息</param>
        /// <returns>分组明细列表</returns>
        List<DataGridProdutList> QueryProductListByGroup(t_label_product_group_Model groupInfo, int labelVersion);

        /// <summary>
        /// 根据分组名查询分组数
        /// </summary>
        /// <returns>名称相同的数量</returns>
        int GetGroupCountByName(string name);

        /// <summary>
        /// 商品分组明细保存
        /// </summary>
        /// <param name="info">需要保存的商品列表</param>
        /// <returns></returns>
        BusunessResult APIInsert(t_label_product_group_Model info);

        /// <summary>
        /// 商品分组(不包含商品明细)保存
        /// </summary>
        /// <param name="info">需要保存的分组信息</param>
        /// <returns></returns>
        BusunessResult APIUpdate(t_label_product_group_Model info);

        /// <summary>
        /// 商品分组(不包含商品明细)保存
        /// </summary>
        /// <param name="info">需要保存的分组信息</param>
        /// <returns></returns>
        BusunessResult APIDelete(t_label_product_group_Model info);

        /// <summary>
        /// 商品分组(包含商品明细)保存
        /// </summary>
        /// <param name="groupInfo">需要保存的分组信息</param>
        /// <param name="productList">需要保存的商品列表</param>
        /// <returns></returns>
        BusunessResult APIUpdateDetail(t_label_product_group_Model groupInfo, List<DataGridProdutList> productList);

        /// <summary>
        /// 下载指定分组
        /// </summary>
        /// <returns></returns>
        BusunessResult APIGetGroupDetail(t_label_product_group_Model info);


        /// <summary>
        /// 下载分组列表（不含明细）
        /// </summary>
        /// <returns>handle:guid</returns>
        BusunessResult APIGetProductGroupList();
    }
}
