/*
 * Manages barcode scales and the products bound to them by calling server endpoints under
 * Constants.SERVER_URL; nothing here reads or writes local storage. Every method uses one pattern:
 * build a dictionary of string form fields, send it with ClientSynBusiness.ZMHttpRequest, parse
 * the reply as a JObject and let ClientSynBusiness.isSuccess decide the outcome. On success,
 * methods that return data deserialize the reply's data field; on failure, the server's retmsg
 * becomes the message. A blank reply gives failure with an empty message, and each method catches
 * exceptions and returns their message inside the BusunessResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using System.Data.SQLite;
using ComBusinessLayer.IBaseBusiness.BarcodeScaleBindingProduct;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ComBusinessLayer.BaseBusiness.BarcodeScaleBindingProduct
{
    /// <summary>
    /// 条码秤业务类
    /// </summary>
    public class ScaleManageBusiness : IScaleManageBusiness
    {
        /// <summary>
        ///  新增修改（服务器端存在修改）
        /// </summary>
        /// <param name="model">条码秤设备表模型</param>
        /// <returns></returns>
        public BusunessResult AddScale(t_scale_info_Model model)
        {
            // Starts false; only a reply that isSuccess accepts sets it to true.
            bool issussess = false;
            // Returned as an empty model unless the server sends the saved scale back in data.
            t_scale_info_Model detailModel = new t_scale_info_Model();
            string retmsg = "";
            try
            {
                #region 服务器端存储
                Dictionary<string, string> param = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/scale/saveScaleInfo";
                // The whole model goes as JSON in one form field named master.
                param.Add("master", JsonConvert.SerializeObject(model));

                string resultJsonStr = ClientSynBusiness.ZMHttpRequest(serverurl, param);
                if (!string.IsNullOrWhiteSpace(resultJsonStr))
                {
                    JObject outputJson = JsonConvert.DeserializeObject(resultJsonStr, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(outputJson))
                    {
                        issussess = true;
                        // The server's copy replaces the caller's model, so detailModel holds what
                        // the server returned rather than what was sent.
                        model = JsonConvert.DeserializeObject<t_scale_info_Model>(outputJson["data"].ToString()) as t_scale_info_Model;
                        if (model != null)
                        {
                            detailModel = model;
                        }
                    }
                    else
                    {
                        // If a failure reply has no retmsg, this line throws, and the catch puts
                        // that exception's message into retmsg instead.
                        retmsg = outputJson["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(issussess, retmsg, detailModel);
        }
        /// <summary>
        /// 删除秤
        /// </summary>
        /// <param name="scaleid">秤ID</param>
        /// <returns></returns>
        public BusunessResult DeleteScale(string scaleid)
        {
            bool issussess = false;
            string retmsg = "";
            try
            {
                #region 服务器端存储
                Dictionary<string, string> param = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/scale/delScaleInfo";
                // Only the scale id is sent; a successful reply carries no data that is read, so
                // the result is built without a data object.
                param.Add("scaleid", scaleid);

                string resultJsonStr = ClientSynBusiness.ZMHttpRequest(serverurl, param);
                if (!string.IsNullOrWhiteSpace(resultJsonStr))
                {
                    JObject outputJson = JsonConvert.DeserializeObject(resultJsonStr, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(outputJson))
                    {
                        issussess = true;
                    }
                    else
                    {
                        retmsg = outputJson["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(issussess, retmsg);
        }
        /// <summary>
        /// 删除秤上商品(单个或多个批量) 
        /// </summary>
        /// <param name="scaleid">秤ID</param>
        /// <param name="productids">商品ID</param>
        /// <returns></returns>
        public BusunessResult DeleteScaleBingding(string scaleid, string[] productids)
        {
            bool issussess = false;
            string retmsg = "";
            try
            {
                #region 服务器端存储
                Dictionary<string, string> param = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/scale/delScaleDetails";
                param.Add("scaleid", scaleid);
                // Ids go as one comma-separated field, e.g. {"12","34"} becomes "12,34". A null
                // array makes string.Join throw, so the request is never sent and the catch
                // returns the exception message.
                string productidstr = string.Join(",", productids);
                param.Add("productids", productidstr);

                string resultJsonStr = ClientSynBusiness.ZMHttpRequest(serverurl, param);
                if (!string.IsNullOrWhiteSpace(resultJsonStr))
                {
                    JObject outputJson = JsonConvert.DeserializeObject(resultJsonStr, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(outputJson))
                    {
                        issussess = true;
                    }
                    else
                    {
                        retmsg = outputJson["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(issussess, retmsg);
        }
        /// <summary>
        /// 查询秤绑定的商品列表
        /// </summary>
        /// <param name="opertype">0:全部 1:绑定条码秤的商品列表;2:没绑定条码秤的商品列表</param>
        /// <param name="scaleid">秤ID</param>
        /// <returns></returns>
        public BusunessResult FindDetailsList(string opertype, string scaleid, string cond, string ipaddress)
        {
            // Starts as an empty list, which is what callers get when the call fails or data is
            // missing or blank.
            List<t_scale_product_Model> result = new List<t_scale_product_Model>();
            bool issussess = false;
            string retmsg = "";
            try
            {
                #region 服务器端存储
                Dictionary<string, string> param = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/scale/findDetailsList";
                // All four fields are sent as given; opertype uses the codes in the doc comment,
                // and cond and ipaddress are passed through without checks.
                param.Add("opertype", opertype);
                param.Add("scaleid", scaleid);
                param.Add("cond", cond);
                param.Add("ipaddress", ipaddress);

                string resultJsonStr = ClientSynBusiness.ZMHttpRequest(serverurl, param);
                if (!string.IsNullOrWhiteSpace(resultJsonStr))
                {
                    JObject outputJson = JsonConvert.DeserializeObject(resultJsonStr, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(outputJson))
                    {
                        issussess = true;
                        if (outputJson["data"] != null && !string.IsNullOrWhiteSpace(outputJson["data"].ToString()))
                        {
                            // Parses the data field as a JSON array of product rows; the untyped
                            // overload returns object, so the cast gives the typed list.
                            result = JsonConvert.DeserializeObject(outputJson["data"].ToString(), typeof(List<t_scale_product_Model>)) as List<t_scale_product_Model>;
                        }
                    }
                    else
                    {
                        retmsg = outputJson["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(issussess, retmsg, result);
        }
        /// <summary>
        /// 查询秤设备
        /// </summary>
        /// <returns></returns>
        public BusunessResult QueryScaleList()
        {
            // Empty unless a successful reply has non-blank data, so a failed query returns an
            // empty list with retmsg set.
            List<t_scale_info_Model> result = new List<t_scale_info_Model>();
            bool issussess = false;
            string retmsg = "";
            try
            {
                #region 服务器端存储
                // No filter fields are sent, but the empty dictionary still goes through
                // ZMHttpRequest like every other call.
                Dictionary<string, string> param = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/scale/findList";

                string resultJsonStr = ClientSynBusiness.ZMHttpRequest(serverurl, param);
                if (!string.IsNullOrWhiteSpace(resultJsonStr))
                {
                    JObject outputJson = JsonConvert.DeserializeObject(resultJsonStr, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(outputJson))
                    {
                        issussess = true;
                        if (outputJson["data"] != null && !string.IsNullOrWhiteSpace(outputJson["data"].ToString()))
                        {
                            result = JsonConvert.DeserializeObject(outputJson["data"].ToString(), typeof(List<t_scale_info_Model>)) as List<t_scale_info_Model>;
                        }
                    }
                    else
                    {
                        retmsg = outputJson["retmsg"].ToString();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(issussess, retmsg, result);
        }
        /// <summary>
        /// 条码秤绑定商品
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public BusunessResult ScaleBingdingProduct(List<t_scale_product_Model> mode)
        {
            bool issussess = false;
            string retmsg = "";
            try
            {
                #region 服务器端存储
                Dictionary<string, string> param = new Dictionary<string, string>();
                string serverurl = Constants.SERVER_URL + "/scale/addScaleProductInfo";
                // The whole list goes as one JSON array in productlist, so all bindings are sent
                // in a single request.
                param.Add("productlist", JsonConvert.SerializeObject(mode));

                string resultJsonStr = ClientSynBusiness.ZMHttpRequest(serverurl, param);
                if (!string.IsNullOrWhiteSpace(resultJsonStr))
                {
                    JObject outputJson = JsonConvert.DeserializeObject(resultJsonStr, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(outputJson))
                    {
                        // Only the success flag is kept; the reply's data is not read, so the
                        // result carries no data object.
                        issussess = true;
                    }
                    else
                    {
                        retmsg = outputJson["retmsg"].ToString();
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(issussess, retmsg);
        }
    }
}
