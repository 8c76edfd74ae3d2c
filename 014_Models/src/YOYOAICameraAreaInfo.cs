namespace Models
{
    /// <summary>
    /// 相机预览框位置信息
    /// </summary>
   public class YOYOAICameraAreaInfo
    {
       /// <summary>
       /// 左上坐标X
       /// </summary>
       public int leftTopX;
       /// <summary>
       /// 左上坐标Y
       /// </summary>
       public int leftTopY = 3;
       /// <summary>
       /// 右上坐标X
       /// </summary>
       public int rightTopX = 4;
       /// <summary>
       /// 右上坐标Y
       /// </summary>
       public int rightTopY = 5;
       /// <summary>
       /// 右下坐标X
       /// </summary>
       public int rightBottomX = 6;
       /// <summary>
       /// 右下坐标Y
       /// </summary>
       public int rightBottomY = 7;
       /// <summary>
       /// 左下坐标X
       /// </summary>
       public int leftBottomX = 8;
       /// <summary>
       /// 左下坐标Y
       /// </summary>
       public int leftBottomY = 9;
       /// <summary>
       /// 宽度
       /// </summary>
       public int totalWidth = 10;
       /// <summary>
       /// 高度
       /// </summary>
       public int totalHeight = 11;
       /// <summary>
       /// 开灯或者关灯标识
       /// </summary>
       public int cameraInfo = 12;

    }
}
