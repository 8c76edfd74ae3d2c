using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.IBaseBusiness;
using global::Models.DBModels;
using global::SeviceLayer.DbService;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// 008 interfaces kept whole (1 of 3): the sync compare's per-table updates and the shortcut keys.
    /// </summary>
    public class SyncCompareShortcutKeyTests : ComBusinessDb
    {
        private static long Count(string sql)
        {
            return Convert.ToInt64(DbHelper.ExecuteScalar(sql));
        }

        [Fact]
        public void SyncUpdates_ReplaceRowsByKey_AndKeepTheOthers()
        {
            ICompareSynBusiness sync = new CompareSynBusiness();
            sync.UpdatePayway(new List<t_payway_info_Model>
            {
                new t_payway_info_Model { id = 1, spid = Spid, code = "01", name = "现金", payid = "P01", status = 1, isort = 1 },
                new t_payway_info_Model { id = 2, spid = Spid, code = "03", name = "支付宝", payid = "P03", status = 1, isort = 2 }
            });
            sync.UpdatePayway(new List<t_payway_info_Model> { new t_payway_info_Model { id = 2, spid = Spid, code = "03", name = "支付宝扫码", payid = "P03", status = 1, isort = 2 } });
            sync.UpdateCardNumSet(new List<t_vip_cardnum_set_Model> { new t_vip_cardnum_set_Model { id = 7, spid = Spid, typeid = "VT1", productid = "P1", cardnum = 10, status = 1 } });

            Assert.Equal(2, Count("select count(1) from t_bi_payway"));
            Assert.Equal("支付宝扫码", DbHelper.ExecuteScalar("select name from t_bi_payway where id = 2"));
            Assert.Equal("现金", DbHelper.ExecuteScalar("select name from t_bi_payway where id = 1"));
            Assert.Single(new MemberBusiness().QueryVIPCardNumSetList<t_vip_cardnum_set_Model>("VT1"));
        }

        [Fact]
        public void StoreKeys_ClearThenRestore_FallBackToTheDefaults()
        {
            LoginAndLoadSettings();
            IShortCutKeyBusiness keys = new ShortCutKeyBusiness();
            List<t_shortcutkey_Model> defaults = keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, 0, true);
            Assert.Contains(defaults, a => a.code == "KeyResetSale" && a.key == "Escape");

            Assert.True(keys.ClearShortCutKey(ShortCutKeyType.ZMmain));
            List<t_shortcutkey_Model> store = keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, Sid, true);
            Assert.Equal(defaults.Count, store.Count);
            Assert.All(store, a => Assert.Equal("", a.key));
            Assert.Equal("Escape", keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, 0, true).First(a => a.code == "KeyResetSale").key);

            keys.RestoreShortCutKey((int)ShortCutKeyType.ZMmain);
            Assert.Empty(keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, Sid, true));
        }

        [Fact]
        public void SavingKeys_RefusesADuplicateOrF1_AndPayKeysFollowThePayways()
        {
            LoginAndLoadSettings();
            IShortCutKeyBusiness keys = new ShortCutKeyBusiness();
            var list = new ObservableCollection<t_shortcutkey_Model>(keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, 0, true));
            t_shortcutkey_Model other = list.First(a => a.openflag == 1 && a.code != "KeyResetSale");
            other.key = "Escape";
            other.modifierskey = "";
            Assert.False(keys.ReplaceShortCutKey(list, (int)ShortCutKeyType.ZMmain));
            other.key = "F1";
            Assert.False(keys.ReplaceShortCutKey(list, (int)ShortCutKeyType.ZMmain));
            other.key = "F12";
            Assert.True(keys.ReplaceShortCutKey(list, (int)ShortCutKeyType.ZMmain));
            Assert.Equal("F12", DbHelper.ExecuteScalar("select key from t_shortcutkey where id = " + other.id));
            Assert.Equal(list.Count, keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.ZMmain, 0, true).Count);

            Exec("insert into t_bi_payway (spid, code, name, payid, status, stopflag, isort) values (@spid, '01', '现金', 'P01', 1, 0, 1), (@spid, '04', '微信', 'P04', 1, 0, 2)", P("@spid", Spid));
            keys.insertShortcutKeynothaveinPayway();
            keys.insertShortcutKeynothaveinPayway();
            List<t_shortcutkey_Model> pay = keys.GetShortCutKeyList<t_shortcutkey_Model>(ShortCutKeyType.Pay, 0, true);
            Assert.Equal(new[] { "P01", "P04" }, pay.Select(a => a.payid).ToArray());
            Assert.Equal(new[] { 0, 1 }, pay.Select(a => a.VoiceTipType).ToArray());
        }
    }
}
