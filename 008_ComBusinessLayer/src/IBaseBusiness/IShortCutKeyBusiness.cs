/*
 * Declares how shortcut key sets are read, replaced, deleted, cleared and restored by key type,
 * and how keys are added for a list of payment ways.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IShortCutKeyBusiness
    {
        /// <summary>
        /// The caller picks the element type T of the returned rows; sid and All narrow or widen
        /// the query.
        /// </summary>
        List<T> GetShortCutKeyList<T>(ShortCutKeyType KeyType, int sid, bool All = false);
        /// <summary>
        /// keyType is a plain int here, while most other members take ShortCutKeyType.
        /// </summary>
        bool ReplaceShortCutKey(ObservableCollection<t_shortcutkey_Model> list, int keyType);

        void insertPayShutkeyModel(ObservableCollection<PaywayinfoModel> paywaylist);

        bool DelShortCutKey(ShortCutKeyType Type);

        void insertShortcutKeynothaveinPayway();

        bool RestoreStoreShortCutKey(ShortCutKeyType keyType,List<t_shortcutkey_Model> list);

        bool DelStoreShortCutKey(ShortCutKeyType Type);
        bool ClearShortCutKey(ShortCutKeyType Type);

        ObservableCollection<t_shortcutkey_Model> InsertNewZMmainShortCutKeyByStore(ObservableCollection<t_shortcutkey_Model> shortcutKeyList,int sid);

        void RestoreShortCutKey(int keytype);
        void updatepayvoicetype();
    }
}
