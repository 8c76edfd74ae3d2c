/*
 * Carries criteria for finding label setting detail rows: the owning SetId, a free search text,
 * and the tenant and branch ids. Each property stores and returns its private field with no
 * checks, so a null SearchText or zero ids pass through unchanged.
 */
using System;
using Microsoft.Common;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    [Serializable]
    public class PrintSetDetailQuery
    {
        private long _setId;
        /// <summary>
        /// 標簽表主鍵id
        /// </summary>
        public long SetId
        {
            get { return _setId; }
            set { _setId = value; }
        }

        private string _searchText;
        /// <summary>
        /// 查詢內容
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; }
        }

        private long _tenantId;
        /// <summary>
        /// 客戶id
        /// </summary>
        public long TenantId
        {
            get { return _tenantId; }
            set { _tenantId = value; }
        }

        private long _branchId;
        /// <summary>
        /// 分店(公司)id
        /// </summary>
        public long BranchId
        {
            get { return _branchId; }
            set { _branchId = value; }
        }


    }
}
