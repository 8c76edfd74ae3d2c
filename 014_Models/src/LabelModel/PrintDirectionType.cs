namespace Models.LabelModel
{
    /// <summary>
    /// 打印方向类型 横向/纵向
    /// </summary>
    public enum PrintDirectionType
    {
        /// <summary>
        /// Zero is landscape, which is also the default for an unset value.
        /// </summary>
        横向 = 0,
        纵向 = 1
    }
}
