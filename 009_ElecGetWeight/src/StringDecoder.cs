namespace StringDecoder
{
    /// <summary>
    /// 只为让调用编译：代码里藏起来的字符串不解码，一律返回 null。
    /// </summary>
    internal static class StringDecoder
    {
        internal static string rhFnxL9SWUU(int key)
        {
            return null;
        }

        internal static string Decode(int key)
        {
            return null;
        }
    }
}
