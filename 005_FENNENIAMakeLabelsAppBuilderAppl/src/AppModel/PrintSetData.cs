/*
 * Holds one label print setting's header: tenant and branch ownership, its SetId and title, and
 * who created and last changed it and when. It is a plain property bag with no validation, and
 * each property only reads or writes its own backing field or auto-property. It is marked
 * Serializable, so runtime serialization carries its private fields.
 */
using System;
using Microsoft.Common;
 

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    /// <summary>
    /// 標簽設置表 資料
    /// </summary>
    [Serializable]
    public class PrintSetData
    {
        /// <summary>
        /// Tenant and branch ids scope the setting, and PrintSetDetailData carries fields with the
        /// same names plus SetId.
        /// </summary>
        private long m_tenantId;
        /// <summary>
        /// 客戶id
        /// </summary>
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        private long m_branchId;
        /// <summary>
        /// 分店(公司)id
        /// </summary>
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// 編號
        /// </summary>
        public long SetId { get; set; }
         
        /// <summary>
        /// 標題
        /// </summary>
        public string SetName { get; set; }

        private long m_creatorId;
        /// <summary>
        /// 製表者
        /// </summary>
        public long CreatorId
        {
            get { return m_creatorId; }
            set { m_creatorId = value; }
        }

        private string m_creatorName;
        /// <summary>
        /// 製表者
        /// </summary>
        public string CreatorName
        {
            get { return m_creatorName; }
            set { m_creatorName = value; }
        }

        /// <summary>
        /// Creation and update times are kept as strings, so no format is checked or parsed, and
        /// the caller's text is returned unchanged.
        /// </summary>
        private string m_createTime;
        /// <summary>
        /// 製表時間
        /// </summary>
        public string CreateTime
        {
            get { return m_createTime; }
            set { m_createTime = value; }
        }

        private long m_updatorId;
        /// <summary>
        /// 修改者
        /// </summary>
        public long UpdatorId
        {
            get { return m_updatorId; }
            set { m_updatorId = value; }
        }

        private string m_updatorName;
        /// <summary>
        /// 修改者
        /// </summary>
        public string UpdatorName
        {
            get { return m_updatorName; }
            set { m_updatorName = value; }
        }

        private string m_updateTime;
        /// <summary>
        /// 修改時間
        /// </summary>
        public string UpdateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }
    }
}
