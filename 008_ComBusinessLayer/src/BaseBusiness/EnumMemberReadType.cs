using Models.DBModels;
using System.Windows;
using Models;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 会员读取方式
    /// </summary>
    public enum EnumMemberReadType
    {
        /// <summary>
        /// 会员
        /// </summary>
        Member = 0,
        /// <summary>
        /// 一卡通会员
        /// </summary>
        OneCardMember = 1,
        /// <summary>
        /// 健康一卡通会员
        /// </summary>
        JKOneCardMember = 2,
    }
}
