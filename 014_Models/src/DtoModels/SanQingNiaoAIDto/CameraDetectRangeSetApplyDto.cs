using System.Collections.Generic;

namespace Models.DtoModels.SanQingNiaoAIDto
{
    /// <summary>
    /// renderWidth and renderHeight give the size of the original image that the points in dotList
    /// belong to. dotList is null until set.
    /// </summary>
    public class CameraDetectRangeSetApplyDto
    {
        /// <summary>
        /// 原图宽度
        /// </summary>
        public int renderWidth { get; set; }

        /// <summary>
        /// 原图高度
        /// </summary>
        public int renderHeight { get; set; }

        /// <summary>
        /// 坐标列表
        /// </summary>
        public List<PlanePositionDto> dotList { get; set; }

    }

}
