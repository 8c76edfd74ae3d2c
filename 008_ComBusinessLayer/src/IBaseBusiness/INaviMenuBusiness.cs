using Models.DBModels;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Navigation menu, plus the more-functions and shopping-function panels.
    /// </summary>
    public interface INaviMenuBusiness
    {
        /// <summary>
        /// 菜单初始化
        /// </summary>
        void InitALLMenu();
        /// <summary>
        /// Every menu entry.
        /// </summary>
        List<t_navi_menu_Model> GetNaviMenuList();
        /// <summary>
        /// Saves the whole list; the returned bool reports success.
        /// </summary>
        bool UpdateNaviMenu(List<t_navi_menu_Model> list);
        /// <summary>
        /// 根据上级和父栏位查询菜单列表
        /// </summary>
        /// <param name="spid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        List<t_navi_menu_Model> GetMoreMenuList(int spid, int sid);
        /// <summary>
        /// 查询可用菜单列表
        /// </summary>
        /// <returns></returns>
        List<t_navi_menu_Model> GetUseableMenuList();
        /// <summary>
        /// 更新更多功能菜单栏位
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdateMoreALLMenu(List<t_navi_menu_Model> list);
        /// <summary>
        /// 查询默认更多功能菜单栏位
        /// </summary>
        /// <returns></returns>
        List<t_navi_menu_Model> GetDefaultMoreMenuList();
        /// <summary>
        /// More-functions menu for the current account.
        /// </summary>
        List<t_navi_menu_Model> GetAccountMoreMenuList();
        /// <summary>
        /// 查询可用商城功能菜单栏位
        /// </summary>
        /// <returns></returns>
        List<t_navi_menu_Model> GetUseableShoppingFuncList();
        /// <summary>
        /// 查询默认商城功能菜单栏位
        /// </summary>
        /// <returns></returns>
        List<t_navi_menu_Model> GetDefaultShoppingFuncList();
        /// <summary>
        /// Saves the shopping-function panel.
        /// </summary>
        bool UpdateShoppingFuncList(List<t_navi_menu_Model> list);
    }
}
