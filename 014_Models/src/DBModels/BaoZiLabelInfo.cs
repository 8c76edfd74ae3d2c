/*
 * Pairs a token with a list of BaoZiLabelDetailInfo items, raising RaisePropertyChanged when
 * either property is replaced.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    [Serializable]
    public class BaoZiLabelInfo : NotificationObject
    {
        string _token = "";

        public virtual string token
        {
            get { return _token; }
            set { _token = value; RaisePropertyChanged(nameof(token)); }
        }

        /// <summary>
        /// Starts as an empty list, not null. Add or Remove edit the list in place without going
        /// through the setter, so only assigning a new list raises goodsInfos.
        /// </summary>
        List<BaoZiLabelDetailInfo> _goodsInfos = new List<BaoZiLabelDetailInfo>();
        public virtual List<BaoZiLabelDetailInfo> goodsInfos
        {
            get { return _goodsInfos; }
            set { _goodsInfos = value; RaisePropertyChanged(nameof(goodsInfos)); }
        }
    }
}
