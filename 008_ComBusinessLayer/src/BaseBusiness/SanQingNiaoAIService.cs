using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Models;
using Models.DBModels;
using Models.DtoModels.SanQingNiaoAIDto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 本地识别盒子（HTTP JSON 接口）。地址取参数 SanQingNiaoAIURL，默认 http://127.0.0.1:17380；
    /// 返回 {"code":0,"msg":"","data":...}，code 0 为成功。
    /// </summary>
    public class SanQingNiaoAIService
    {
        public const string ParamCode = "SanQingNiaoAIURL";
        private const string DefaultURL = "http://127.0.0.1:17380";
        private bool initFlag = false;

        private string BaseURL
        {
            get
            {
                string url = DBBusiness.ParamBusiness.GetParameter(0, ParamCode, DefaultURL).value;
                return string.IsNullOrWhiteSpace(url) ? DefaultURL : url.TrimEnd('/');
            }
        }

        public string GetAIEXEFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQNAI", "sqnai.exe");
        }

        /// <summary>
        /// 识别程序存在时启动（已在运行则不重复启动）
        /// </summary>
        public void StartAIExE()
        {
            string path = GetAIEXEFilePath();
            if (!File.Exists(path))
            {
                Log4NetService.NotesToFile("识别程序不存在：" + path);
                return;
            }
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(path)).Length == 0)
            {
                Process.Start(new ProcessStartInfo(path) { WorkingDirectory = Path.GetDirectoryName(path), UseShellExecute = false });
            }
        }

        public BusunessResult AIInit()
        {
            BusunessResult result = Post("/device/getInfo", new JObject());
            initFlag = result.Success;
            return result;
        }

        public BusunessResult Study(t_bi_product_Model product, bool isMarkByAI)
        {
            return Post("/plu/learn", PluJson(product, new JProperty("markByAI", isMarkByAI ? 1 : 0), new JProperty("weight", (int)(CommBusiness.GlobalCurrWeight * 1000))));
        }

        public BZAIStatusResult GetOnlineStatusInfo()
        {
            BusunessResult result = Post("/device/getInfo", new JObject());
            initFlag = result.Success;
            return new BZAIStatusResult
            {
                OnlineStatus = result.Success ? (int)BZAIConstant.ConnectionStatusType.Success : (int)BZAIConstant.ConnectionStatusType.Fail,
                DATA1 = result.Data == null ? "" : result.Data.ToString(),
                RecvTime = DateTime.Now
            };
        }

        public string GetCameraFrameURL()
        {
            return BaseURL + "/camera/frame";
        }

        /// <summary>
        /// 识别区域（按显示尺寸换算），Data 为 YOYOAICameraAreaInfo
        /// </summary>
        public BusunessResult GetCameraDetectRange(int renderWidth, int renderHeight)
        {
            BusunessResult result = Post("/camera/getRange", new JObject(new JProperty("renderWidth", renderWidth), new JProperty("renderHeight", renderHeight)));
            if (!result.Success)
            {
                return result;
            }
            CameraDetectRangeSetApplyDto dto = JsonConvert.DeserializeObject<CameraDetectRangeSetApplyDto>(result.Data.ToString());
            if (dto == null || dto.dotList == null || dto.dotList.Count < 4)
            {
                return new BusunessResult(false, "识别区域无效");
            }
            YOYOAICameraAreaInfo info = new YOYOAICameraAreaInfo
            {
                leftTopX = dto.dotList[0].x,
                leftTopY = dto.dotList[0].y,
                rightTopX = dto.dotList[1].x,
                rightTopY = dto.dotList[1].y,
                rightBottomX = dto.dotList[2].x,
                rightBottomY = dto.dotList[2].y,
                leftBottomX = dto.dotList[3].x,
                leftBottomY = dto.dotList[3].y,
                totalWidth = dto.renderWidth,
                totalHeight = dto.renderHeight
            };
            return new BusunessResult(true, "", info);
        }

        public BusunessResult SetCameraDetectRange(YOYOAICameraAreaInfo info)
        {
            CameraDetectRangeSetApplyDto dto = new CameraDetectRangeSetApplyDto
            {
                renderWidth = info.totalWidth,
                renderHeight = info.totalHeight,
                dotList = new List<PlanePositionDto>
                {
                    new PlanePositionDto { x = info.leftTopX, y = info.leftTopY },
                    new PlanePositionDto { x = info.rightTopX, y = info.rightTopY },
                    new PlanePositionDto { x = info.rightBottomX, y = info.rightBottomY },
                    new PlanePositionDto { x = info.leftBottomX, y = info.leftBottomY }
                }
            };
            return Post("/camera/setRange", JObject.FromObject(dto));
        }

        public BusunessResult RemovePluStudyData(t_bi_product_Model product)
        {
            return Post("/plu/remove", PluJson(product));
        }

        public BusunessResult AiFastLearning(t_bi_product_Model product)
        {
            return Post("/learn/fast", PluJson(product));
        }

        public BusunessResult StudyModeMark(List<long> identifyIDList, t_bi_product_Model model, int weight)
        {
            return Post("/learn/mark", PluJson(model, new JProperty("identifyIDs", new JArray(identifyIDList ?? new List<long>())), new JProperty("weight", weight)));
        }

        /// <summary>
        /// 可选算法模型，Data 为 List&lt;AlgoModelInfo&gt;
        /// </summary>
        public BusunessResult AlgoModelEnum()
        {
            BusunessResult result = Post("/algo/list", new JObject());
            if (result.Success)
            {
                result.Data = JsonConvert.DeserializeObject<List<AlgoModelInfo>>(result.Data.ToString());
            }
            return result;
        }

        public BusunessResult AlgoModelChange(object obj)
        {
            AlgoModelInfo model = obj as AlgoModelInfo;
            if (model == null)
            {
                return new BusunessResult(false, "请选择算法模型");
            }
            return Post("/algo/change", new JObject(new JProperty("code", model.code)));
        }

        private static JObject PluJson(t_bi_product_Model product, params JProperty[] more)
        {
            JObject jo = new JObject(
                new JProperty("pluCode", string.IsNullOrWhiteSpace(product.code) ? product.barcode : product.code),
                new JProperty("pluName", product.name ?? ""),
                new JProperty("barcode", product.barcode ?? ""));
            foreach (JProperty p in more)
            {
                jo.Add(p);
            }
            return jo;
        }

        private BusunessResult Post(string path, JObject body)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseURL + path);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Timeout = 5000;
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    JObject jo = JObject.Parse(reader.ReadToEnd());
                    bool ok = jo["code"] != null && jo["code"].ToString() == "0";
                    return new BusunessResult(ok, jo["msg"] == null ? "" : jo["msg"].ToString(), jo["data"] == null ? null : jo["data"].ToString());
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("识别盒子请求[" + path + "]失败：" + ex.Message);
                return new BusunessResult(false, ex.Message);
            }
        }
    }
}
