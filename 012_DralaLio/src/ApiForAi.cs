namespace DralaLio
{
    /// <summary>
    /// AI 接口地址：百度图像识别的地址后面直接接 access_token 或 client_id 参数，
    /// ByImageIngredient 接在称重打印服务地址（AIWeightPrintInit）之后
    /// </summary>
    public static class ApiForAi
    {
        /// <summary>
        /// 菜品入库
        /// </summary>
        public static string DishAddApi = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/dish/add?access_token=";
        /// <summary>
        /// 菜品检索
        /// </summary>
        public static string DishSearchApi = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/dish/search?access_token=";
        /// <summary>
        /// 菜品删除
        /// </summary>
        public static string DishDeleteApi = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/dish/delete?access_token=";
        /// <summary>
        /// 获取 access_token
        /// </summary>
        public static string queryTokenApi = "https://aip.baidubce.com/oauth/2.0/token?grant_type=client_credentials&";
        /// <summary>
        /// 图像主体检测
        /// </summary>
        public static string object_detect_api = "https://aip.baidubce.com/rest/2.0/image-classify/v1/object_detect?access_token=";
        /// <summary>
        /// 称重打印服务：按图片识别菜品（营养成分）
        /// </summary>
        public static string ByImageIngredient = "api/dish/byingredient";
    }
}
