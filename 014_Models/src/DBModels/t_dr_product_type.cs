/*
 * Holds three string values; each setter stores its value and then calls the inherited
 * RaisePropertyChanged with the result of S1QVT3O1N3g for a constant key.
 */
using System;
using n9QODPVT6NZFTvEwxBg5;
namespace Models.DBModels {
    [Serializable]
    public class t_dr_product_type : NotificationObject {
        /// <summary>
        /// Unlike those in t_dr_product_info, these backing fields have no initializer, so dlmc,
        /// ejlmc and sjlmc read as null until first set.
        /// </summary>
        private string _dlmc;
        public string dlmc {
            get {
                return _dlmc;
            }
            set {
                _dlmc = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(411730366 ^ 411718440));
            }
        }
        private string _ejlmc;
        public string ejlmc {
            get {
                return _ejlmc;
            }
            set {
                _ejlmc = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(unchecked(-(-1963179369)) ^ 1963159499));
            }
        }
        private string _sjlmc;
        public string sjlmc {
            get {
                return _sjlmc;
            }
            set {
                _sjlmc = value;
                RaisePropertyChanged(n9QODPVT6NZFTvEwxBg5.ArmLrTVTELSIOkGQbgV6.S1QVT3O1N3g(1446472676 ^ 1446492500));
            }
        }
    }
}
