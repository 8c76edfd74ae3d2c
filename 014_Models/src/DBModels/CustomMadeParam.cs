/*
 * Holds per-store customization settings as one bindable object: the active payment channel,
 * connection and credential settings for three payment provider groups, and on/off switches for
 * automatic order querying and supply-chain behaviour. Every property is a string backed by a
 * private field with a default. Every setter stores the value and then calls RaisePropertyChanged
 * with the property's name written as a literal, so renaming a property without changing that
 * literal breaks notification for it. Numeric and yes/no settings are kept as text such as "0",
 * "1" or "30", so readers must parse them or compare them as strings.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 定制参数（首先应用于前端界面元素可见性定制）
    /// </summary>
    [Serializable]
    public class CustomMadeParam : NotificationObject
    {
        /// <summary>
        /// 当前门店支付通道
        /// <para>1.新大陆支付微信支付宝</para>
        /// <para>2.轩辕科技支付微信支付宝</para>
        /// <para>3.乐乐支付微信支付宝</para>
        /// </summary>
        public string PayChannel { get { return _PayChannel; } set { _PayChannel = value; RaisePropertyChanged("PayChannel"); } }
        /// <summary>
        /// Default "1" picks the first channel listed above. Because the value is text, a channel
        /// check compares against "1", "2" or "3", and the setter accepts any other string without
        /// checking.
        /// </summary>
        private string _PayChannel = "1";

        #region 乐云参数配置
        /// <summary>
        /// 乐云扫码付URL
        /// </summary>
        public string LeYunPayURL { get { return _LeYunPayURL; } set { _LeYunPayURL = value; RaisePropertyChanged("LeYunPayURL"); } }
        /// <summary>
        /// Not validated when set. The port below is likewise text, not a number.
        /// </summary>
        private string _LeYunPayURL = "";
        /// <summary>
        /// 乐云扫码付端口
        /// </summary>
        public string LeYunPayPort { get { return _LeYunPayPort; } set { _LeYunPayPort = value; RaisePropertyChanged("LeYunPayPort"); } }
        private string _LeYunPayPort = "";
        /// <summary>
        /// 乐云扫码支付超时等待时间
        /// </summary>
        public string LeYunWaitTime { get { return _LeYunWaitTime; } set { _LeYunWaitTime = value; RaisePropertyChanged("LeYunWaitTime"); } }
        /// <summary>
        /// Default "30" is text, so a caller needing a number must parse it. The setter does not
        /// reject non-numeric input, so parsing code should handle failure.
        /// </summary>
        private string _LeYunWaitTime = "30";
        /// <summary>
        /// 乐云APPID
        /// </summary>
        public string LeYunAppID { get { return _LeYunAppID; } set { _LeYunAppID = value; RaisePropertyChanged("LeYunAppID"); } }
        private string _LeYunAppID = "";
        /// <summary>
        /// 乐云密钥
        /// </summary>
        public string LeYunAppSecret { get { return _LeYunAppSecret; } set { _LeYunAppSecret = value; RaisePropertyChanged("LeYunAppSecret"); } }
        /// <summary>
        /// The secret sits in an ordinary private field, so [Serializable] includes it whenever
        /// this object is serialized, the same as the URL and ID fields.
        /// </summary>
        private string _LeYunAppSecret = "";
        #endregion

        #region 正元参数配置
        /// <summary>
        /// 正元扫码付URL
        /// </summary>
        public string ZhengYuanPayURL { get { return _ZhengYuanPayURL; } set { _ZhengYuanPayURL = value; RaisePropertyChanged("ZhengYuanPayURL"); } }
        private string _ZhengYuanPayURL = "";

        /// <summary>
        /// 正元APPID
        /// </summary>
        public string ZhengYuanAppID { get { return _ZhengYuanAppID; } set { _ZhengYuanAppID = value; RaisePropertyChanged("ZhengYuanAppID"); } }
        private string _ZhengYuanAppID = "";
        /// <summary>
        /// 正元密钥
        /// </summary>
        public string ZhengYuanAppSecret { get { return _ZhengYuanAppSecret; } set { _ZhengYuanAppSecret = value; RaisePropertyChanged("ZhengYuanAppSecret"); } }
        private string _ZhengYuanAppSecret = "";

        /// <summary>
        /// 自助机器号
        /// </summary>
        public string ZhengYuanDealerNum { get { return _ZhengYuanDealerNum; } set { _ZhengYuanDealerNum = value; RaisePropertyChanged("ZhengYuanDealerNum"); } }
        /// <summary>
        /// The dealer number and the device number below are separate settings in the same provider
        /// group; both are free text with no format check.
        /// </summary>
        private string _ZhengYuanDealerNum = "";
        /// <summary>
        /// 支付盒子设备编号
        /// </summary>
        public string ZhengYuanDeviceNum { get { return _ZhengYuanDeviceNum; } set { _ZhengYuanDeviceNum = value; RaisePropertyChanged("ZhengYuanDeviceNum"); } }
        private string _ZhengYuanDeviceNum = "";
        #endregion

        #region 线下自动查询门店订单
        /// <summary>
        /// 是否启用自动查询正在处理的订单
        /// </summary>
        public string bAutoPayQry { get { return _bAutoPayQry; } set { _bAutoPayQry = value; RaisePropertyChanged("bAutoPayQry"); } }
        /// <summary>
        /// Flags like this one use the strings "0" and "1" rather than bool. The default "0" leaves
        /// automatic querying of in-progress orders switched off.
        /// </summary>
        private string _bAutoPayQry = "0";
        #endregion

        #region 乐天供应链接口
        /// <summary>
        /// 乐天供应链PATH
        /// </summary>
        public string LeTianPayURL { get { return _LeTianPayURL; } set { _LeTianPayURL = value; RaisePropertyChanged("LeTianPayURL"); } }
        private string _LeTianPayURL = "";
        /// <summary>
        /// bUpLoadSaleDetail
        /// </summary>
        public string bUpLoadSaleDetail { get { return _bUpLoadSaleDetail; } set { _bUpLoadSaleDetail = value; RaisePropertyChanged("bUpLoadSaleDetail"); } }
        /// <summary>
        /// Like the other b-prefixed flags, this defaults to the text "0".
        /// </summary>
        private string _bUpLoadSaleDetail = "0";
        /// <summary>
        /// bLeTianMobilePayMode
        /// </summary>
        public string bLeTianMobilePayMode { get { return _bLeTianMobilePayMode; } set { _bLeTianMobilePayMode = value; RaisePropertyChanged("bLeTianMobilePayMode"); } }
        private string _bLeTianMobilePayMode = "0";
        /// <summary>
        /// 乐天供应链接口是否启用拉取PostJson值进行交易
        /// <para>0：未启用,1：启用</para>
        /// </summary>
        public string bPostJson { get { return _bPostJson; } set { _bPostJson = value; RaisePropertyChanged("bPostJson"); } }
        /// <summary>
        /// Default "0" leaves the PostJson mode disabled per the values listed above; only "1" is
        /// documented as enabling it.
        /// </summary>
        private string _bPostJson = "0";
        /// <summary>
        /// 乐天支付操作支付通道
        /// <para>0--微支付扫码付1--全渠道支付</para>
        /// </summary>
        public string LeTianPayChannel { get { return _LeTianPayChannel; } set { _LeTianPayChannel = value; RaisePropertyChanged("LeTianPayChannel"); } }
        /// <summary>
        /// Numbering here starts at "0", unlike PayChannel, whose documented values start at "1",
        /// so the two settings cannot share one set of constants.
        /// </summary>
        private string _LeTianPayChannel = "0";
        /// <summary>
        /// 乐天供应链MOBILE_APIID
        /// </summary>
        public string LeTianMobileAPIID { get { return _LeTianMobileAPIID; } set { _LeTianMobileAPIID = value; RaisePropertyChanged("LeTianMobileAPIID"); } }
        private string _LeTianMobileAPIID = "";
        /// <summary>
        /// 乐天供应链MobileENTID
        /// </summary>
        public string LeTianMobileENTID { get { return _LeTianMobileENTID; } set { _LeTianMobileENTID = value; RaisePropertyChanged("LeTianMobileENTID"); } }
        private string _LeTianMobileENTID = "";
        /// <summary>
        /// 乐天供应链MobileCALLID
        /// </summary>
        public string LeTianMobileCALLID { get { return _LeTianMobileCALLID; } set { _LeTianMobileCALLID = value; RaisePropertyChanged("LeTianMobileCALLID"); } }
        private string _LeTianMobileCALLID = "";

        /// <summary>
        /// 乐天供应链MobileAESKey
        /// </summary>
        public string LeTianMobileAESKey { get { return _LeTianMobileAESKey; } set { _LeTianMobileAESKey = value; RaisePropertyChanged("LeTianMobileAESKey"); } }
        /// <summary>
        /// The AES key and the RSA key below are held as plain strings, with no conversion on set.
        /// </summary>
        private string _LeTianMobileAESKey = "";
        /// <summary>
        /// 乐天供应链商户RSAKey
        /// </summary>
        public string LeTianMobileRSAKey { get { return _LeTianMobileRSAKey; } set { _LeTianMobileRSAKey = value; RaisePropertyChanged("LeTianMobileRSAKey"); } }
        private string _LeTianMobileRSAKey = "";
        /// <summary>
        /// 乐天供应链MobileDEVID(设备sn号)
        /// </summary>
        public string LeTianMobileDEVID { get { return _LeTianMobileDEVID; } set { _LeTianMobileDEVID = value; RaisePropertyChanged("LeTianMobileDEVID"); } }
        private string _LeTianMobileDEVID = "";
        /// <summary>
        /// 乐天阻塞等待线上支付结果时间
        /// </summary>
        public string LeTianWaitTime { get { return _LeTianWaitTime; } set { _LeTianWaitTime = value; RaisePropertyChanged("LeTianWaitTime"); } }
        /// <summary>
        /// Default "30" mirrors LeYunWaitTime but is a separate setting, so changing one channel's
        /// wait time leaves the other's unchanged.
        /// </summary>
        private string _LeTianWaitTime = "30";
        #endregion
    }
}
