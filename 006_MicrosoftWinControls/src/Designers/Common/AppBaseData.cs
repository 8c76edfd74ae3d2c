/*
 * Holds the shared tenant, branch and module keys plus the creator and updater audit values as
 * plain get/set pairs over private fields, with no validation or change logic. The times are kept
 * as strings, so no parsing or format check happens here and any text that is set is returned as
 * is.
 */
using System;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// Because the class is marked serializable, binary serialization stores the private m_ fields
    /// rather than the properties, so renaming a field changes the stored form.
    /// </summary>
    [Serializable]
    public class AppBaseData
    {
        /// <summary>
        /// Tenant and branch IDs default to zero and are not range checked, so zero or negative
        /// values are kept as given.
        /// </summary>
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// The module backing field starts initialized, while the creator and updater name and time
        /// strings start null until they are set.
        /// </summary>
        public string ModuleCode
        {
            get { return m_moduleCode; }
            set { m_moduleCode = value; }
        }

        public long CreatorId
        {
            get { return m_creatorId; }
            set { m_creatorId = value; }
        }

        public string CreatorName
        {
            get { return m_creatorName; }
            set { m_creatorName = value; }
        }

        /// <summary>
        /// Stored as text, so comparing or sorting these values compares strings, not points in
        /// time.
        /// </summary>
        public string CreateTime
        {
            get { return m_createTime; }
            set { m_createTime = value; }
        }

        /// <summary>
        /// Updater values are independent of the creator values; setting one pair never touches the
        /// other.
        /// </summary>
        public long UpdatorId
        {
            get { return m_updatorId; }
            set { m_updatorId = value; }
        }

        public string UpdatorName
        {
            get { return m_updatorName; }
            set { m_updatorName = value; }
        }

        public string UpdateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }

        #region ================================ 私有字段 ================================
        #region ============================= 租用ID ============================
        /// <summary>
        /// 租用ID
        /// </summary>
        private long m_tenantId;
        #endregion
        #region ============================= 分店ID ============================
        /// <summary>
        /// 分店ID
        /// </summary>
        private long m_branchId;
        #endregion
        #region ============================= 模块标识 ============================
        /// <summary>
        /// 模块标识
        /// </summary>
        private string m_moduleCode = "";
        #endregion
        #region ============================= 创建者ID ============================
        /// <summary>
        /// 创建者ID
        /// </summary>
        private long m_creatorId;
        #endregion
        #region ============================= 创建者姓名 ============================
        /// <summary>
        /// 创建者姓名
        /// </summary>
        private string m_creatorName;
        #endregion
        #region ============================= 创建日期时间 ============================
        /// <summary>
        /// 创建日期时间
        /// </summary>
        private string m_createTime;
        #endregion
        #region ============================= 修改人ID ============================
        /// <summary>
        /// 修改人ID
        /// </summary>
        private long m_updatorId;
        #endregion
        #region ============================= 修改人姓名 ============================
        /// <summary>
        /// 修改人姓名
        /// </summary>
        private string m_updatorName;
        #endregion
        #region ============================= 修改时间 ============================
        /// <summary>
        /// 修改时间
        /// </summary>
        private string m_updateTime;
        #endregion
        #endregion
    }
}
