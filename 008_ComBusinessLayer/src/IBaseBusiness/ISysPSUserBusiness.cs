/*
 * Looks up sys_ps_user rows for an area id as an observable collection.
 */
using System.Collections.ObjectModel;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface ISysPSUserBusiness
    {
        ObservableCollection<sys_ps_user_Model> GetAreaPSUserList(string areaid);
    }
}
