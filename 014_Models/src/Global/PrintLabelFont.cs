namespace Models.Global
{
    /// <summary>
    /// 打印用字体名
    /// </summary>
    public static class PrintLabelFont
    {
        public const string SongTi = "宋体";
    }
}
