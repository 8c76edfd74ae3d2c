using System;

namespace Models.DtoModels.SanQingNiaoAIDto
{
    /// <summary>
    /// Reply from the AI device. Its data is public fields, which Newtonsoft.Json reads and writes
    /// just like properties.
    /// </summary>
    [Serializable]
    public class DeviceGetInfoReplyDto
    {
        /// <summary>
        /// 设备信息
        /// </summary>
        public SanQingNiaoDeviceInfo deviceInfo;

        /// <summary>
        /// 是否已激活
        /// </summary>
        public bool activeFlag
        {
            // The null-conditional chain returns false when deviceInfo or activateInfo is missing,
            // instead of throwing. A blank or whitespace activation code also counts as inactive.
            // activateExpireTime is not checked, so an expired code still yields true.
            get
            {
                if (string.IsNullOrWhiteSpace(this.deviceInfo?.activateInfo?.activateCode))
                {
                    return false;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Fields rather than properties, so this type raises no change notification. Any of them may
    /// be null when the reply omits them.
    /// </summary>
    [Serializable]
    public class SanQingNiaoDeviceInfo
    {
        /// <summary>
        /// 设备唯一识别码
        /// </summary>
        public string deviceSN;

        /// <summary>
        /// 激活信息
        /// </summary>
        public SanQingNiaoActiveInfo activateInfo;

        /// <summary>
        /// 商家信息
        /// </summary>
        public SanQingNiaoShopInfo shop;
    }


    /// <summary>
    /// 激活信息
    /// </summary>
    [Serializable]
    public class SanQingNiaoActiveInfo
    {
        /// <summary>
        /// 激活码
        /// </summary>
        public string activateCode;

        /// <summary>
        /// 失效时间，2020-09-06T00:00:00.000+08:00
        /// </summary>
        public string activateExpireTime;
    }

    /// <summary>
    /// 商家信息
    /// </summary>
    [Serializable]
    public class SanQingNiaoShopInfo
    {
        /// <summary>
        /// 商家编码
        /// </summary>
        public string code;

        /// <summary>
        /// 商家名称
        /// </summary>
        public string name;

        /// <summary>
        /// 校准上下文
        /// </summary>
        public string scaleAlias;

        /// <summary>
        /// 外部编码
        /// </summary>
        public string externalCode;
    }
}
