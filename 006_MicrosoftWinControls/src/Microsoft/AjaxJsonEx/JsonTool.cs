using System;
using Newtonsoft.Json;

namespace Microsoft.AjaxJsonEx
{
    /// <summary>
    /// JSON 序列化工具
    /// </summary>
    public static class JsonTool
    {
        public static string Serialize(object _obj)
        {
            return JsonConvert.SerializeObject(_obj);
        }

        public static T Deserialize<T>(string _json)
        {
            return JsonConvert.DeserializeObject<T>(_json);
        }

        public static object Deserialize(string _json, Type _type)
        {
            return JsonConvert.DeserializeObject(_json, _type);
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
