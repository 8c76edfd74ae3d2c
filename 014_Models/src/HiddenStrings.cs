namespace n9QODPVT6NZFTvEwxBg5
{
    /// <summary>
    /// 只为让调用编译：代码里藏起来的字符串不解码，一律返回 null。
    /// </summary>
    internal static class ArmLrTVTELSIOkGQbgV6
    {
        internal static string S1QVT3O1N3g(int key)
        {
            return null;
        }
    }
}

namespace Models.DBModels
{
    /// <summary>
    /// 只为让调用编译：不解码，一律返回 null。
    /// </summary>
    internal static class StringDecoder
    {
        internal static string Decode(string s)
        {
            return null;
        }
    }

    /// <summary>
    /// 只为让调用编译：不解码，一律返回 null。
    /// </summary>
    internal static class StringProtector
    {
        internal static string Decode(int k)
        {
            return null;
        }
    }
}
