using System;

namespace Models.DBModels
{
    //优惠券
    [Serializable]
    public class CouponsDto
    {
    }

    //优惠券分组
    [Serializable]
    public class CouponsGroupDto
    {
    }
}
