using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;

namespace Microsoft.AjaxJsonEx
{
    /// <summary>
    /// JSON 序列化工具
    /// </summary>
    public static class JsonTool
    {
        /// <summary>
        /// 图片按PNG的base64文本存取（标签背景、图片元素）
        /// </summary>
        private static readonly JsonSerializerSettings m_settings = new JsonSerializerSettings()
        {
            Converters = { new ImageJsonConverter() }
        };

        public static string Serialize(object _obj)
        {
            return JsonConvert.SerializeObject(_obj, m_settings);
        }

        public static T Deserialize<T>(string _json)
        {
            return JsonConvert.DeserializeObject<T>(_json, m_settings);
        }

        public static object Deserialize(string _json, Type _type)
        {
            return JsonConvert.DeserializeObject(_json, _type, m_settings);
        }
    }

    /// <summary>
    /// 图片与PNG base64文本互转
    /// </summary>
    public class ImageJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(Image).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ((Image)value).Save(ms, ImageFormat.Png);
                writer.WriteValue(Convert.ToBase64String(ms.ToArray()));
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            string text = reader.Value as string;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return new Bitmap(new MemoryStream(Convert.FromBase64String(text)));
        }
    }

    /// <summary>
    /// JSON 文本数据
    /// </summary>
    public class ScriptData
    {
        private readonly string m_json;

        public ScriptData(string _json)
        {
            m_json = _json;
        }

        /// <summary>
        /// 转为指定类型的对象；_ignoreError 为 true 时格式错误返回 null
        /// </summary>
        public object GetObject(Type _type, bool _ignoreError)
        {
            try
            {
                return JsonTool.Deserialize(m_json, _type);
            }
            catch (JsonException)
            {
                if (_ignoreError)
                {
                    return null;
                }
                throw;
            }
        }
    }
}
