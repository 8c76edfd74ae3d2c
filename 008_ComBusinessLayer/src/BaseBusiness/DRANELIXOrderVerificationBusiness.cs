/*
 * Confirms verification of a sale bill by posting its bill number to the server's verifyconfirm
 * endpoint through ClientSynBusiness, then turning the reply into a BusunessResult. The reply is
 * parsed twice. The outer JSON reports success, and its data field holds a second JSON text. That
 * text's own data field holds a list of sale master records, and only the first record is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 悦惠仓抬头核销
    /// </summary>
    public class DRANELIXOrderVerificationBusiness : IYQHOrderVerificationBusiness
    {
        /// <summary>
        /// 提交数据验证
        /// </summary>
        /// <returns>成功True 失败 False</returns>
        public BusunessResult Verifyconfirm(string billno)
        {
            bool result = false;
            string strMessage = "";
            t_sale_master_Model model = null;
            try
            {
                Dictionary<string, string> _dicParam = new Dictionary<string, string>();
                _dicParam.Add("billno", billno);
                string retJsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/apisale/verifyconfirm.do", _dicParam, "", 0);
                // An empty or whitespace reply skips parsing and yields a failed result with an
                // empty message.
                if (!string.IsNullOrWhiteSpace(retJsonStr))
                {
                    var jobj = (JObject)JsonConvert.DeserializeObject(retJsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        // Success is set before the payload is read, so a successful reply with no
                        // data or an empty list still returns true with a null model.
                        result = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            JObject _JDataObj = (JObject)JsonConvert.DeserializeObject(jobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                            if (_JDataObj["data"] != null && !string.IsNullOrWhiteSpace(_JDataObj["data"].ToString()))
                            {
                                List<t_sale_master_Model> ModelList = JsonConvert.DeserializeObject<List<t_sale_master_Model>>(_JDataObj["data"].ToString());
                                if (ModelList != null && ModelList.Count() > 0)
                                {
                                    model = ModelList[0];
                                }
                            }
                        }

                    }
                    else
                    {
                        strMessage = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Network and parse exceptions become a failed result carrying the exception text.
                strMessage = ex.Message;
            }
            return new BusunessResult(result, strMessage, model);
        }
    }
}
