using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness.SupplierManageBusiness
{
    /// <summary>
    /// Contract for suppliers and supplier types. Methods returning BusunessResult work against the
    /// online back office; methods returning bool change only local records, so an online change
    /// and its local counterpart are separate calls.
    /// </summary>
    public interface ISupplierManageBusiness
    {
        /// <summary>
        /// 查询并返回供应商列表（这是在线版，在线版要从PC后台查询数据）
        /// </summary>
        /// <param name="cond">供应商编码或者供应商名称</param>
        /// <param name="suptype">供应商类型id</param>
        /// <param name="page">分页开始页</param>
        /// <param name="limit">返回行数</param>
        /// <returns></returns>
        BusunessResult QuerySupplierList(string cond, string suptype, int page, int limit);

        /// <summary>
        /// 查询并返回供应商类型列表
        /// </summary>
        /// <returns></returns>
        BusunessResult QuerySupplierTypeList();

        /// <summary>
        /// 获取最大供应商编码
        /// </summary>
        /// <returns></returns>
        BusunessResult GetSupplierCode();

        /// <summary>
        /// 添加供应商
        /// </summary>
        /// <param name="model">供应商信息实体</param>
        /// <returns>结果结合</returns>
        BusunessResult AddSupplier(t_supplier_info_Model model);

        /// <summary>
        /// 添加供应商类型
        /// </summary>
        /// <param name="parenttypeid">父级类型id</param>
        /// <param name="code">类型代码</param>
        /// <param name="name">类型名称</param>
        /// <returns></returns>
        BusunessResult AddSupplierType(string parenttypeid, string code, string name);

        /// <summary>
        /// 添加供应商类型记录
        /// </summary>
        /// <param name="model">供应商类型实体</param>
        /// <returns></returns>
        bool AddLocalSupplierType(t_supplier_area_set_Model model);

        /// <summary>
        /// 添加供应商记录
        /// </summary>
        /// <param name="model">供应商实体</param>
        /// <returns></returns>
        bool AddLocalSupplier(t_supplier_info_Model model);

        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="ids">根据供应商id来删除</param>
        /// <returns></returns>
        BusunessResult DeleteSupplier(string ids);

        /// <summary>
        /// 更新供应商信息
        /// </summary>
        /// <param name="model">供应商详细信息实体</param>
        /// <returns></returns>
        BusunessResult UpdateSupplier(t_supplier_info_Model model);

        /// <summary>
        /// 更新本地供应商信息
        /// </summary>
        /// <param name="model">供应商详细信息实体</param>
        /// <returns></returns>
        bool UpdateLocalSupplier(t_supplier_info_Model model);

        /// <summary>
        /// 更新供应商类型
        /// </summary>
        /// <param name="typeid">类型id</param>
        /// <param name="name">类型名称</param>
        /// <returns></returns>
        BusunessResult UpdateSupplierType(string typeid, string name);

        /// <summary>
        /// 更新本地供应商类型
        /// </summary>
        /// <param name="typeid">类型ID</param>
        /// <param name="name">类型名称</param>
        /// <returns></returns>
        bool UpdateLocalSupplierType(string typeid, string name);

        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="id">供应商id</param>
        /// <returns></returns>
        BusunessResult DeleteSupplierById(string id);

        /// <summary>
        /// 获取供应商区域细类下一个序列号
        /// </summary>
        /// <param name="typeid">细类id</param>
        /// <returns></returns>
        BusunessResult GetSupplierTypeCode(string typeid);
    }
}
