namespace Models.DtoModels
{
    /// <summary>
    /// Display settings for the electronic scale. Both values are integer codes, as listed on each
    /// property.
    /// </summary>
    public class BaiLunSiElec
    {
        /// <summary>
        /// 是否闪烁"-"号 0: 不闪烁 1: 闪烁 
        /// </summary>
        public int stableState { get; set; }
        /// <summary>
        ///代表"-"号位置 0: 代表无本项功能 1: 第3行"-"号，左侧1位小数点。如：-88888.8 2:  第3行"-"号，无小数点。如：-888888   3:  第1行"-"号，左侧3位小数点。如：-88888.888 4:  第1行"-"号，左侧4位小数点。如：-8888.8888 5:  第1行"-"号，左侧2位小数点。如：-888888.88  
        /// </summary>
        public int symbolsTare { get; set; }
    }
}
