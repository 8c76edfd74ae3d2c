/*
 * Calls server endpoints under Constants.SERVER_URL to fetch color and size codes and to add
 * colors and sizes, returning each outcome as a BusunessResult. Every method takes the same path:
 * it builds a string dictionary of parameters, sends it through
 * ClientSynBusiness.ZMHttpRequestLoading with a message text, parses the reply as a JSON object,
 * and lets ClientSynBusiness.isSuccess decide the outcome. On success the reply's data field
 * becomes the payload; otherwise its retmsg field becomes the error text. Exceptions are logged
 * and returned as errors, and no state is kept between calls.
 */
using ComBusinessLayer.IBaseBusiness;
using Models;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows;

namespace ComBusinessLayer.BaseBusiness
{
    public class ProductBusiness : IProductBusiness
    {
        /// <summary>
        /// Sends an empty parameter set to the getcolorcode endpoint.
        /// </summary>
        public BusunessResult GetColorCode()
        {
            bool isSuccess = false;
            string strError = string.Empty;
            string data = "";
            try
            {
                Dictionary<string, string> sendDic = new Dictionary<string, string>();
                string responseDatas = ClientSynBusiness.ZMHttpRequestLoading($"{Constants.SERVER_URL}/biColorSize/getcolorcode"
                    , sendDic
                    , "获取编码中………………"
                    , 0);
                // An empty or whitespace reply skips parsing, so the result is a failure with an
                // empty error text and empty data.
                if (!string.IsNullOrWhiteSpace(responseDatas))
                {
                    // The cast expects a JSON object: a JSON array fails the cast and invalid JSON
                    // fails to parse, and either exception lands in the catch block.
                    JObject result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseDatas);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        // If the reply has no data key, the indexer yields null and ToString
                        // throws, which the catch turns into a failed result.
                        data= result["data"].ToString();
                    }
                    else
                    {
                        strError = result["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is both logged and copied into the returned error text.
                Log4NetService.NotesToFile("/bi/ColorSize/getcolorcode异常:" + ex.Message);
                strError = ex.Message;
            }
            // The success, server-failure and exception paths all end at this single return.
            return new BusunessResult(isSuccess, strError, data);
        }

        /// <summary>
        /// Same flow as GetColorCode, sent to the getsizecode endpoint with no parameters.
        /// </summary>
        public BusunessResult GetSizeCode()
        {
            bool isSuccess = false;
            string strError = string.Empty;
            string data = "";
            try
            {
                Dictionary<string, string> sendDic = new Dictionary<string, string>();
                string responseDatas = ClientSynBusiness.ZMHttpRequestLoading($"{Constants.SERVER_URL}/biColorSize/getsizecode"
                    , sendDic
                    , "获取编码中………………"
                    , 0);
                if (!string.IsNullOrWhiteSpace(responseDatas))
                {
                    JObject result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseDatas);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        data = result["data"].ToString();
                    }
                    else
                    {
                        // A server-reported failure puts the retmsg text in the error; a missing
                        // retmsg key throws and is caught below.
                        strError = result["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("/bi/ColorSize/getcolorcode异常:" + ex.Message);
                strError = ex.Message;
            }
            return new BusunessResult(isSuccess, strError, data);
        }
        /// <summary>
        /// Sends the arguments under the keys code, name, colorcode and groupid; the keys are
        /// distinct, so Add cannot fail on duplicates.
        /// </summary>
        public BusunessResult AddColor(string code, string name, string colorCode, string groupid)
        {
            bool isSuccess = false;
            string strError = string.Empty;
            string data = "";
            try
            {
                Dictionary<string, string> sendDic = new Dictionary<string, string>();
                //添加地址相关参数
                sendDic.Add("code", code);
                sendDic.Add("name", name);
                sendDic.Add("colorcode", colorCode);
                sendDic.Add("groupid", groupid);
                string responseDatas = ClientSynBusiness.ZMHttpRequestLoading($"{Constants.SERVER_URL}/biColorSize/addColor"
                    , sendDic
                    , "颜色添加中………………"
                    , 0);
                if (!string.IsNullOrWhiteSpace(responseDatas))
                {
                    JObject result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseDatas);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        data = result["data"].ToString();
                    }
                    else
                    {
                        strError = result["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("/biColorSize/getcolorcode异常:" + ex.Message);
                strError = ex.Message;
            }
            return new BusunessResult(isSuccess, strError, data);
        }
        /// <summary>
        /// Sends the same four keys as AddColor, with colorcode taken from the colorCode argument,
        /// to the addSize endpoint.
        /// </summary>
        public BusunessResult AddSize(string code, string name, string colorCode, string groupid)
        {
            bool isSuccess = false;
            string strError = string.Empty;
            string data = "";
            try
            {
                Dictionary<string, string> sendDic = new Dictionary<string, string>();
                //添加地址相关参数
                sendDic.Add("code", code);
                sendDic.Add("name", name);
                sendDic.Add("colorcode", colorCode);
                sendDic.Add("groupid", groupid);
                
                string responseDatas = ClientSynBusiness.ZMHttpRequestLoading($"{Constants.SERVER_URL}/biColorSize/addSize"
                    , sendDic
                    , "尺寸添加中………………"
                    , 0);
                if (!string.IsNullOrWhiteSpace(responseDatas))
                {
                    JObject result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseDatas);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        // On success the payload is whatever text the server puts in data.
                        data = result["data"].ToString();
                    }
                    else
                    {
                        strError = result["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("/biColorSize/getcolorcode异常:" + ex.Message);
                strError = ex.Message;
            }
            return new BusunessResult(isSuccess, strError, data);
        }
    }
}
