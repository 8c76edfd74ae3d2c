namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 参数取值（字符串）
    /// </summary>
    public static class UiProId
    {
        public const string NumOne = "1";
        public const string NumTwo = "2";
    }
}
