namespace Models.DtoModels.SanQingNiaoAIDto
{
    /// <summary>
    /// Although this derives from NotificationObject, neither property raises PropertyChanged. code
    /// is a plain int, so any value outside the listed codes is accepted without checks.
    /// </summary>
    public class AlgoModelInfo : NotificationObject
    {
        /// <summary>
        /// 算法模型编码 请求数据 
        /// 1 买一业务监控模型
        /// 2 人数统计模型
        /// 3 加餐模型
        /// 4 过台模型
        /// 5 过台路线检测模型
        /// 6 员工行为监控模型
        /// 7 六零落台模型
        /// 8 明厨亮灶模型
        /// 9 顾客智慧识别模型
        /// 10 买赠业务监控模型 所有算法模型(3.5.0及以后联通版)
        /// 14 服务规范计算模型 1.0.4 及以后
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 算法模型名称
        /// </summary>
        public string name { get; set; }
    }
   
}
