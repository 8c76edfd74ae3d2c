/*
 * Wraps four calls to a remote print service that all follow one pattern: build a dictionary of
 * string parameters, send it through ClientSynBusiness.ZMHttpRequest to a URL derived from
 * Constants.SERVER_URL, parse the reply as a JSON object, and let ClientSynBusiness.isSuccess
 * decide the outcome. Two methods also deserialize the reply's "data" field into a DTO list, while
 * the other two only report success or failure. Each method catches any exception, logs it through
 * Log4NetService and returns its message in the BusunessResult rather than rethrowing. No state is
 * kept between calls.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ComBusinessLayer.BaseBusiness
{
    public class CloudPrintBusiness : ICloudPrintBusiness
    {
        public BusunessResult FindBoyouPrintList()
        {
            bool isSuccess = false;
            string msg = string.Empty;
            List<CloudPrintDto> data = null;
            try
            {
                Dictionary<string, string> strParameters = new Dictionary<string, string>();
                // The "YzmSvr" segment of the base URL is replaced with "prod-api/ZmSvr", so a
                // base ending in "/YzmSvr" becomes
                // ".../prod-api/ZmSvr/boyouprint/findBoyouPrintList". If the segment is absent,
                // the URL is left unchanged.
                string str = ClientSynBusiness.ZMHttpRequest($"{Constants.SERVER_URL.Replace("YzmSvr", "prod-api/ZmSvr")}/boyouprint/findBoyouPrintList", strParameters, 0);
                // An empty or whitespace reply skips parsing. The result then has isSuccess false
                // and an empty message, so the caller gets a failure with no explanation.
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // The cast throws if the reply is valid JSON but not an object, for example an
                    // array. The catch block turns that into a failed result.
                    JObject json = (JObject)JsonConvert.DeserializeObject(str);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                        // A missing or null "data" field still counts as success, but the returned
                        // data stays null, so callers must check for null even when the call
                        // succeeded.
                        var tempData = json["data"]?.ToString();
                        if (!string.IsNullOrWhiteSpace(tempData))
                        {
                            data = JsonConvert.DeserializeObject<List<CloudPrintDto>>(tempData);
                        }
                    }
                    else
                    {
                        // If the server omits "retmsg", the message becomes null rather than
                        // empty.
                        msg = json["retmsg"]?.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The flag is reset here because the exception can occur after isSuccess was set
                // to true, for example when the DTO deserialization below that assignment fails.
                isSuccess = false;
                msg = ex.Message;
                Log4NetService.NotesToFile($"{nameof(FindBoyouPrintList)}发生异常,异常信息=>{ex}");
            }
            return new BusunessResult(isSuccess, msg, data);
        }
        /// <summary>
        /// Mirrors FindBoyouPrintList, but sends "type" as the only parameter and deserializes
        /// "data" into CloudPrintTemplateDto items.
        /// </summary>
        public BusunessResult GetPrintTemplateByBoyou(string type)
        {
            bool isSuccess = false;
            string msg = string.Empty;
            List<CloudPrintTemplateDto> data = null;
            try
            {
                Dictionary<string, string> strParameters = new Dictionary<string, string>();
                strParameters.Add("type", type);
                string str = ClientSynBusiness.ZMHttpRequest($"{Constants.SERVER_URL.Replace("YzmSvr", "prod-api/ZmSvr")}/boyouprint/getPrintTemplateByBoyou", strParameters, 0);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(str);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                        var tempData = json["data"]?.ToString();
                        if (!string.IsNullOrWhiteSpace(tempData))
                        {
                            data = JsonConvert.DeserializeObject<List<CloudPrintTemplateDto>>(tempData);
                        }
                    }
                    else
                    {
                        msg = json["retmsg"]?.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                msg = ex.Message;
                Log4NetService.NotesToFile($"{nameof(GetPrintTemplateByBoyou)}发生异常,异常信息=>{ex}");
            }
            return new BusunessResult(isSuccess, msg, data);
        }

        /// <summary>
        /// Sends four parameters to a "/ymy" path instead of "/boyouprint". Because code defaults
        /// to an empty string, the "code" key is sent even when the caller omits it.
        /// </summary>
        public BusunessResult PrintTaskBoyou(string type, string pono, string billid,string code="")
        {
            bool isSuccess = false;
            string msg = string.Empty;
            try
            {
                Dictionary<string, string> strParameters = new Dictionary<string, string>();
                strParameters.Add("type", type);
                strParameters.Add("pono", pono);
                strParameters.Add("billid", billid);
                strParameters.Add("code", code);
                string str = ClientSynBusiness.ZMHttpRequest($"{Constants.SERVER_URL.Replace("YzmSvr", "prod-api/ZmSvr")}/ymy/printTaskBoyou", strParameters, 0);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(str);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        msg = json["retmsg"]?.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                msg = ex.Message;
                Log4NetService.NotesToFile($"{nameof(PrintTaskBoyou)}发生异常,异常信息=>{ex}");
            }
            // The two-argument result carries no data; success here only means the server accepted
            // the print task.
            return new BusunessResult(isSuccess, msg);
        }

        /// <summary>
        /// Follows the same request and response pattern with "type" as the only parameter, and
        /// returns only the success flag and message.
        /// </summary>
        public BusunessResult SetDefData(string type)
        {
            bool isSuccess = false;
            string msg = string.Empty;
            try
            {
                Dictionary<string, string> strParameters = new Dictionary<string, string>();
                strParameters.Add("type", type);
                string str = ClientSynBusiness.ZMHttpRequest($"{Constants.SERVER_URL.Replace("YzmSvr", "prod-api/ZmSvr")}/ymy/setDefData", strParameters, 0);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(str);
                    if (ClientSynBusiness.isSuccess(json))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        msg = json["retmsg"]?.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, any failure during the request or the parsing ends up
                // here, is logged with the method name, and is reported as its message.
                isSuccess = false;
                msg = ex.Message;
                Log4NetService.NotesToFile($"{nameof(SetDefData)}发生异常,异常信息=>{ex}");
            }
            return new BusunessResult(isSuccess,msg);
        }  
    }
}
