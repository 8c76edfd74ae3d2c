namespace DralaLio.Entity
{
    /// <summary>
    /// 图像主体检测返回结果
    /// </summary>
    public class objectDetectInfo
    {
        public long log_id { get; set; }
        public FaceLocation result { get; set; }
        public int error_code { get; set; }
        public string error_msg { get; set; }
    }
}
