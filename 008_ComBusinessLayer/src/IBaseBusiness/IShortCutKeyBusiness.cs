using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Keeps shortcut keys per key type and per store. The Del, Clear and Restore calls each act on
    /// one key type.
    /// </summary>
    public interface IShortCutKeyBusiness
    {
        /// <summary>
        /// With All set to false the list is restricted. The element type T is chosen by the
        /// caller.
        /// </summary>
        List<T> GetShortCutKeyList<T>(ShortCutKeyType KeyType, int sid, bool All = false);
    }
}
