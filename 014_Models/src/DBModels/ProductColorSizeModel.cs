using System;

namespace Models.DBModels
{
    //商品颜色尺码
    [Serializable]
    public class ProductColorSizeModel : NotificationObject
    {
    }

    //商品尺码
    [Serializable]
    public class ProductSizeModel : NotificationObject
    {
    }
}
