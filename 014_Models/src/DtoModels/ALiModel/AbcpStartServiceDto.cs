/*
 * Describes the body of a startService request. The page and bpaasExecutor values are fixed, and
 * callers set operateType and ParamsJson. ParamsJson is written under the key "params" and holds
 * JSON that is already a string, so it is sent as a string value, not as a nested object.
 */
namespace Models.DtoModels.ALiModel
{
    using Newtonsoft.Json;

    /// <summary>
    ///   调用蚂蚁a-bpaas-core的startService方法，Dto类 - AbcpStartServiceDto
    /// </summary>
    public class AbcpStartServiceDto
    {
        /// <summary>
        /// The property has only a getter over a readonly field, so no caller or deserializer can
        /// change the value it reports.
        /// </summary>
        private readonly string _page = "com.alipay.mobile.o2o.commonbiz.phone.BillcashierActivity";

        /// <summary>
        /// 业务类型
        /// </summary>
        public string page
        {
            get
            {
                return _page;
            }
        }

        public string operateType { get; set; }

        private readonly string _bpaasExecutor = "LOCAL_API";

        /// <summary>
        ///   固定
        /// </summary>
        public string bpaasExecutor
        {
            get
            {
                return _bpaasExecutor;
            }
        }


        /// <summary>
        /// json嵌套字符串，订单信息
        /// </summary>
        [JsonProperty(PropertyName = "params")]
        public string ParamsJson { get; set; }
    }
}
