using System;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 属性通知：沿用 Models.NotificationObject
    /// </summary>
    [Serializable]
    public class NotificationObject : Models.NotificationObject
    {
    }
}
