namespace Microsoft.WinControls.AppFace.Environment
{
    /// <summary>
    /// 应用运行缓存（登录后填写）
    /// </summary>
    public static class AppCache
    {
        /// <summary>
        /// 当前登录信息
        /// </summary>
        public static LoginData LoginData { get; set; } = new LoginData();
    }

    /// <summary>
    /// 登录信息
    /// </summary>
    public class LoginData
    {
        public long TenantId { get; set; }

        public long BranchId { get; set; }
    }
}
