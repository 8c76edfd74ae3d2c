using System.Collections.Generic;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 日志与图片上传
    /// </summary>
    public class UpLogBusiness : IUpLogBusiness
    {
        /// <summary>
        /// 上传微信电子小票图片，返回云端图片地址；失败返回空串
        /// </summary>
        public string UpWechatTicketImage(string fileName, t_sale_payway_Model wechatPay)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("saleid", wechatPay == null ? "" : wechatPay.saleid);
            data.Add("wxtrade", wechatPay == null ? "" : wechatPay.wxtrade);
            data.Add("wxclientid", wechatPay == null ? "" : wechatPay.wxclientid);
            string ret = ClientSynBusiness.ZMUploadFileLoading(Constants.SERVER_URL + "/sale/upWechatTicketImage.do", fileName, data, "上传电子小票");
            if (string.IsNullOrWhiteSpace(ret))
            {
                return "";
            }
            JObject jo = (JObject)JsonConvert.DeserializeObject(ret, ClientSynBusiness.JsonSeriSetting);
            if (!ClientSynBusiness.isSuccess(jo) || jo["data"] == null)
            {
                Log4NetService.NotesToFile("上传电子小票失败：" + ret);
                return "";
            }
            return jo["data"].ToString();
        }
    }
}
