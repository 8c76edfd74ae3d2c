/*
 * Bundles a product model, the WeightData reading and a sale detail for one weighing, raising
 * RaisePropertyChanged when any of the three references is replaced.
 */
using System;
using Models.DBModels;


namespace Models.DeviceModels
{
    [Serializable]
    public class WeightResult : NotificationObject
    {
        private t_bi_product_Model _sendElecPara;

        public t_bi_product_Model SendElecPara
        {
            get { return _sendElecPara; }
            set { _sendElecPara = value; RaisePropertyChanged(nameof(SendElecPara)); }
        }

        /// <summary>
        /// Starts as null. Changes made through WeightRet's own properties raise on the WeightData
        /// object, not on this one.
        /// </summary>
        private WeightData _weightRet;

        public WeightData WeightRet
        {
            get { return _weightRet; }
            set { _weightRet = value; RaisePropertyChanged(nameof(WeightRet)); }
        }

        /// <summary>
        /// 称重后的商品明细（用于保存商品信息）
        /// </summary>
        private t_sale_detail_Model _detailMode;

        /// <summary>
        /// 称重后的商品明细（用于保存商品信息）
        /// </summary>
        public t_sale_detail_Model DetailMode
        {
            get { return _detailMode; }
            set { _detailMode = value; RaisePropertyChanged(nameof(DetailMode)); }
        }
    }
}
