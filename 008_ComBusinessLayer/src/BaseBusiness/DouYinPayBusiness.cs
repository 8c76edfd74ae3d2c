/*
 * Looks up and redeems group-buying coupons through the server's /douyin endpoints, and reverses a
 * redemption by sale id. Each method builds a string-to-string parameter dictionary and posts it
 * through ClientSynBusiness, mostly with a loading message built from a coupon-type label. It then
 * parses the reply as a JObject and lets ClientSynBusiness.isSuccess decide the outcome. Every
 * method catches its own exceptions and returns a BusunessResult holding a success flag, the
 * server's retmsg on refusal, and, for the two queries, the DouYinFavourableModel read from the
 * reply's data field. Verify takes a DouYinFavourableModel of that same type.
 */
using System;
using System.Collections.Generic;
using ComBusinessLayer.IBaseBusiness;
using Models.DtoModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Models.DBModels;
using SeviceLayer;
using System.Linq;
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 抖音团购
    /// </summary>
    public class DouYinPayBusiness : IDouYinPayBusiness
    {
        /// <summary>
        /// 查询核销码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BusunessResult Query(string code, bool showLoading = true, int businesstype = 0)
        {
            // With these defaults, an empty or whitespace reply gives a failed result with an
            // empty message and a null model.
            bool aflag = false;
            string sMsg = "";
            string loadingMsg = "";
            string typeName = "";
            DouYinFavourableModel douYinFavourableModel = null;
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("code", code);
                parms.Add("businesstype", businesstype.ToString());
                // businesstype only picks the label shown in the loading text. Values 1 and 3 have
                // their own labels, and every other value, including the default 0, falls to the
                // third label. The raw number is still sent to the server unchanged.
                switch (businesstype)
                {
                    case 1:
                        typeName = "美团券";
                        break;
                    case 3:
                        typeName = "快手券";
                        break;
                    default:
                        typeName = "抖音券";
                        break;
                }
                loadingMsg = typeName + "查询中，请稍后......";
                string url = Constants.SERVER_URL + "/douyin/getDyCoupunInfo";
                string data = "";
                // With showLoading false, the same request goes through ZMHttpRequest with no
                // loading message.
                if (showLoading)
                {
                    data = ClientSynBusiness.ZMHttpRequestLoading(url, parms, loadingMsg);
                }
                else
                {
                    data = ClientSynBusiness.ZMHttpRequest(url, parms);
                }

                if (!string.IsNullOrWhiteSpace(data))
                {
                    JObject jo = JsonConvert.DeserializeObject(data) as JObject;
                    // The data field is deserialized into the model only when isSuccess accepts
                    // the reply. Otherwise retmsg becomes the message returned to the caller.
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        aflag = true;
                        douYinFavourableModel = JsonConvert.DeserializeObject<DouYinFavourableModel>(jo["data"].ToString());
                    }
                    else
                    {
                        sMsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a malformed reply or a missing data or retmsg
                // field, is logged and its text is returned as the message, with the flag left
                // false.
                Log4NetService.NotesToFile("DouYinPayBusiness Query异常:" + ex.Message);
                sMsg = ex.Message;
            }


            return new BusunessResult(aflag, sMsg, douYinFavourableModel);
        }

        /// <summary>
        /// 核销
        /// </summary>
        /// <param name="douYinFavourableModel"></param>
        /// <returns></returns>
        public BusunessResult Verify(string billno, string saleid, DouYinFavourableModel douYinFavourableModel)
        {
            bool aflag = false;
            string sMsg = "";
            string loadingMsg = "";
            try
            {
                // The request combines the queried model's token, order id, market code and name,
                // type and price with this sale's billno and saleid. saleid is also the key that
                // UnVerify sends.
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("verify_token", douYinFavourableModel.verify_token);
                parms.Add("order_id", douYinFavourableModel.order_id);
                parms.Add("marketcode", douYinFavourableModel.code);
                parms.Add("marketname", douYinFavourableModel.name);
                parms.Add("dytype", douYinFavourableModel.dytype.ToString());
                parms.Add("productprice", douYinFavourableModel.productprice.ToString());
                parms.Add("billno", billno);
                parms.Add("saleid", saleid);
                parms.Add("businesstype", douYinFavourableModel.businesstype.ToString());
                // A useQty of 1 or less, including 0, sends count 1 and only the first
                // certificate, so certificates needs at least one entry. A larger value sends that
                // count and the first useQty certificates joined by commas. For example, useQty 3
                // with certificates a,b,c,d gives count 3 and "a,b,c".
                if (douYinFavourableModel.useQty <= 1)
                {
                    parms.Add("count", "1");
                    parms.Add("certificates", douYinFavourableModel.certificates[0]);
                }
                else
                {
                    parms.Add("count", douYinFavourableModel.useQty.ToString());
                    parms.Add("certificates", string.Join(",", douYinFavourableModel.certificates.Take(douYinFavourableModel.useQty)));
                }
                string url = Constants.SERVER_URL + "/douyin/prepare";
                // Unlike Query and UnVerify, the label here comes from the model's
                // businesstypeName rather than from a switch on businesstype.
                loadingMsg = douYinFavourableModel.businesstypeName + "核销中，请稍后......";
                Log4NetService.NotesToFile("核销" + douYinFavourableModel.businesstypeName + " 开始...");
                // Verify always shows the loading message and has no showLoading switch.
                string data = ClientSynBusiness.ZMHttpRequestLoading(url, parms, loadingMsg);
                if (!string.IsNullOrWhiteSpace(data))
                {
                    JObject jo = JsonConvert.DeserializeObject(data) as JObject;
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        aflag = true;
                        Log4NetService.NotesToFile("核销" + douYinFavourableModel.businesstypeName + " 成功！");
                    }
                    else
                    {
                        sMsg = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("核销" + douYinFavourableModel.businesstypeName + " 失败,原因：" + sMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Here the exception is only logged and sMsg stays empty, so the caller gets a
                // false flag with no message.
                Log4NetService.NotesToFile("核销" + douYinFavourableModel.businesstypeName + " 异常:" + ex.Message);
            }

            return new BusunessResult(aflag, sMsg);
        }

        /// <summary>
        /// 退回核销
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        public BusunessResult UnVerify(string saleid, int businesstype = 0)
        {

            bool aflag = false;
            string sMsg = "";
            string loadingMsg = "";
            string typeName = "";
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("saleid", saleid);
                // The cashier id and name come from the logged-in user in
                // CommBusiness.systemParam. A null SysUserModel throws here and goes to the catch.
                parms.Add("cashid", CommBusiness.systemParam.SysUserModel.userid);
                parms.Add("cashname", CommBusiness.systemParam.SysUserModel.name);
                parms.Add("businesstype", businesstype.ToString());
                string url = Constants.SERVER_URL + "/douyin/cancelPrepare";
                // This uses the same label mapping as Query: 1 and 3 have their own labels, and
                // all other values take the default one.
                switch (businesstype)
                {
                    case 1:
                        typeName = "美团券";
                        break;
                    case 3:
                        typeName = "快手券";
                        break;
                    default:
                        typeName = "抖音券";
                        break;
                }
                loadingMsg = typeName + "撤销核销中，请稍后......";
                Log4NetService.NotesToFile("退回 " + typeName + " 开始...");
                string data = ClientSynBusiness.ZMHttpRequestLoading(url, parms, loadingMsg);
                if (!string.IsNullOrWhiteSpace(data))
                {
                    JObject jo = JsonConvert.DeserializeObject(data) as JObject;
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        aflag = true;
                        Log4NetService.NotesToFile("退回 " + typeName + "  成功！");
                    }
                    else
                    {
                        sMsg = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("退回 " + typeName + "  失败,原因：" + sMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception came from reading the user fields, typeName is still empty at
                // this point, so the log line carries no label.
                Log4NetService.NotesToFile("退回 " + typeName + "  异常:" + ex.Message);
            }

            return new BusunessResult(aflag, sMsg);
        }

        /// <summary>
        /// 查询核销码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BusunessResult QueryTuanGouCoupun(string code)
        {
            bool aflag = false;
            string sMsg = "";
            DouYinFavourableModel douYinFavourableModel = null;
            try
            {
                // The flow matches Query, but it calls getTuanGouCoupunInfo with only the code,
                // sends no businesstype, and always shows a generic loading message.
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("code", code);
                string url = Constants.SERVER_URL + "/douyin/getTuanGouCoupunInfo";
                string data = ClientSynBusiness.ZMHttpRequestLoading(url, parms, "查询中，请稍后......");
                if (!string.IsNullOrWhiteSpace(data))
                {
                    JObject jo = JsonConvert.DeserializeObject(data) as JObject;
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        aflag = true;
                        douYinFavourableModel = JsonConvert.DeserializeObject<DouYinFavourableModel>(jo["data"].ToString());
                    }
                    else
                    {
                        sMsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DouYinPayBusiness QueryTuanGouCoupun异常:" + ex.Message);
                // As in Query, the exception text becomes the returned message and the model stays
                // null.
                sMsg = ex.Message;
            }
          

            return new BusunessResult(aflag, sMsg, douYinFavourableModel);
        }

     
    }
}
