/*
 * Each method posts a request to a server endpoint through ClientSynBusiness, parses the JSON
 * reply and wraps the outcome in a BusunessResult. The methods share no state and can be called in
 * any order. In all three, the success flag becomes true only when the reply is non-blank and
 * ClientSynBusiness.isSuccess accepts it. A rejected reply returns its "retmsg" text, and an
 * exception returns its message. A blank reply returns false with an empty message.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels.Product;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 销售单新增、修改和提交业务通用方法类
    /// </summary>
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        #region 数据请求API
        /// <summary>
        /// 查询客户信息
        /// </summary>
        /// <param name="custid">客户Id</param>
        /// <returns></returns>
        public BusunessResult GetCustInfo(string custid)
        {
            // Both amounts default to 0, so a missing or blank field in the reply reads as no
            // arrears and no advance payment.
            bool isSuccess = false;
            string messge = "";
            //欠款金额
            decimal amountofarrears = 0;
            //预收款
            decimal advanceAmont = 0;
            try
            {
                #region 提交API服务器
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("custid", custid);
                //请求API
                string str = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/cust/custinfo/getCustInfo", data, "获取客户信息中,请稍后......");
                if (!string.IsNullOrWhiteSpace(str))
                {
                    JObject result = (JObject)JsonConvert.DeserializeObject(str, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        // The "data" token's text is parsed a second time and cast to JObject, so
                        // it must hold a JSON object; any other shape throws and lands in the
                        // catch below.
                        if (result["data"] != null && !string.IsNullOrWhiteSpace(result["data"].ToString()))
                        {
                            JObject content = (JObject)JsonConvert.DeserializeObject(result["data"].ToString());
                            if (content["amountofarrears"] != null && !string.IsNullOrWhiteSpace(content["amountofarrears"].ToString()))
                            {
                                // The success flag is already set at this point, so a value that
                                // fails decimal conversion returns true together with the
                                // exception message.
                                amountofarrears = Convert.ToDecimal(content["amountofarrears"]);
                            }
                            if (content["advance"] != null && !string.IsNullOrWhiteSpace(content["advance"].ToString()))
                            {
                                advanceAmont = Convert.ToDecimal(content["advance"]);
                            }
                        }
                    }
                    else
                    {
                        // If the reply has no "retmsg", ToString throws and the catch puts that
                        // exception's message in its place.
                        messge = result["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The caller gets only the short message, while the full exception text, including
                // the stack, goes to the log file.
                messge = ex.Message;
                Log4NetService.NotesToFile("ShopBillBusiness.GetCustInfo ex:" + ex.ToString());
            }
            return new BusunessResult(isSuccess, messge, amountofarrears, advanceAmont);
        }

        /// <summary>
        /// 加载特价数据
        /// </summary>
        /// <param name="productids">商品Id</param>
        /// <param name="startTime">开始</param>
        /// <param name="endTime">结束</param>
        /// <param name="singflag">调价单标识</param>
        /// <param name="timeflag">0：日期到分移除商品n，1：日期到天移除商品</param>
        /// <returns></returns>
        public BusunessResult GetSpecialOfferPriceByProductIdList(List<string> productids, DateTime? startTime, DateTime? endTime, int singflag, string billtype, string timeflag = "1",int bsid = 0)
        {
            bool isSuccess = false;
            string messge = "";
            List<SpecialProductDto> specialPriceList = new List<SpecialProductDto>();
            try
            {
                #region 提交API服务器
                //    billtype: 0:进货单,1:销售单- default "" Description:销售单or进货单
                Dictionary<string, string> data = new Dictionary<string, string>();
                // Only the date part of each bound is kept, widening the range to whole days; a
                // start at 14:30 is sent as 00:00:00 of the same day, and an end at 09:15 as
                // 23:59:59. A missing bound is sent as a null value.
                data.Add("start", startTime.HasValue ? startTime.Value.ToString("yyyy-MM-dd 00:00:00") : null);
                data.Add("end", endTime.HasValue ? endTime.Value.ToString("yyyy-MM-dd 23:59:59") : null);
                // A singflag of -1 means no filter and is sent as a null value rather than the
                // text "-1".
                data.Add("singflag", singflag == -1 ? null : singflag.ToString());
                data.Add("billtype", billtype);//进货还是出货
                // The id list travels as one JSON array string, for example ["a","b"]. A null list
                // serializes to "null".
                data.Add("productlist", JsonConvert.SerializeObject(productids));
                data.Add("timeflag", timeflag);
                // A bsid of 0 leaves the key out altogether, unlike the null-valued keys above,
                // which are always added.
                if (bsid != 0)
                {
                    data.Add("bsid", bsid.ToString());
                }
                //请求API
                string str = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/ptMaster/findListByProList", data, "正在查询特价信息请稍后", 120);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    JObject result = (JObject)JsonConvert.DeserializeObject(str, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        if (result["data"] != null && !string.IsNullOrWhiteSpace(result["data"].ToString()))
                        {
                            // specialPriceList starts as an empty list, so callers get an empty
                            // list rather than null when the reply carries no data.
                            specialPriceList = JsonConvert.DeserializeObject<List<SpecialProductDto>>(result["data"].ToString());
                        }
                    }
                    else
                    {
                        messge = result["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Unlike the other two methods, this catch records nothing in the log.
                messge = ex.Message;
            }
            return new BusunessResult(isSuccess, messge, specialPriceList);
        }

        /// <summary>
        /// 进货单图片上传
        /// </summary>
        /// <param name="filename">文件路径</param>
        /// <param name="loadingText">加载提示文本</param>
        /// <returns></returns>
        public BusunessResult StockInUpLoadImage(string filename, string loadingText)
        {
            bool isSuccess = false;
            string messge = "";
            var imgurl = "";
            try
            {
                #region 提交API服务器
                // The dictionary stays empty, so the upload sends no form fields besides the file
                // itself.
                Dictionary<string, string> data = new Dictionary<string, string>();
                //请求API
                string str = ClientSynBusiness.ZMUploadFileLoading(Constants.SERVER_URL + "/purchase/stockin/fileUpload", filename, data, loadingText);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    JObject result = (JObject)JsonConvert.DeserializeObject(str, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        isSuccess = true;
                        if (result["data"] != null && !string.IsNullOrWhiteSpace(result["data"].ToString()))
                        {
                            JObject content = (JObject)JsonConvert.DeserializeObject(result["data"].ToString());
                            // The URL is only null-checked, so a blank "imgurl" is returned as an
                            // empty string with success set to true.
                            if (content["imgurl"] != null)
                            {
                                imgurl = content["imgurl"].ToString();
                            }
                        }
                    }
                    else
                    {
                        messge = result["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                messge = ex.Message;
                Log4NetService.NotesToFile("ShopBillBusiness.StockInUpLoadImage ex:" + ex.ToString());
            }
            // On any failure imgurl stays an empty string, so callers should check the success
            // flag before using the returned URL.
            return new BusunessResult(isSuccess, messge, imgurl);
        }
        #endregion
    }
}
