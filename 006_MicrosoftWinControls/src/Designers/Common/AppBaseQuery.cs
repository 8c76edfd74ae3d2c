/*
 * Holds the action name and the tenant, branch and module keys for a query as plain serializable
 * get/set pairs, with no checks on any value.
 */
using System;

namespace Microsoft.WinControls.Designers.Common
{
    [Serializable]
    public class AppBaseQuery
    {
        /// <summary>
        /// Action and ModuleCode start initialized, so reading them before any set does not yield
        /// null; the two IDs start at zero.
        /// </summary>
        public string Action
        {
            get { return this.m_action; }
            set { this.m_action = value; }
        }

        public long TenantId
        {
            get { return this.m_tenantId; }
            set { this.m_tenantId = value; }
        }

        public long BranchId
        {
            get { return this.m_branchId; }
            set { this.m_branchId = value; }
        }

        public string ModuleCode
        {
            get { return m_moduleCode; }
            set { m_moduleCode = value; }
        }

        #region ================================ 私有字段 ================================
        /// <summary>
        /// 操作
        /// </summary>
        private string m_action = "";
        /// <summary>
        /// 租用ID
        /// </summary>
        private long m_tenantId;
        /// <summary>
        /// 分店ID
        /// </summary>
        private long m_branchId;
        /// <summary>
        /// 模块标识
        /// </summary>
        private string m_moduleCode = "";
        #endregion
    }
}
