namespace DralaLio.Entity
{
    /// <summary>
    /// 图片中的位置（人脸或主体），单位像素
    /// </summary>
    public class FaceLocation
    {
        public double left { get; set; }
        public double top { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int rotation { get; set; }
    }
}
